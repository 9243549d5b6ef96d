/*
 * Writes the quiz rows from QmakeExportContent.GetRows as plain text, with the same call the
 * generic export makes. Each empty row becomes a blank line, other rows get four spaces of indent
 * per level, and each title row gets a line of '=' under it.
 */
using System;
using System.IO;
using System.Text;

using QuizFaber.Common.Export;

namespace QuizFaber.Export
{
    /// <summary>
    /// Esportazione del quiz in un file di testo semplice
    /// </summary>
    public class QmakeExportText : QmakeExportBase
    {
        public QmakeExportText(QmakeSettings settings, QmakeImportExportQuizParams exportParams)
            : base(settings, exportParams)
        {
        }

        public override int Export()
        {
            try
            {
                // With Encoding.UTF8 the StreamWriter starts the file with a byte order mark.
                using (StreamWriter writer = new StreamWriter(exportParams.FileName, false, Encoding.UTF8))
                {
                    foreach (QmakeExportRow row in QmakeExportContent.GetRows(exportParams, MarkRight, false, true))
                    {
                        if (row.IsEmpty)
                        {
                            writer.WriteLine();
                        }
                        else
                        {
                            // Example: a level-1 row is written as four spaces followed by its
                            // text.
                            writer.WriteLine(new string(' ', 4 * row.Level) + row.Text);
                            // The underline matches the length of the text alone, without the
                            // indent; a title "Quiz" gets "====".
                            if (row.FontType == QmakeExportFontType.TITLE_FONT)
                            {
                                // titolo sottolineato
                                writer.WriteLine(new string('=', row.Text.Length));
                            }
                        }
                    }
                }
                // The count comes from the included questions, not from the rows written.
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
