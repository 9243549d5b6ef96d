/*
 * Writes the quiz rows from QmakeExportContent.GetRows to a document writer supplied by the
 * caller. Empty rows become line breaks and the other rows are indented by level. The writer is
 * opened before the first row and closed after the last.
 */
using System;

using QuizFaber.Common.Export;

namespace QuizFaber.Export
{
    /// <summary>
    /// Esportazione del quiz riga per riga attraverso uno scrittore di documenti (ExportPDF, ExportRTF)
    /// </summary>
    public class QmakeExportGeneric : QmakeExportBase
    {
        /// <summary>
        /// lo scrittore del documento
        /// </summary>
        private ExportBase exportDoc;

        public QmakeExportGeneric(QmakeSettings settings, QmakeImportExportQuizParams exportParams, ExportBase exportDoc)
            : base(settings, exportParams)
        {
            this.exportDoc = exportDoc;
        }

        public override int Export()
        {
            try
            {
                // A false from Open is reported without an exception: both messages get the same
                // text, HasError becomes true and -1 is returned.
                if (!exportDoc.Open(exportParams.FileName))
                {
                    this._errMsg = "Unable to create the file " + exportParams.FileName;
                    this._errDescr = this._errMsg;
                    return -1;
                }

                foreach (QmakeExportRow row in QmakeExportContent.GetRows(exportParams, MarkRight, false, true))
                {
                    if (row.IsEmpty)
                    {
                        exportDoc.NewLine();
                    }
                    else
                    {
                        // Four spaces per level: a level-2 row gets eight leading spaces. The font
                        // type is passed along for the writer to use.
                        exportDoc.WriteRow(new string(' ', 4 * row.Level) + row.Text, row.FontType);
                    }
                }
                exportDoc.Close();

                // The count comes from the included questions, not from the number of rows
                // written.
                numOfQuestions = IncludedQuestions().Count;
                return numOfQuestions;
            }
            catch (Exception ex)
            {
                return SetError(ex);
            }
        }
    }
}
