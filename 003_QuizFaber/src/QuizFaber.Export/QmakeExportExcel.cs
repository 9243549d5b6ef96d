/*
 * Writes the included questions as a SpreadsheetML sheet through ExportExcel: a title row, a blank
 * row, then one row per question. A first pass over the questions finds the largest answer count
 * to size the columns, and a second pass writes the cells. The ExportExcel calls run in the order
 * Open, OpenSheet, rows, CloseSheet, Close, all before the writer is disposed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

using QuizFaber.Common.Export;
using QuizFaber.Model.Questions;

namespace QuizFaber.Export
{
    /// <summary>
    /// Esportazione del quiz in un foglio Excel (SpreadsheetML, ExportExcel): il titolo, poi una riga per domanda con
    /// numero, domanda, risposte giuste (etichette, se richieste), risposta A, risposta B, ...
    /// </summary>
    public class QmakeExportExcel : QmakeExportBase
    {
        private const string SHEET_NAME = "Quiz";
        private const int TITLE_FONT_SIZE = 14;
        private const int TEXT_FONT_SIZE = 10;

        public QmakeExportExcel(QmakeSettings settings, QmakeImportExportQuizParams exportParams)
            : base(settings, exportParams)
        {
        }

        public override int Export()
        {
            try
            {
                QmakeScenario scenario = exportParams.Scenario;
                List<Question> questions = IncludedQuestions();
                // UTF-8 without a byte order mark.
                using (StreamWriter writer = new StreamWriter(exportParams.FileName, false, new UTF8Encoding(false)))
                {
                    ExportExcel excel = new ExportExcel(writer, exportParams.FontFamily, exportParams.FontName, TEXT_FONT_SIZE);
                    excel.Open();

                    int maxNumOfAnswers = 0;
                    foreach (Question qst in questions)
                    {
                        // This pass only counts; GetAnswers is called again for each question when
                        // its row is written.
                        maxNumOfAnswers = Math.Max(maxNumOfAnswers, QmakeExportContent.GetAnswers(qst, MarkRight).Count);
                    }
                    // Three fixed columns (number, question, right labels) plus one for each
                    // answer slot; with at most 4 answers the widths are 30, 300, 60, 150, 150,
                    // 150, 150. With no questions only the first three columns exist.
                    int[] columnsWidth = new int[3 + maxNumOfAnswers];
                    columnsWidth[0] = 30;
                    columnsWidth[1] = 300;
                    columnsWidth[2] = 60;
                    for (int i = 3; i < columnsWidth.Length; i++)
                    {
                        columnsWidth[i] = 150;
                    }
                    excel.OpenSheet(SHEET_NAME, columnsWidth);

                    // A null title is written as an empty cell; the blank row after it separates
                    // the title from the questions.
                    excel.WriteRow(2, scenario.Title ?? "", TITLE_FONT_SIZE, true, false);
                    excel.WriteRow();

                    int numQst = 0;
                    foreach (Question qst in questions)
                    {
                        numQst++;
                        List<QmakeExportAnswer> answers = QmakeExportContent.GetAnswers(qst, MarkRight);

                        excel.StartRow();
                        // The number is passed as an int, not as text.
                        excel.WriteCell(numQst, TEXT_FONT_SIZE, false, false);
                        excel.WriteCell(QmakeExportContent.PlainText(qst.Text, qst.TextFormat), TEXT_FONT_SIZE, true, false);
                        // The empty cell keeps answers starting in the fourth column when right
                        // answers aren't requested.
                        excel.WriteCell(MarkRight ? QmakeExportContent.RightLabels(answers) : "", TEXT_FONT_SIZE, true, false);
                        foreach (QmakeExportAnswer ans in answers)
                        {
                            excel.WriteCell(QmakeExportContent.AnswerPlainText(ans, MarkRight), TEXT_FONT_SIZE, false, false);
                        }
                        excel.EndRow();
                    }

                    excel.CloseSheet();
                    excel.Close();
                }

                // Reached only when the whole sheet has been written; any exception goes to
                // SetError, which returns -1.
                numOfQuestions = questions.Count;
                return numOfQuestions;
            }
            catch (Exception ex)
            {
                return SetError(ex);
            }
        }
    }
}
