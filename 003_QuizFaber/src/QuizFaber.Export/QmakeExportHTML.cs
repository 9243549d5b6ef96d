/*
 * Builds a whole HTML page for the quiz in a StringBuilder and writes it in a single call at the
 * end, so an exception while building leaves the target file untouched. Plain strings (title,
 * profile, labels, solutions, answer remarks) go through Encode. Formatted texts come from
 * QmakeExportContent.HtmlText or from the answer's HtmlText and are inserted as returned.
 * AppendAnswer adds the right-answer marks only when right answers are requested, and the options
 * flag controls the profile block and the remarks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

using QuizFaber.Model.Questions;

namespace QuizFaber.Export
{
    /// <summary>
    /// Esportazione del quiz in una pagina HTML: titolo, introduzione, elenco numerato delle domande
    /// con le risposte (le giuste evidenziate se richiesto), epilogo
    /// </summary>
    public class QmakeExportHTML : QmakeExportBase
    {
        public QmakeExportHTML(QmakeSettings settings, QmakeImportExportQuizParams exportParams)
            : base(settings, exportParams)
        {
        }

        public override int Export()
        {
            try
            {
                QmakeScenario scenario = exportParams.Scenario;
                List<Question> questions = IncludedQuestions();
                StringBuilder html = new StringBuilder();

                html.AppendLine("<!DOCTYPE html>");
                html.AppendLine("<html>");
                html.AppendLine("<head>");
                html.AppendLine("<meta charset=\"utf-8\" />");
                html.AppendLine("<meta name=\"generator\" content=\"" + Encode(QmakeExportContent.CopyrightText()) + "\" />");
                html.AppendLine("<title>" + Encode(scenario.Title) + "</title>");
                html.AppendLine("<style>");
                // The font list comes from FontFamilyCss and always ends with serif as a fallback.
                html.AppendLine("body { font-family: " + FontFamilyCss() + "; }");
                html.AppendLine("h1 { text-align: center; }");
                html.AppendLine(".right { font-weight: bold; }");
                html.AppendLine(".remark, .copyright { font-style: italic; font-size: smaller; }");
                html.AppendLine("</style>");
                html.AppendLine("</head>");
                html.AppendLine("<body>");

                html.AppendLine("<h1>" + Encode(scenario.Title) + "</h1>");
                // The profile block appears only when options are exported and the profile is
                // included; AppendParagraph skips empty fields.
                if (exportParams.ExportOptions && scenario.Options.Profile.Include)
                {
                    html.AppendLine("<div class=\"profile\">");
                    AppendParagraph(html, scenario.Options.Profile.Author);
                    AppendParagraph(html, scenario.Options.Profile.Corporation);
                    AppendParagraph(html, scenario.Options.Profile.Argument);
                    AppendParagraph(html, scenario.Options.Profile.Year);
                    html.AppendLine("</div>");
                }
                // The intro uses the quiz's own text format, not a question format.
                html.AppendLine("<div class=\"intro\">" + QmakeExportContent.HtmlText(scenario.IntroText, scenario.Quiz.IntroTextFormat) + "</div>");

                // The ordered list numbers the questions itself, so no number is written into the
                // question text.
                html.AppendLine("<ol class=\"questions\">");
                foreach (Question qst in questions)
                {
                    html.AppendLine("<li class=\"question\">");
                    if (!String.IsNullOrEmpty(qst.TextAbove))
                    {
                        html.AppendLine("<div class=\"above\">" + QmakeExportContent.HtmlText(qst.TextAbove, qst.TextFormat) + "</div>");
                    }
                    html.AppendLine("<div class=\"text\">" + QmakeExportContent.HtmlText(qst.Text, qst.TextFormat) + "</div>");

                    List<QmakeExportAnswer> answers = QmakeExportContent.GetAnswers(qst, MarkRight);
                    // A question without answers gets no empty list.
                    if (answers.Count > 0)
                    {
                        html.AppendLine("<ul class=\"answers\">");
                        foreach (QmakeExportAnswer ans in answers)
                        {
                            AppendAnswer(html, qst, ans);
                        }
                        html.AppendLine("</ul>");
                    }

                    if (!String.IsNullOrEmpty(qst.TextBelow))
                    {
                        html.AppendLine("<div class=\"below\">" + QmakeExportContent.HtmlText(qst.TextBelow, qst.TextFormat) + "</div>");
                    }
                    // Question remarks appear only with the options flag and use the question's
                    // text format.
                    if (exportParams.ExportOptions && !String.IsNullOrEmpty(qst.Remark))
                    {
                        html.AppendLine("<div class=\"remark\">" + QmakeExportContent.HtmlText(qst.Remark, qst.TextFormat) + "</div>");
                    }
                    html.AppendLine("</li>");
                }
                html.AppendLine("</ol>");

                html.AppendLine("<div class=\"epilogue\">" + QmakeExportContent.HtmlText(scenario.EpilogueText, scenario.Quiz.EpilogueTextFormat) + "</div>");
                html.AppendLine("<p class=\"copyright\">" + Encode(QmakeExportContent.CopyrightText()) + "</p>");
                html.AppendLine("</body>");
                html.AppendLine("</html>");

                // UTF-8 without a byte order mark, replacing any existing file.
                File.WriteAllText(exportParams.FileName, html.ToString(), new UTF8Encoding(false));

                // Reached only after the file is written; on any exception SetError returns -1.
                numOfQuestions = questions.Count;
                return numOfQuestions;
            }
            catch (Exception ex)
            {
                return SetError(ex);
            }
        }

        /// <summary>
        /// Una risposta: etichetta, testo, e nella versione con le soluzioni il segno della risposta giusta,
        /// il valore vero/falso o l'elemento associato
        /// </summary>
        private void AppendAnswer(StringBuilder html, Question qst, QmakeExportAnswer ans)
        {
            // The check mark is for multiple-answer questions only; true/false and associated
            // answers show their right value in the steps below.
            bool isRight = MarkRight && qst.Type == QuestionType.QMAKE_MULTIANS && ans.IsRight;
            html.Append(isRight ? "<li class=\"right\">" : "<li>");
            // An empty label drops the "label) " prefix.
            if (ans.Label.Length > 0)
            {
                html.Append(Encode(ans.Label) + ") ");
            }
            // The answer text is already HTML and is not encoded again.
            html.Append(ans.HtmlText);
            if (isRight)
            {
                html.Append(" &#10004;");
            }
            // True/false answers show the true or false label in bold after each statement.
            if (MarkRight && qst.Type == QuestionType.QMAKE_BOOLEAN)
            {
                html.Append(" <span class=\"right\">(" + (ans.IsRight ? QmakeExportContent.TRUE_LABEL : QmakeExportContent.FALSE_LABEL) + ")</span>");
            }
            // Any non-null solution, even an empty one, is printed after " = ".
            if (MarkRight && ans.Solution != null)
            {
                html.Append(" = <span class=\"right\">" + Encode(ans.Solution) + "</span>");
            }
            // Answer remarks are plain strings and are encoded, unlike the question remark, which
            // goes through HtmlText.
            if (exportParams.ExportOptions && !String.IsNullOrEmpty(ans.Remark))
            {
                html.Append("<div class=\"remark\">" + Encode(ans.Remark) + "</div>");
            }
            html.AppendLine("</li>");
        }

        /// <summary>
        /// Writes a paragraph only for non-empty text.
        /// </summary>
        private static void AppendParagraph(StringBuilder html, string text)
        {
            if (!String.IsNullOrEmpty(text))
            {
                html.AppendLine("<p>" + Encode(text) + "</p>");
            }
        }

        /// <summary>
        /// Il font scelto per l'esportazione, come famiglia CSS
        /// </summary>
        private string FontFamilyCss()
        {
            // Example: "Times New Roman" gives 'Times New Roman', serif, and an empty name gives
            // just serif. Single quotes are removed from the name so they can't end the quoted CSS
            // name early.
            string css = "";
            if (!String.IsNullOrEmpty(exportParams.FontName))
            {
                css = "'" + exportParams.FontName.Replace("'", "") + "', ";
            }
            return css + "serif";
        }

        private static string Encode(string text)
        {
            // A null becomes an empty string, so unset fields can be passed directly.
            return WebUtility.HtmlEncode(text ?? "");
        }
    }
}
