/*
 * Turns a list of quiz results into one HTML page. ExportHTML reads a template from the "pages"
 * folder under exePath and builds one HTML fragment per result through GetHtmlResult, which joins
 * a header table from GetHTML_QuizHeader and an answer table from GetHTML_QuizBody. It then fills
 * the template's placeholders with the page title, the fragments and the language's label table,
 * and writes the file. Each export first clears the stored error strings, then records any
 * exception in them for HasError, ErrorMessage and ErrorDescription to report. The running result
 * number is built into every element id, so a page's show/hide toggles act on one result only.
 */
using QuizFaber.Common.Utils;
using QuizFaber.Model.Quiz;
using QuizFaber.Model.Quiz.Results;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Qmake
{
    public class HtmlLogGenerator
    {
        /// <summary>
        /// The template file is looked up in the "pages" subfolder of the exePath passed to
        /// ExportHTML.
        /// </summary>
        const string TEMPLATE_NAME = "page_log_export_template.html";

        //errore rilevato in fase di esportazione
        protected string _errMsg;
        /// <summary>
        /// Holds the full exception text, stack trace included, while _errMsg keeps only the
        /// exception message.
        /// </summary>
        protected string _errDescr;

        public HtmlLogGenerator()
        {
            _errMsg = null;
            _errDescr = null;
        }

        /// <summary>
        /// Returns true only when Utility.WriteText reports success, because ok starts false and
        /// nothing else sets it; any exception is logged and stored, and the method then returns
        /// false.
        /// </summary>
        public bool ExportHTML(string exePath, List<QmakeQuizResults> results, string htmlFileName, QmakeLanguage language)
        {
            bool ok = false;

            // Clearing here makes HasError describe only this call, not an earlier failed export.
            _errMsg = null;
            _errDescr = null;

            LOGS.WriteLine("Start exporting quiz results in HTML ..");
            try
            {
                // A missing template throws here, so nothing is written and the error is stored in
                // the catch block.
                string template = System.IO.File.ReadAllText(System.IO.Path.Combine(System.IO.Path.Combine(exePath, "pages"), TEMPLATE_NAME));

                //genera l'elenco dei risultati dei quiz da inserire nel file html
                int nResult = 1;
                // Numbering starts at 1, so the first result gets the ids ID1, quizInfo1 and
                // answers1. An empty list gives an empty body, but the page is still written.
                string listOfResults = "";
                foreach (var result in results)
                {
                    listOfResults += GetHtmlResult(nResult, result, language);
                    nResult++;
                }

                //aggiunge la tabella generata alla tabella stati del dictionary per gestire tutti i testi localizzabili all'interno della template html
                Dictionary<string, string> data = new Dictionary<string, string>()
                {
                    {"TEXT_LOG_EXPORT_TITLE", System.IO.Path.GetFileNameWithoutExtension(htmlFileName)},
                    {"TEXT_LOG_EXPORT_BODY", listOfResults}
                };
                // ToDictionary throws on duplicate keys, so a language table that also defines
                // TEXT_LOG_EXPORT_TITLE or TEXT_LOG_EXPORT_BODY makes the export fail through the
                // catch block.
                data = data.Concat(language.Table).ToDictionary(x => x.Key, x => x.Value);  //aggiunge i tag localizzabili

                // The filled-in template text is written to htmlFileName, and WriteText's result
                // becomes the return value.
                ok = Utility.WriteText(htmlFileName, Utility.MultipleReplace(template, data));
            }
            catch (Exception ex)
            {
                _errMsg = ex.Message;
                _errDescr = ex.ToString();
                LOGS.WriteError(ex);
            }
            LOGS.WriteLine("End exporting quiz results in HTML");

            return ok;
        }

        /// <summary>
        /// One result is its header and its answer table in a paragraph, followed by two line
        /// breaks that space it from the next result.
        /// </summary>
        private string GetHtmlResult(int nResult, QmakeQuizResults result, QmakeLanguage language)
        {
            return "<P>" + Environment.NewLine +
                GetHTML_QuizHeader(nResult, result, language) + Environment.NewLine +
                "<BR />" + Environment.NewLine +
                GetHTML_QuizBody(nResult, result, language) + Environment.NewLine +
                "</P><BR /><BR />" + Environment.NewLine;
        }

        /// <summary>
        /// Builds a three-column table: a coloured title row with a checkbox named ID plus the
        /// result number, a collapsible quiz-info cell, a user-name row, and a row with the mark,
        /// answer counts and elapsed time.
        /// </summary>
        private string GetHTML_QuizHeader(int nResult, QmakeQuizResults result, QmakeLanguage language)
        {
            string szQuizInfo = "<TABLE>";

            szQuizInfo += "<TR>";
            szQuizInfo += "<TD COLSPAN=\"3\" BGCOLOR=\"#1BA1E2\">";
            szQuizInfo += "  <INPUT type=\"checkbox\" name=\"ID" + nResult.ToString() + "\">";
            szQuizInfo += "  &nbsp;" + result.Header.Name + "&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;";
            szQuizInfo += "  <i class=\"fa fa-calendar\" aria-hidden=\"true\"></i>&nbsp;" + result.GetDateCompletedToString();
            szQuizInfo += "</TD>";
            szQuizInfo += "</TR>";

            szQuizInfo += "<TR>";
            szQuizInfo += "<TD COLSPAN=\"3\">";
            // The two spans form a toggle pair. The hidden span noQuizInfo{n} shows only the title
            // with a plus icon, and clicking an icon swaps which span is displayed, so the info
            // starts expanded.
            szQuizInfo += "<SPAN id='noQuizInfo" + nResult.ToString() + "' style='display: none;'>";
            szQuizInfo += "<P><i class=\"fa fa-plus-square\" aria-hidden=\"true\" " +
                "OnClick=\"javascript:document.getElementById('quizInfo" + nResult.ToString() + "').style.display='block';document.getElementById('noQuizInfo" + nResult.ToString() + "').style.display='none';\">" +
                "</i>&nbsp;&nbsp;" + result.Header.Title + "</P>";
            szQuizInfo += "</SPAN>";
            szQuizInfo += "<SPAN id='quizInfo" + nResult.ToString() + "' style='display: block;'>";
            szQuizInfo += "<P><i class=\"fa fa-minus-square\" aria-hidden=\"true\" " +
                "OnClick=\"javascript:document.getElementById('noQuizInfo" + nResult.ToString() + "').style.display='block';document.getElementById('quizInfo" + nResult.ToString() + "').style.display='none';\">" +
                "</i>&nbsp;&nbsp;" + result.Header.Title + "</P>";
            // Author and argument lines are left out when empty or null; the question count and
            // total time lines are always written.
            if (!string.IsNullOrEmpty(result.Header.Author))
                szQuizInfo += language.Table["LABEL_AUTHOR"] + " = " + result.Header.Author + "<BR />";
            if (!string.IsNullOrEmpty(result.Header.Argument))
                szQuizInfo += language.Table["LABEL_ARGUMENT"] + " = " + result.Header.Argument + "<BR />";
            szQuizInfo += language.Table["LABEL_NUM_OF_QUESTIONS"] + " = " + result.Header.NumOfQuestions.ToString() + "<BR />";
            szQuizInfo += language.Table["LABEL_TOTAL_TIME"] + " = " + Utility.GetTimeStringFromSec(result.Header.Duration, false) + " " + language.Table["LABEL_HOURS_MINUTES"] + "<BR />";
            szQuizInfo += "</SPAN>";
            szQuizInfo += "</TD>";
            szQuizInfo += "</TR>";

            szQuizInfo += "<TR><TD COLSPAN=\"3\">" + System.Net.WebUtility.HtmlEncode(result.UserName) + "</TD></TR>";
            szQuizInfo += "<TR>";
            // The mark is shown as final over highest, for example 7/10.
            szQuizInfo += "<TD>" + language.Table["LABEL_MARK"] + " = " + result.FinalMark.ToString() + "/" + result.HighestMark.ToString() + "</TD>";
            szQuizInfo += "<TD>" + language.Table["LABEL_CORRECT_ANSWERS"] + " = " + result.NumCorrectAnswers.ToString() + ", " +
                                   language.Table["LABEL_WRONG_ANSWERS"] + " = " + result.NumWrongAnswers.ToString();
            // The not-evaluated count is added only when positive: with 0 the cell ends after the
            // wrong-answer count, and with 1 it gains a third entry.
            if (result.NumNotValutated > 0)
                szQuizInfo += ", " + language.Table["LABEL_NOT_VALUATED_QUESTIONS"] + " = " + result.NumNotValutated.ToString();
            szQuizInfo += "</TD>";
            szQuizInfo += "<TD>" + language.Table["LABEL_TIME_ELAPSED"] + " = " + Utility.GetTimeStringFromSec(result.ElapsedTime, true) + " </TD>";
            szQuizInfo += "</TR>";

            szQuizInfo += "</TABLE>";

            return szQuizInfo;
        }

        /// <summary>
        /// Uses the same toggle pattern as the header, with span ids noAnswers{n} and answers{n},
        /// and starts expanded. Below the column headings it writes one row per answer, numbered
        /// from 1.
        /// </summary>
        private string GetHTML_QuizBody(int nResult, QmakeQuizResults result, QmakeLanguage language)
        {
            string quizAnswers = "<SPAN id='noAnswers" + nResult.ToString() + "' style='display: none;'>";
            quizAnswers += "<P><i class=\"fa fa-plus-square\" aria-hidden=\"true\" " +
                "OnClick=\"javascript:document.getElementById('answers" + nResult.ToString() + "').style.display='block';document.getElementById('noAnswers" + nResult.ToString() + "').style.display='none';\">" +
                "</i>&nbsp;&nbsp;" + language.Table["LABEL_LIST_OF_ANSWERS"] + "</P>";
            quizAnswers += "</SPAN>";
            quizAnswers += "<SPAN id='answers" + nResult.ToString() + "' style='display: block;'>";
            quizAnswers += "<P><i class=\"fa fa-minus-square\" aria-hidden=\"true\" " +
                "OnClick=\"javascript:document.getElementById('noAnswers" + nResult.ToString() + "').style.display='block';document.getElementById('answers" + nResult.ToString() + "').style.display='none';\">" +
                "</i>&nbsp;&nbsp;" + language.Table["LABEL_LIST_OF_ANSWERS"] + "</P>";

            quizAnswers += "<TABLE>";
            //intestazione tabella colonne
            quizAnswers += "<TR>";
            // Blank heading over the row-number column.
            quizAnswers += "<TD>&nbsp;</TD>";
            quizAnswers += "<TD>" + language.Table["LABEL_QUESTION"] + "</TD>";
            quizAnswers += "<TD>" + language.Table["LABEL_WEIGHT"] + "</TD>";
            quizAnswers += "<TD>" + language.Table["LABEL_YOUR_CHOICE"] + "</TD>";
            quizAnswers += "<TD>" + language.Table["LABEL_VALUATION"] + "</TD>";
            quizAnswers += "<TD>" + language.Table["LABEL_SCORE"] + "</TD>";
            quizAnswers += "</TR>";

            //stampa il corpo della tabella
            int nIndex = 1;
            // With no answers the table holds only its heading row.
            foreach (var quizItem in result.Answers)
            {
                quizAnswers += "<TR>";
                quizAnswers += "<TD>" + nIndex.ToString() + "</TD>";    //numero riga
                quizAnswers += "<TD>" + quizItem.ShortTextQuestion + "</TD>"; //descrizione item
                quizAnswers += "<TD>" + quizItem.Weight.ToString() + "</TD>"; //punti 
                quizAnswers += "<TD>" + quizItem.SelectedAnswers + "</TD>";   //risposta data
                quizAnswers += "<TD>" + quizItem.ValidExplanation + "</TD>";  //risultato corretto
                quizAnswers += "<TD>" + quizItem.Response + "</TD>";          //risultato
                quizAnswers += "</TR>";
                nIndex++;
            }

            quizAnswers += "</TABLE>";
            quizAnswers += "</SPAN>";  //span per visualizzare/nascondere il dettaglio dell'elenco delle risposte

            return quizAnswers;
        }

        //funzioni per la gestione degli errori
        public bool HasError
        {
            get
            {
                // Either string being non-empty counts as an error, so setting one of them through
                // the setters below is enough to flag a failure.
                return !string.IsNullOrEmpty(_errDescr) || !string.IsNullOrEmpty(_errMsg);
            }
        }
        public string ErrorMessage
        {
            get
            {
                return _errMsg;
            }
            set
            {
                _errMsg = value;
            }
        }
        public string ErrorDescription
        {
            get
            {
                return _errDescr;
            }
            set
            {
                _errDescr= value;
            }
        }
    }
}
