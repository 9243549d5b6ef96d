/*
 * Writes the included questions to a semicolon-separated UTF-8 file, one line per question and no
 * header line. Export gets each question's answers and plain texts from QmakeExportContent, builds
 * a list of fields, and passes each one through Quote, so a separator, quote or line break inside
 * a text doesn't split the field.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

using QuizFaber.Model.Questions;

namespace QuizFaber.Export
{
    /// <summary>
    /// Esportazione del quiz in un file CSV (separatore ';'): una riga per domanda con
    /// numero; domanda; risposte giuste (etichette, se richieste); risposta A; risposta B; ...
    /// </summary>
    public class QmakeExportCSV : QmakeExportBase
    {
        /// <summary>
        /// Also used by Quote to decide whether a field needs quoting.
        /// </summary>
        public const char SEPARATOR = ';';

        public QmakeExportCSV(QmakeSettings settings, QmakeImportExportQuizParams exportParams)
            : base(settings, exportParams)
        {
        }

        public override int Export()
        {
            try
            {
                List<Question> questions = IncludedQuestions();
                using (StreamWriter writer = new StreamWriter(exportParams.FileName, false, Encoding.UTF8))
                {
                    int numQst = 0;
                    foreach (Question qst in questions)
                    {
                        // 1-based count over the included questions.
                        numQst++;
                        List<QmakeExportAnswer> answers = QmakeExportContent.GetAnswers(qst, MarkRight);

                        List<string> fields = new List<string>();
                        fields.Add(numQst.ToString());
                        fields.Add(QmakeExportContent.PlainText(qst.Text, qst.TextFormat));
                        // The empty string keeps this column when right answers aren't requested,
                        // so answer texts always start at the fourth field.
                        fields.Add(MarkRight ? QmakeExportContent.RightLabels(answers) : "");
                        // Each line gets one trailing field per answer, so lines for questions
                        // with different answer counts differ in length.
                        foreach (QmakeExportAnswer ans in answers)
                        {
                            fields.Add(QmakeExportContent.AnswerPlainText(ans, MarkRight));
                        }

                        StringBuilder line = new StringBuilder();
                        foreach (string field in fields)
                        {
                            // The separator goes only between fields, never before the first or
                            // after the last.
                            if (line.Length > 0)
                                line.Append(SEPARATOR);
                            line.Append(Quote(field));
                        }
                        writer.WriteLine(line.ToString());
                    }
                }

                // Set only after the writer has been closed without an exception; on failure
                // SetError returns -1 and this stays 0.
                numOfQuestions = questions.Count;
                return numOfQuestions;
            }
            catch (Exception ex)
            {
                return SetError(ex);
            }
        }

        /// <summary>
        /// Campo CSV: tra virgolette (raddoppiate all'interno) se contiene separatore, virgolette o a capo
        /// </summary>
        private static string Quote(string field)
        {
            // Example: a;b is written as "a;b" and say "hi" as "say ""hi"""; a field without these
            // characters is written unchanged.
            if (field.IndexOf(SEPARATOR) >= 0 || field.IndexOf('"') >= 0 || field.IndexOf('\n') >= 0 || field.IndexOf('\r') >= 0)
            {
                return "\"" + field.Replace("\"", "\"\"") + "\"";
            }
            return field;
        }
    }
}
