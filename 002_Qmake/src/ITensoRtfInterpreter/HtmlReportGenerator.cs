/*
 * Builds the HTML quiz-result report as one string by nesting Model.HtmlTag objects, each rendered
 * with GetHtmlTag and placed as inner HTML of its parent. ExportHTML is the only public entry: it
 * joins a title banner from GetJumbotron with a results panel from GetHtmlResult, and that panel
 * holds a summary list (GetHTML_QuizHeader) followed by one panel per answered question
 * (GetHTML_QuizBody, GetAnswersPanel). Every private builder reads the same result, language
 * table, options and generation type. When the generation type is WITH_NO_VALUATION, rows,
 * verdicts and icons that show correctness or scoring are left out. Any exception is caught in
 * ExportHTML, stored in the inherited error fields, and reported as a false return.
 */
using QuizFaber.Model.Quiz;

using System;
using System.Collections.Generic;
using System.Net;

using QuizFaber.Common;
using QuizFaber.Common.Utils;
using QuizFaber.Model.Quiz.Results;
using QuizFaber.Model.Quiz.Options;

namespace Qmake
{
    /// <summary>
    /// Has no state of its own; each call rebuilds the markup from its arguments, and only the
    /// inherited _errMsg and _errDescr fields are written.
    /// </summary>
    public class HtmlReportGenerator : BaseGenerator
    {
        public HtmlReportGenerator()
        {
        }

        /// <summary>
        /// Returns true and sets html to a div with class container and id idReport. On failure it
        /// returns false, html stays null, and the message and full exception text are left in
        /// _errMsg and _errDescr.
        /// </summary>
        public bool ExportHTML(
            QmakeQuizResults result,
            QmakeLanguage language,
            QmakeOptions options,
            GenerationType generationType,
            out string html)
        {
            // The error fields and the out value are cleared first, so values left by an earlier
            // call never survive into this one.
            _errMsg = null;
            _errDescr = null;
            html = null;

            try
            {
                LOGS.WriteLine("Start exporting quiz results in HTML ..");

                // The order is fixed: the banner comes first and the results panel second, both
                // inside the same wrapper div.
                string innerHtml = "";
                // Header.Name becomes the banner heading and Header.Title becomes the smaller text
                // beneath it, because GetJumbotron takes (title, description) in that order.
                innerHtml += GetJumbotron(result.Header.Name, result.Header.Title);
                innerHtml += GetHtmlResult(result, language, options, generationType);

                Model.HtmlTag htmlTag = new Model.HtmlTag("div");
                htmlTag.Attributes = new List<Model.HtmlTagAttribute>
                {
                    new Model.HtmlTagAttribute { Name = "class", Value = "container" },
                    new Model.HtmlTagAttribute { Name = "id", Value = "idReport" }
                };
                htmlTag.InnerHtml = innerHtml;

                // Rendering happens only once the whole tree is built, so an exception in any
                // nested builder leaves html null.
                html = htmlTag.GetHtmlTag();

                return true;
            }
            catch (Exception ex)
            {
                // Exceptions from the nested builders, such as an Int32.Parse failure in
                // GetAnswersPanel or a label key missing from the language table, all end up here.
                _errMsg = ex.Message;
                _errDescr = ex.ToString();
                LOGS.WriteError(ex);
            }
            finally
            {
                // Runs on both the success path and the failure path, so every start log line is
                // matched by an end line.
                LOGS.WriteLine("End exporting quiz results in HTML");
            }

            // Reached only when the catch block ran, because the try block returns true directly.
            return false;
        }

        /// <summary>
        /// Builds the banner bottom-up: a row holding a narrow logo column and a wide text column,
        /// where the text column has the title heading and a paragraph wrapping the description.
        /// The logo div is left empty.
        /// </summary>
        private string GetJumbotron(string title, string description)
        {
            Model.HtmlTag htmlTagDescription = new Model.HtmlTag("span");

            htmlTagDescription.Attributes = new List<Model.HtmlTagAttribute>
            {
                new Model.HtmlTagAttribute { Name = "id", Value = "idQuizDescription" }
            };

            // The description is inserted as raw inner HTML, so any markup inside it is rendered
            // rather than shown as text.
            htmlTagDescription.InnerHtml = description;

            Model.HtmlTag htmlTagDescriptionQuiz = new Model.HtmlTag("p");

            htmlTagDescriptionQuiz.Attributes = new List<Model.HtmlTagAttribute>
            {
                new Model.HtmlTagAttribute { Name = "id", Value = "idQuizTitle" }
            };

            // The span is rendered to a string first and then becomes the paragraph's content;
            // every level of nesting below follows this pattern.
            htmlTagDescriptionQuiz.InnerHtml = htmlTagDescription.GetHtmlTag();

            Model.HtmlTag htmlTagTitle = new Model.HtmlTag("h1");

            htmlTagTitle.Attributes = new List<Model.HtmlTagAttribute>
            {
                new Model.HtmlTagAttribute { Name = "id", Value = "idQuizTitle" }
            };

            // The title is also inserted as raw inner HTML and is not encoded.
            htmlTagTitle.InnerHtml = title;

            Model.HtmlTag htmlTagImg = new Model.HtmlTag("div");

            htmlTagImg.Attributes = new List<Model.HtmlTagAttribute>
            {
                new Model.HtmlTagAttribute { Name = "id", Value = "idQuizHeaderLogoImg"}
            };

            Model.HtmlTag htmlTagHeaderLogo = new Model.HtmlTag("div");

            htmlTagHeaderLogo.Attributes = new List<Model.HtmlTagAttribute>
            {
                new Model.HtmlTagAttribute { Name = "class", Value = "col-md-3" },
                new Model.HtmlTagAttribute { Name = "id", Value = "idQuizHeaderLogo"}
            };

            // The logo column gets 3 units and the text column gets 9, which together fill a
            // 12-unit grid row.
            htmlTagHeaderLogo.InnerHtml = htmlTagImg.GetHtmlTag();

            Model.HtmlTag htmlTagHeaderText = new Model.HtmlTag("div");

            htmlTagHeaderText.Attributes = new List<Model.HtmlTagAttribute>
            {
                new Model.HtmlTagAttribute { Name = "class", Value = "col-md-9" },
                new Model.HtmlTagAttribute { Name = "id", Value = "idQuizHeaderText"}
            };

            // The heading comes before the description paragraph inside the text column.
            htmlTagHeaderText.InnerHtml = htmlTagTitle.GetHtmlTag() + htmlTagDescriptionQuiz.GetHtmlTag();

            Model.HtmlTag htmlTagGrid = new Model.HtmlTag("div");

            htmlTagGrid.Attributes = new List<Model.HtmlTagAttribute>
            {
                new Model.HtmlTagAttribute { Name = "class", Value = "row" }
            };

            // The logo column is placed to the left of the text column in the row.
            htmlTagGrid.InnerHtml = htmlTagHeaderLogo.GetHtmlTag() + htmlTagHeaderText.GetHtmlTag();

            Model.HtmlTag htmlTagJumbotron = new Model.HtmlTag("div");

            htmlTagJumbotron.Attributes = new List<Model.HtmlTagAttribute>
            {
                new Model.HtmlTagAttribute { Name = "class", Value = "jumbotron qf-jumbotron-class" },
                new Model.HtmlTagAttribute { Name = "id", Value = "idQuizHeader" }
            };

            // The outer div carries the id idQuizHeader and the class names that style the whole
            // banner.
            htmlTagJumbotron.InnerHtml = htmlTagGrid.GetHtmlTag();

            return htmlTagJumbotron.GetHtmlTag();
        }

        /// <summary>
        /// Wraps the report content in a panel: a heading with the localized LABEL_QUIZ_RESULTS
        /// caption in bold, then a body made by GetHtmlResultContent. The outer div's id is
        /// resultPanelId.
        /// </summary>
        private string GetHtmlResult(
            QmakeQuizResults result,
            QmakeLanguage language,
            QmakeOptions options,
            GenerationType generationType)
        {
            Model.HtmlTag htmlTagHead = new Model.HtmlTag("b");

            // The language table is indexed directly, so the key must exist in it.
            htmlTagHead.InnerHtml = language.Table["LABEL_QUIZ_RESULTS"];

            Model.HtmlTag htmlTagPanelHead = new Model.HtmlTag("div");

            htmlTagPanelHead.Attributes = new List<Model.HtmlTagAttribute>
            {
                new Model.HtmlTagAttribute { Name = "class", Value = "panel-heading qf-panel-question-heading-class" }
            };

            htmlTagPanelHead.InnerHtml = htmlTagHead.GetHtmlTag();

            Model.HtmlTag htmlTagPanelBody = new Model.HtmlTag("div");

            htmlTagPanelBody.Attributes = new List<Model.HtmlTagAttribute>
            {
                new Model.HtmlTagAttribute { Name = "class", Value = "panel-body qf-panel-question-body-class" }
            };

            // The body holds the summary list and the per-question panels, in that order.
            htmlTagPanelBody.InnerHtml = GetHtmlResultContent(result, language, options, generationType);

            Model.HtmlTag htmlTagPanel = new Model.HtmlTag("div");

            htmlTagPanel.Attributes = new List<Model.HtmlTagAttribute>
            {
                new Model.HtmlTagAttribute { Name = "class", Value = "panel panel-primary qf-panel-question-class" },
                new Model.HtmlTagAttribute { Name = "id", Value = "resultPanelId" }
            };

            // The heading goes before the body, so the caption appears above the content.
            htmlTagPanel.InnerHtml = htmlTagPanelHead.GetHtmlTag() + htmlTagPanelBody.GetHtmlTag();

            return htmlTagPanel.GetHtmlTag();
        }

        /// <summary>
        /// Puts the summary list into a divHeaderResult div and the per-question panels into a
        /// divBodyResult div, side by side inside one plain div.
        /// </summary>
        private string GetHtmlResultContent(
            QmakeQuizResults result,
            QmakeLanguage language,
            QmakeOptions options,
            GenerationType generationType)
        {
            // scrive

            Model.HtmlTag htmlTag = new Model.HtmlTag("div");
            Model.HtmlTag htmlTagHeader = new Model.HtmlTag("div");

            htmlTagHeader.Attributes = new List<Model.HtmlTagAttribute>
            {
                new Model.HtmlTagAttribute { Name = "class", Value = "divHeaderResult" }
            };

            // The summary rows come from GetHTML_QuizHeader; which rows appear depends on the
            // options and the generation type.
            htmlTagHeader.InnerHtml = GetHTML_QuizHeader(result, language, options, generationType);

            Model.HtmlTag htmlTagBody = new Model.HtmlTag("div");

            htmlTagBody.Attributes = new List<Model.HtmlTagAttribute>
            {
                new Model.HtmlTagAttribute { Name = "class", Value = "divBodyResult" }
            };

            // The question panels come from GetHTML_QuizBody, one for each entry in
            // result.Answers.
            htmlTagBody.InnerHtml = GetHTML_QuizBody(result, language, options, generationType);

            htmlTag.InnerHtml = htmlTagHeader.GetHtmlTag() + htmlTagBody.GetHtmlTag();

            return htmlTag.GetHtmlTag();
        }

        /// <summary>
        /// Builds a ul list of summary rows. The name, question count, date and elapsed time rows
        /// are always present. The correct, wrong, not-answered, not-valuated, score, mark and
        /// retake rows are built only when their conditions hold; otherwise their variables stay
        /// null and they are skipped when the list is joined.
        /// </summary>
        private string GetHTML_QuizHeader(
            QmakeQuizResults result,
            QmakeLanguage language,
            QmakeOptions options,
            GenerationType generationType)
        {
            // Computed once and reused by the correct-answer and wrong-answer conditions below. It
            // is true when every question is open-ended, and also when there are no questions at
            // all.
            bool isQuizWithOnlyOpenAnswers = IsQuizWithOnlyOpenAnswers(result);

            // name

            Model.HtmlTag htmlTagSurname1 = new Model.HtmlTag("div");

            htmlTagSurname1.Attributes = new List<Model.HtmlTagAttribute>
            {
                new Model.HtmlTagAttribute { Name = "class", Value = "col-sm-6 col-xs-6" }
            };

            htmlTagSurname1.InnerHtml = language.Table["LABEL_NAME"];

            Model.HtmlTag htmlTagSurname2 = new Model.HtmlTag("div");

            htmlTagSurname2.Attributes = new List<Model.HtmlTagAttribute>
            {
                new Model.HtmlTagAttribute { Name = "class", Value = "col-sm-6 col-xs-6 text-right" }
            };

            // The user name is HTML-encoded, so characters such as < or & show up as text instead
            // of being read as markup.
            htmlTagSurname2.InnerHtml = WebUtility.HtmlEncode(result.UserName);

            Model.HtmlTag htmlTagRow = new Model.HtmlTag("div");

            htmlTagRow.Attributes = new List<Model.HtmlTagAttribute>
            {
                new Model.HtmlTagAttribute { Name = "class", Value = "row" }
            };

            // The label sits in the left half-width column and the value in the right-aligned
            // half; the date, time, score and mark rows use the same two-column layout.
            htmlTagRow.InnerHtml = htmlTagSurname1.GetHtmlTag() + htmlTagSurname2.GetHtmlTag();

            Model.HtmlTag htmlTagLiSurname = new Model.HtmlTag("li");

            htmlTagLiSurname.Attributes = new List<Model.HtmlTagAttribute>
            {
                new Model.HtmlTagAttribute { Name = "class", Value = "list-group-item" }
            };

            htmlTagLiSurname.InnerHtml = htmlTagRow.GetHtmlTag();

            // number of questions

            Model.HtmlTag htmlTagNumOfQuestions = new Model.HtmlTag("span");

            htmlTagNumOfQuestions.Attributes = new List<Model.HtmlTagAttribute>
            {
                new Model.HtmlTagAttribute { Name = "class", Value = "badge" }
            };

            // The total comes from the header, not from the number of entries in result.Answers.
            htmlTagNumOfQuestions.InnerHtml = result.Header.NumOfQuestions.ToString();

            Model.HtmlTag htmlTagLiNumOfQuestions = new Model.HtmlTag("li");

            htmlTagLiNumOfQuestions.Attributes = new List<Model.HtmlTagAttribute>
            {
                new Model.HtmlTagAttribute { Name = "class", Value = "list-group-item" }
            };

            // The count is shown as a badge placed right after the label text.
            htmlTagLiNumOfQuestions.InnerHtml = language.Table["LABEL_NUM_OF_QUESTIONS"] + htmlTagNumOfQuestions.GetHtmlTag();

            // number of correct questions

            Model.HtmlTag htmlTagLiCorrectQuestions = null;

            // These counts mean nothing when every question is open-ended or when the report is
            // generated without valuation, so the row is skipped in either case.
            if (!isQuizWithOnlyOpenAnswers && generationType != GenerationType.WITH_NO_VALUATION)
            {
                Model.HtmlTag htmlTagCorrectQuestions = new Model.HtmlTag("span");

                htmlTagCorrectQuestions.Attributes = new List<Model.HtmlTagAttribute>
                {
                    new Model.HtmlTagAttribute { Name = "class", Value = "badge" }
                };

                htmlTagCorrectQuestions.InnerHtml = result.NumCorrectAnswers.ToString();

                htmlTagLiCorrectQuestions = new Model.HtmlTag("li");

                htmlTagLiCorrectQuestions.Attributes = new List<Model.HtmlTagAttribute>
                {
                    new Model.HtmlTagAttribute { Name = "class", Value = "list-group-item revision-class" },
                    new Model.HtmlTagAttribute { Name = "id", Value = "idReportCorrectAnswers" }
                };

                htmlTagLiCorrectQuestions.InnerHtml = language.Table["LABEL_CORRECT_ANSWERS"] + htmlTagCorrectQuestions.GetHtmlTag();
            }

            // number of wrong questions

            Model.HtmlTag htmlTagLiWrongQuestions = null;

            // Same condition as the correct-answer row, so the two rows always appear together or
            // not at all.
            if (!isQuizWithOnlyOpenAnswers && generationType != GenerationType.WITH_NO_VALUATION)
            {
                Model.HtmlTag htmlTagWrongQuestions = new Model.HtmlTag("span");

                htmlTagWrongQuestions.Attributes = new List<Model.HtmlTagAttribute>
                {
                    new Model.HtmlTagAttribute { Name = "class", Value = "badge" }
                };

                htmlTagWrongQuestions.InnerHtml = result.NumWrongAnswers.ToString();

                htmlTagLiWrongQuestions = new Model.HtmlTag("li");

                htmlTagLiWrongQuestions.Attributes = new List<Model.HtmlTagAttribute>
                {
                    new Model.HtmlTagAttribute { Name = "class", Value = "list-group-item revision-class" },
                    new Model.HtmlTagAttribute { Name = "id", Value = "idReportWrongAnswers" }
                };

                htmlTagLiWrongQuestions.InnerHtml = language.Table["LABEL_WRONG_ANSWERS"] + htmlTagWrongQuestions.GetHtmlTag();
            }

            // number of not answered questions

            Model.HtmlTag htmlTagLiNotAnsweredQuestions = null;

            // NumNotAnswered is nullable. The row appears only when it has a value greater than
            // zero, so both null and 0 hide it.
            if (result.NumNotAnswered != null && result.NumNotAnswered > 0 && generationType != GenerationType.WITH_NO_VALUATION)
            {
                Model.HtmlTag htmlTagNotAnsweredQuestions = new Model.HtmlTag("span");

                htmlTagNotAnsweredQuestions.Attributes = new List<Model.HtmlTagAttribute>
                {
                    new Model.HtmlTagAttribute { Name = "class", Value = "badge" }
                };

                // .Value is safe here because the condition above has already checked that the
                // value is not null.
                htmlTagNotAnsweredQuestions.InnerHtml = result.NumNotAnswered.Value.ToString();

                htmlTagLiNotAnsweredQuestions = new Model.HtmlTag("li");

                htmlTagLiNotAnsweredQuestions.Attributes = new List<Model.HtmlTagAttribute>
                {
                    new Model.HtmlTagAttribute { Name = "class", Value = "list-group-item revision-class" },
                    new Model.HtmlTagAttribute { Name = "id", Value = "idReportNotAnswered" }
                };

                htmlTagLiNotAnsweredQuestions.InnerHtml = language.Table["LABEL_NOT_ANSWERED_QUESTIONS"] + htmlTagNotAnsweredQuestions.GetHtmlTag();
            }

            // number of not valuated questions

            Model.HtmlTag htmlTagLiNotValuatedQuestions = null;

            // Shown only when at least one question was not valuated and the option to hide such
            // rows is off. GetResponseToQuestion checks the same hide option.
            if (result.GetNumNotValuated() > 0 && !options.Report.HideRowQuestionsNotValuated && generationType != GenerationType.WITH_NO_VALUATION)
            {
                Model.HtmlTag htmlTagNotValuatedQuestions = new Model.HtmlTag("span");

                htmlTagNotValuatedQuestions.Attributes = new List<Model.HtmlTagAttribute>
                {
                    new Model.HtmlTagAttribute { Name = "class", Value = "badge" }
                };

                // GetNumNotValuated is called a second time to produce the badge text.
                htmlTagNotValuatedQuestions.InnerHtml = result.GetNumNotValuated().ToString();

                htmlTagLiNotValuatedQuestions = new Model.HtmlTag("li");

                htmlTagLiNotValuatedQuestions.Attributes = new List<Model.HtmlTagAttribute>
                {
                    new Model.HtmlTagAttribute { Name = "class", Value = "list-group-item revision-class" },
                    new Model.HtmlTagAttribute { Name = "id", Value = "idReportNotValuatedAnswers" }
                };

                htmlTagLiNotValuatedQuestions.InnerHtml = language.Table["LABEL_NOT_VALUATED_QUESTIONS"] + htmlTagNotValuatedQuestions.GetHtmlTag();
            }

            // quiz start date

            Model.HtmlTag htmlTagStartDate1 = new Model.HtmlTag("div");

            htmlTagStartDate1.Attributes = new List<Model.HtmlTagAttribute>
            {
                new Model.HtmlTagAttribute { Name = "class", Value = "col-sm-6 col-xs-6" }
            };

            htmlTagStartDate1.InnerHtml = language.Table["LABEL_DATE"];

            Model.HtmlTag htmlTagStartDate2 = new Model.HtmlTag("div");

            htmlTagStartDate2.Attributes = new List<Model.HtmlTagAttribute>
            {
                new Model.HtmlTagAttribute { Name = "class", Value = "col-sm-6 col-xs-6 text-right" }
            };

            // The row is labeled LABEL_DATE and has the id idReportStartDate, but its value is the
            // completion date formatted by the result object.
            htmlTagStartDate2.InnerHtml = result.GetDateCompletedToString();

            Model.HtmlTag htmlTagRowStartDate = new Model.HtmlTag("div");

            htmlTagRowStartDate.Attributes = new List<Model.HtmlTagAttribute>
            {
                new Model.HtmlTagAttribute { Name = "class", Value = "row" }
            };

            htmlTagRowStartDate.InnerHtml = htmlTagStartDate1.GetHtmlTag() + htmlTagStartDate2.GetHtmlTag();

            Model.HtmlTag htmlTagLiStartDate = new Model.HtmlTag("li");

            htmlTagLiStartDate.Attributes = new List<Model.HtmlTagAttribute>
            {
                new Model.HtmlTagAttribute { Name = "class", Value = "list-group-item" },
                new Model.HtmlTagAttribute { Name = "id", Value = "idReportStartDate" }
            };

            htmlTagLiStartDate.InnerHtml = htmlTagRowStartDate.GetHtmlTag();

            // elapsed time

            Model.HtmlTag htmlTagElapsedTime1 = new Model.HtmlTag("div");

            htmlTagElapsedTime1.Attributes = new List<Model.HtmlTagAttribute>
            {
                new Model.HtmlTagAttribute { Name = "class", Value = "col-sm-6 col-xs-6" }
            };

            htmlTagElapsedTime1.InnerHtml = language.Table["LABEL_TIME_ELAPSED"];

            Model.HtmlTag htmlTagElapsedTime2 = new Model.HtmlTag("div");

            htmlTagElapsedTime2.Attributes = new List<Model.HtmlTagAttribute>
            {
                new Model.HtmlTagAttribute { Name = "class", Value = "col-sm-6 col-xs-6 text-right" }
            };

            // ElapsedTime is passed as seconds to the shared formatting helper, with its second
            // argument set to true.
            htmlTagElapsedTime2.InnerHtml = Utility.GetTimeStringFromSec(result.ElapsedTime, true);

            Model.HtmlTag htmlTagRowElapsedTime = new Model.HtmlTag("div");

            htmlTagRowElapsedTime.Attributes = new List<Model.HtmlTagAttribute>
            {
                new Model.HtmlTagAttribute { Name = "class", Value = "row" }
            };

            htmlTagRowElapsedTime.InnerHtml = htmlTagElapsedTime1.GetHtmlTag() + htmlTagElapsedTime2.GetHtmlTag();

            Model.HtmlTag htmlTagLiElapsedTime = new Model.HtmlTag("li");

            htmlTagLiElapsedTime.Attributes = new List<Model.HtmlTagAttribute>
            {
                new Model.HtmlTagAttribute { Name = "class", Value = "list-group-item" },
                new Model.HtmlTagAttribute { Name = "id", Value = "idReportTimeElapsed" }
            };

            htmlTagLiElapsedTime.InnerHtml = htmlTagRowElapsedTime.GetHtmlTag();

            // score

            Model.HtmlTag htmlTagLiFinalPoints = null;

            // The score row depends only on the ShowPoints option and on valuation being enabled.
            if (options.Report.ShowPoints && generationType != GenerationType.WITH_NO_VALUATION)
            {
                Model.HtmlTag htmlTagScore1 = new Model.HtmlTag("div");

                htmlTagScore1.Attributes = new List<Model.HtmlTagAttribute>
                {
                    new Model.HtmlTagAttribute { Name = "class", Value = "col-sm-6 col-xs-6" }
                };

                htmlTagScore1.InnerHtml = language.Table["LABEL_SCORE"];

                Model.HtmlTag htmlTagScore2 = new Model.HtmlTag("div");

                htmlTagScore2.Attributes = new List<Model.HtmlTagAttribute>
                {
                    new Model.HtmlTagAttribute { Name = "class", Value = "col-sm-6 col-xs-6 text-right" }
                };

                // GetPoints is printed using its own ToString with default formatting.
                htmlTagScore2.InnerHtml = result.GetPoints().ToString();

                Model.HtmlTag htmlTagRowScore = new Model.HtmlTag("div");

                htmlTagRowScore.Attributes = new List<Model.HtmlTagAttribute>
                {
                    new Model.HtmlTagAttribute { Name = "class", Value = "row" }
                };

                htmlTagRowScore.InnerHtml = htmlTagScore1.GetHtmlTag() + htmlTagScore2.GetHtmlTag();

                htmlTagLiFinalPoints = new Model.HtmlTag("li");

                htmlTagLiFinalPoints.Attributes = new List<Model.HtmlTagAttribute>
                {
                    new Model.HtmlTagAttribute { Name = "class", Value = "list-group-item" },
                    new Model.HtmlTagAttribute { Name = "id", Value = "idFinalPoints" }
                };

                htmlTagLiFinalPoints.InnerHtml = htmlTagRowScore.GetHtmlTag();
            }

            // mark

            Model.HtmlTag htmlTagLiFinalMark = null;

            // Either mark option turns on the row. ShowMark shows the raw form final/highest,
            // ShowMarkPercentage shows a percentage, and with both on the text is like "7/10 ( 70%
            // )".
            if ((options.Report.ShowMark || options.Report.ShowMarkPercentage) && generationType != GenerationType.WITH_NO_VALUATION)
            {
                // The default text is the final mark over the highest mark, for example "7/10". It
                // is kept only when ShowMark is on.
                string markSelectedAndPossibly = result.FinalMark.ToString() + "/" + result.HighestMark.ToString();

                if (options.Report.ShowMarkPercentage)
                {
                    // The percentage is the final mark's position between the lowest and highest
                    // marks, rounded down. For example, lowest 2, highest 10 and final 6 give
                    // floor(4*100/8) = 50, and lowest 0, highest 3 and final 2 give floor(66.67) =
                    // 66. When highest equals lowest, 0 is used so the division never runs on a
                    // zero range.
                    int percentToShow = (result.HighestMark == result.LowestMark) ? 0 : (int)Math.Floor((((result.FinalMark - result.LowestMark) * 100.0) / (result.HighestMark - result.LowestMark)));

                    // Mantiene entrambi visualizzati
                    if (options.Report.ShowMark)
                        markSelectedAndPossibly = markSelectedAndPossibly + " ( " + percentToShow.ToString() + "% )";
                    else
                        markSelectedAndPossibly = percentToShow.ToString() + "%";
                }

                Model.HtmlTag htmlTagFinalMark1 = new Model.HtmlTag("div");

                htmlTagFinalMark1.Attributes = new List<Model.HtmlTagAttribute>
                {
                    new Model.HtmlTagAttribute { Name = "class", Value = "col-sm-6 col-xs-6" }
                };

                htmlTagFinalMark1.InnerHtml = language.Table["LABEL_MARK"];

                Model.HtmlTag htmlTagFinalMark2 = new Model.HtmlTag("div");

                htmlTagFinalMark2.Attributes = new List<Model.HtmlTagAttribute>
                {
                    new Model.HtmlTagAttribute { Name = "class", Value = "col-sm-6 col-xs-6 text-right" }
                };

                // This text is built only from numbers and separators, so it is inserted without
                // encoding.
                htmlTagFinalMark2.InnerHtml = markSelectedAndPossibly;

                Model.HtmlTag htmlTagRowFinalMark = new Model.HtmlTag("div");

                htmlTagRowFinalMark.Attributes = new List<Model.HtmlTagAttribute>
                {
                    new Model.HtmlTagAttribute { Name = "class", Value = "row" }
                };

                htmlTagRowFinalMark.InnerHtml = htmlTagFinalMark1.GetHtmlTag() + htmlTagFinalMark2.GetHtmlTag();

                htmlTagLiFinalMark = new Model.HtmlTag("li");

                htmlTagLiFinalMark.Attributes = new List<Model.HtmlTagAttribute>
                {
                    new Model.HtmlTagAttribute { Name = "class", Value = "list-group-item" },
                    new Model.HtmlTagAttribute { Name = "id", Value = "idFinalMark" }
                };

                htmlTagLiFinalMark.InnerHtml = htmlTagRowFinalMark.GetHtmlTag();
            }

            // number of retake

            Model.HtmlTag htmlTagLiNumOfRetake = null;

            // No retake row is built when repeating the quiz is disabled.
            if (options.FinalAction.RepeatMode != QmakeQuizRepeatMode.QMAKE_NO_REPEAT_QUIZ)
            {
                string textNumOfRetake = null;

                // In manual repeat mode the count is always shown against the configured maximum,
                // for example "0 / 3" even before any retake.
                if (options.FinalAction.RepeatMode == QmakeQuizRepeatMode.QMAKE_MAN_REPEAT_QUIZ)
                {
                    textNumOfRetake = result.NumOfRetake.ToString() + " / " + options.FinalAction.MaxRepeatTimes.ToString();
                }
                else
                {
                    // In any other repeat mode the count is shown alone, and only after at least
                    // one retake. At zero the text stays null and the row is skipped.
                    if (result.NumOfRetake > 0)
                        textNumOfRetake = result.NumOfRetake.ToString();
                }

                // This single check covers both the manual case and the case where no text was
                // set.
                if (!string.IsNullOrEmpty(textNumOfRetake))
                {
                    Model.HtmlTag htmlTagNumOfRetake = new Model.HtmlTag("span");

                    htmlTagNumOfRetake.Attributes = new List<Model.HtmlTagAttribute>
                    {
                        new Model.HtmlTagAttribute { Name = "class", Value = "badge" }
                    };

                    htmlTagNumOfRetake.InnerHtml = textNumOfRetake;

                    htmlTagLiNumOfRetake = new Model.HtmlTag("li");

                    htmlTagLiNumOfRetake.Attributes = new List<Model.HtmlTagAttribute>
                    {
                        new Model.HtmlTagAttribute { Name = "class", Value = "list-group-item" },
                        new Model.HtmlTagAttribute { Name = "id", Value = "idReportNumRetake" }
                    };

                    htmlTagLiNumOfRetake.InnerHtml = language.Table["LABEL_NUM_OF_RETAKE"] + htmlTagNumOfRetake.GetHtmlTag();
                }
            }

            // ul

            Model.HtmlTag htmlTagUl = new Model.HtmlTag("ul");

            htmlTagUl.Attributes = new List<Model.HtmlTagAttribute>
            {
                new Model.HtmlTagAttribute { Name = "class", Value = "list-group" }
            };

            // The rows are joined in a fixed display order. An optional row that is null gives
            // null from ?. and C# string concatenation treats null as empty, so a missing row adds
            // nothing.
            htmlTagUl.InnerHtml = htmlTagLiSurname.GetHtmlTag() +
                htmlTagLiNumOfQuestions.GetHtmlTag() +
                htmlTagLiCorrectQuestions?.GetHtmlTag() +
                htmlTagLiWrongQuestions?.GetHtmlTag() +
                htmlTagLiNotAnsweredQuestions?.GetHtmlTag() +
                htmlTagLiNotValuatedQuestions?.GetHtmlTag() +
                htmlTagLiStartDate.GetHtmlTag() +
                htmlTagLiElapsedTime.GetHtmlTag() +
                htmlTagLiFinalPoints?.GetHtmlTag() +
                htmlTagLiFinalMark?.GetHtmlTag() +
                htmlTagLiNumOfRetake?.GetHtmlTag();

            return htmlTagUl.GetHtmlTag();
        }

        /// <summary>
        /// Builds one panel per entry in result.Answers, in list order. Each panel has a heading
        /// "LABEL_QUESTION n / total" and a body made of the optional question text, the verdict
        /// line, the score line for partial questions only, and the answer list. Each panel is
        /// wrapped in a full-width column and a row.
        /// </summary>
        private string GetHTML_QuizBody(
            QmakeQuizResults result, 
            QmakeLanguage language, 
            QmakeOptions options, 
            GenerationType generationType)
        {
            string html = "";

            // Numbering starts at 1 and goes up by one for each entry. The total printed after it
            // comes from Header.NumOfQuestions, so the two figures can differ if the list and the
            // header disagree.
            int qstNumber = 1;

            foreach (var question in result.Answers)
            {
                Model.HtmlTag htmlTagStrong = new Model.HtmlTag("b");

                htmlTagStrong.InnerHtml = language.Table["LABEL_QUESTION"] + " " + qstNumber.ToString() + " / " + result.Header.NumOfQuestions.ToString();

                Model.HtmlTag htmlTagHeader = new Model.HtmlTag("div");

                htmlTagHeader.Attributes = new List<Model.HtmlTagAttribute>
                {
                    new Model.HtmlTagAttribute { Name = "class", Value = "panel-heading" }
                };

                htmlTagHeader.InnerHtml = htmlTagStrong.GetHtmlTag();

                Model.HtmlTag htmlTagPoints = null;

                // Only partially valued questions get a separate score line; questions valued
                // right, wrong or not valuated show the verdict alone.
                if (question.Valid == QmakeAnswer.QMAKE_VALIDANS_PARTIAL)
                {
                    Model.HtmlTag htmlTagPointsText = new Model.HtmlTag("i");

                    htmlTagPointsText.InnerHtml = GetResponseScoreToQuestion(question, language, generationType);

                    htmlTagPoints = new Model.HtmlTag("p");

                    htmlTagPoints.Attributes = new List<Model.HtmlTagAttribute>
                    {
                        new Model.HtmlTagAttribute { Name = "class", Value = @"revision-class" }
                    };

                    htmlTagPoints.InnerHtml = htmlTagPointsText.GetHtmlTag();
                }

                Model.HtmlTag htmlTagQstEsitoText = new Model.HtmlTag("i");

                // The verdict paragraph is always added. Under WITH_NO_VALUATION, or when no
                // verdict applies, it still appears as an empty italic element.
                htmlTagQstEsitoText.InnerHtml = GetResponseToQuestion(question, language, options, generationType);

                Model.HtmlTag htmlTagQstEsito = new Model.HtmlTag("p");

                htmlTagQstEsito.Attributes = new List<Model.HtmlTagAttribute>
                {
                    new Model.HtmlTagAttribute { Name = "class", Value = @"revision-class" }
                };

                htmlTagQstEsito.InnerHtml = htmlTagQstEsitoText.GetHtmlTag();

                Model.HtmlTag htmlTagQstText = null;

                // When FullQstText is off, the question text is left out entirely.
                if (options.Report.FullQstText)
                {
                    Model.HtmlTag htmlTagQstText1 = new Model.HtmlTag("b");

                    htmlTagQstText1.InnerHtml = question.ShortTextQuestion;

                    htmlTagQstText = new Model.HtmlTag("p");

                    htmlTagQstText.InnerHtml = htmlTagQstText1.GetHtmlTag();
                }

                Model.HtmlTag htmlTagBody = new Model.HtmlTag("div");

                htmlTagBody.Attributes = new List<Model.HtmlTagAttribute>
                {
                    new Model.HtmlTagAttribute { Name = "class", Value = "panel-body" }
                };

                // The body order is: question text, verdict, score, then answers. An optional part
                // that was not built adds an empty string.
                htmlTagBody.InnerHtml =
                    (htmlTagQstText != null ? htmlTagQstText.GetHtmlTag() : "") + 
                    htmlTagQstEsito.GetHtmlTag() + 
                    (htmlTagPoints != null ? htmlTagPoints.GetHtmlTag() : "") + 
                    GetAnswersPanel(question, language, options, generationType);

                Model.HtmlTag htmlTagPanel = new Model.HtmlTag("div");

                htmlTagPanel.Attributes = new List<Model.HtmlTagAttribute>
                {
                    new Model.HtmlTagAttribute { Name = "class", Value = "panel panel-primary" }
                };

                htmlTagPanel.InnerHtml = htmlTagHeader.GetHtmlTag() + htmlTagBody.GetHtmlTag();

                // tutto incluso nella colonna col-sm-12 col

                Model.HtmlTag htmlTagCol = new Model.HtmlTag("div");

                htmlTagCol.Attributes = new List<Model.HtmlTagAttribute>
                {
                    new Model.HtmlTagAttribute { Name = "class", Value = "col-sm-12 report_div_qst" }
                };

                htmlTagCol.InnerHtml = htmlTagPanel.GetHtmlTag();

                // tutto incluso dentro la riga

                Model.HtmlTag htmlTagRow = new Model.HtmlTag("div");

                htmlTagRow.Attributes = new List<Model.HtmlTagAttribute>
                {
                    new Model.HtmlTagAttribute { Name = "class", Value = "row report_div_qst" }
                };

                // The same report_div_qst class is set on both the row and the column.
                htmlTagRow.InnerHtml = htmlTagCol.GetHtmlTag();

                // The number goes up after the panel is built, so the heading above used the
                // current value.
                qstNumber++;

                html += htmlTagRow.GetHtmlTag();
            }

            // With no answers the result is an empty string, and the body div stays empty.
            return html;
        }

        /// <summary>
        /// Maps a question's Valid state to a localized verdict. Right gives LABEL_RIGHT_ANSWER.
        /// Wrong gives LABEL_NOT_ANSWERED or LABEL_WRONG_ANSWER depending on NoAnswer. Not valuated
        /// gives LABEL_NOT_VALUATED unless hidden by the options. Partial is decided by comparing
        /// the score with its bounds. Any other case returns an empty string.
        /// </summary>
        private string GetResponseToQuestion(
            QmakeQuizResultItem question, 
            QmakeLanguage language, 
            QmakeOptions options,
            GenerationType generationType)
        {
            string text = "";
            string textTag = "";
            
            // Without valuation no verdict is produced, and the method returns "".
            if (generationType != GenerationType.WITH_NO_VALUATION)
            {
                // è valida
                if (question.Valid == QmakeAnswer.QMAKE_VALIDANS_RIGHT)
                {
                    textTag = "LABEL_RIGHT_ANSWER";
                }
                else
                if (question.Valid == QmakeAnswer.QMAKE_VALIDANS_WRONG)
                {
                    // A wrong question with NoAnswer set is reported as not answered rather than
                    // as wrong.
                    if (question.NoAnswer == true)
                        textTag = "LABEL_NOT_ANSWERED";
                    else
                        textTag = "LABEL_WRONG_ANSWER";
                }
                else
                if (question.Valid == QmakeAnswer.QMAKE_VALIDANS_NOT_VALUATED && options.Report.HideRowQuestionsNotValuated == false)
                {
                    // When HideRowQuestionsNotValuated is on, this branch is skipped, no later
                    // branch matches, textTag stays empty and the verdict is blank.
                    textTag = "LABEL_NOT_VALUATED";
                }
                else
                if (question.Valid == QmakeAnswer.QMAKE_VALIDANS_PARTIAL)
                {
                    // A partial score at its maximum counts as right and one at its minimum counts
                    // as wrong; anything between is partially correct. For example, with min 0 and
                    // max 4, a score of 4 gives right, 0 gives wrong, and 2 gives partial. If min
                    // equals max, the first comparison wins.
                    if (question.Score == question.MaxScore)
                        textTag = "LABEL_RIGHT_ANSWER";
                    else
                    if (question.Score == question.MinScore)
                        textTag = "LABEL_WRONG_ANSWER";
                    else
                        textTag = "LABEL_PARTIALLY_CORRECT_ANSWER";
                }

                // The table is looked up only when a key was chosen, so an empty key never reaches
                // it.
                if (!string.IsNullOrEmpty(textTag))
                    text = language.Table[textTag];
            }

            return text;
        }

        /// <summary>
        /// Formats the score line for a partially valued question. With a zero minimum it shows
        /// "score/max", for example "LABEL_SCORE : 2/4". With any other minimum it shows the range,
        /// for example "LABEL_SCORE : 1.5 [-1 , 3]". Numbers use default ToString, so the decimal
        /// separator follows the current culture.
        /// </summary>
        private string GetResponseScoreToQuestion(
            QmakeQuizResultItem question,
            QmakeLanguage language,
            GenerationType generationType)
        {
            string text = "";

            if (generationType != GenerationType.WITH_NO_VALUATION)
            {
                // The minimum is compared with exactly 0.00, so only a minimum of exactly zero
                // uses the short form.
                if (question.MinScore == 0.00)
                {
                    // Matching questions use a label for the number of correct matches in place of
                    // the generic score label, followed by the same "score/max" pair.
                    if (question.TypeOfQuest == (int)QmakeQuizQuestionType.MATCHING)
                    {
                        text = text + language.Table["LABEL_NUM_CORRECT_MATCHING"] + " : " + question.Score.ToString() + "/" + question.MaxScore.ToString();
                    }
                    else
                        text = text + language.Table["LABEL_SCORE"] + " : " + question.Score.ToString() + "/" + question.MaxScore.ToString();
                }
                else
                    text = text + language.Table["LABEL_SCORE"] + " : " + question.Score.ToString() + " [" + question.MinScore.ToString() + " , " + question.MaxScore.ToString() + "]";
            }

            // Returns "" under WITH_NO_VALUATION. The caller still wraps this in a paragraph for
            // partial questions.
            return text;
        }

        /// <summary>
        /// Renders each answer of one question. Select and multiple-choice answers get a tick or
        /// empty-box image, an optional right/wrong icon, the answer text or its position, and
        /// optional feedback. Open questions get the typed text, encoded and with line breaks kept.
        /// Answers of any other question type produce nothing.
        /// </summary>
        private string GetAnswersPanel(
            QmakeQuizResultItem question, 
            QmakeLanguage language, 
            QmakeOptions options,
            GenerationType generationType)
        {
            string html = "";
            // The 1-based position of the answer. It goes up for every answer in the list,
            // whatever the question type, and is printed only when answer texts are hidden.
            int i = 0;

            foreach (var answer in question.Answers) // answer in qst.Answers
            {
                i++;

                // risposta chiusa

                if (question.TypeOfQuest == (int)QmakeQuizQuestionType.SELECT ||
                    question.TypeOfQuest == (int)QmakeQuizQuestionType.MULTIPLE)
                {
                    // A Choice of exactly "1" marks the answer as selected and shows ok.png; any
                    // other value shows square.png.
                    Model.HtmlTag htmlTagImgTick = new Model.HtmlTag("img");

                    htmlTagImgTick.Attributes = new List<Model.HtmlTagAttribute>
                    {
                        new Model.HtmlTagAttribute { Name = "class", Value = "small-icon-image" },
                        new Model.HtmlTagAttribute { Name = "src", Value = answer.Choice == "1" ? "../images/ok.png" : "../images/square.png" }
                    };

                    // aggiunge icona di risposta corretta o risposta sbagliata

                    Model.HtmlTag htmlTagImgIcon = null;

                    // No right/wrong icon is added for a question that was not valuated or when
                    // the report is generated without valuation; htmlTagImgIcon then stays null.
                    if (question.Valid != QmakeAnswer.QMAKE_VALIDANS_NOT_VALUATED && generationType != GenerationType.WITH_NO_VALUATION)
                    {
                        string stringSrc = "";

                        // In simple notation the icon follows the answer's IsGuess flag, not
                        // whether the user chose it, so unselected answers get an icon too.
                        if (options.Report.ReportNotation == QmakeReportNotationType.QMAKE_REPNOT_SIMPLE)
                        {
                            if (answer.IsGuess)
                            {
                                stringSrc = @"../images/" + GetIconFileNameCorrect(options);
                            }
                            else
                            {
                                stringSrc = @"../images/" + GetIconFileNameWrong(options);
                            }
                        }
                        else
                        if (options.Report.ReportNotation == QmakeReportNotationType.QMAKE_REPNOT_PT)
                        {
                            // In points notation a Valuation above zero gets the correct icon, and
                            // zero or less gets the wrong icon.
                            string fileImage;

                            // Valuation must be an integer string. Anything else makes Int32.Parse
                            // throw, which ends the whole export through the catch in ExportHTML.
                            if (Int32.Parse(answer.Valuation) > 0)
                                fileImage = GetIconFileNameCorrect(options);
                            else
                                fileImage = GetIconFileNameWrong(options);

                            // With IndicateOnlySelectedAnswer set on a single-select question,
                            // only the chosen answer shows its icon. The other answers get
                            // blank.png so the rows stay aligned.
                            if (options.Report.IndicateOnlySelectedAnswer && question.TypeOfQuest == (int)QmakeQuizQuestionType.SELECT)
                            {
                                if (answer.Choice == "1")
                                {
                                    stringSrc = @"../images/" + fileImage;
                                }
                                else
                                {
                                    stringSrc = @"../images/blank.png";
                                }
                            }
                            else
                            {
                                stringSrc = @"../images/" + fileImage;
                            }
                        }

                        // The icon img is created for any notation value. If the notation is
                        // neither simple nor points, stringSrc stays empty and the src attribute
                        // is empty.
                        htmlTagImgIcon = new Model.HtmlTag("img");

                        htmlTagImgIcon.Attributes = new List<Model.HtmlTagAttribute>
                        {
                            new Model.HtmlTagAttribute { Name = "class", Value = "small-icon-image revision-class" },
                            new Model.HtmlTagAttribute { Name = "src", Value = stringSrc }
                        };
                    }

                    string answerText;

                    // With AnsReportAlways the answer's own text is shown. It is inserted without
                    // encoding, unlike open answers.
                    if (options.Report.AnsReportAlways)
                    {
                        answerText = " " + answer.ShortTextAnswer;
                    }
                    else
                    {
                        // Otherwise the literal text {LABEL_ANSWER} is emitted followed by the
                        // position, for example "{LABEL_ANSWER} 2"; nothing in this class replaces
                        // that token.
                        answerText = @"{LABEL_ANSWER} " + i.ToString();
                    }

                    Model.HtmlTag htmlTagAnswer = new Model.HtmlTag("p");

                    // The right/wrong icon comes first, then the tick box, then the text. A null
                    // icon adds nothing to the string.
                    htmlTagAnswer.InnerHtml = (htmlTagImgIcon?.GetHtmlTag()) + htmlTagImgTick.GetHtmlTag() + answerText;

                    // aggiunge il feedback

                    Model.HtmlTag htmlTagFeedback = null;

                    // Feedback is shown only when RemReportAlways is set, and then for every
                    // answer, selected or not.
                    if (options.Report.RemReportAlways)
                    {
                        Model.HtmlTag htmlTagFeedbackText = new Model.HtmlTag("i");

                        htmlTagFeedbackText.Attributes = new List<Model.HtmlTagAttribute>
                        {
                            new Model.HtmlTagAttribute { Name = "class", Value = "revision-class" }
                        };

                        htmlTagFeedbackText.InnerHtml = answer.ShortTextRemark;

                        htmlTagFeedback = new Model.HtmlTag("p");

                        htmlTagFeedback.InnerHtml = htmlTagFeedbackText.GetHtmlTag();
                    }

                    // Each answer paragraph is followed directly by its feedback paragraph, if
                    // there is one.
                    html += htmlTagAnswer.GetHtmlTag() + (htmlTagFeedback != null ? htmlTagFeedback.GetHtmlTag() : "");
                }
                else
                // risposta aperta
                if (question.TypeOfQuest == (int)QmakeQuizQuestionType.OPENED)
                {
                    Model.HtmlTag htmlTagAnswer = new Model.HtmlTag("p");

                    htmlTagAnswer.Attributes = new List<Model.HtmlTagAttribute>
                    {
                        new Model.HtmlTagAttribute { Name = "class", Value = "openAnswerTextReport" }
                    };

                    // Open-answer text is escaped by GetTextToDisplay before insertion, so typed
                    // markup shows as text and line breaks are kept.
                    htmlTagAnswer.InnerHtml = GetTextToDisplay(answer.AdditionalText);

                    html += htmlTagAnswer.GetHtmlTag();
                }
            }

            return html;
        }

        /// <summary>
        /// Returns the file name of the correct icon: smile.png for the alternative icon set,
        /// correct.png otherwise. The caller adds the ../images/ prefix.
        /// </summary>
        private string GetIconFileNameCorrect(QmakeOptions options)
        {
            if (options.Report.TypeOfIcons == QmakeReportIconGroupType.QMAKE_REP_ALTERNATIVE_ICONS)
            {
                return "smile.png";
            }
            return "correct.png";
        }

        /// <summary>
        /// Returns the file name of the wrong icon: ko.png for the alternative set, wrong.png
        /// otherwise. The caller adds the same ../images/ prefix.
        /// </summary>
        private string GetIconFileNameWrong(QmakeOptions options)
        {
            if (options.Report.TypeOfIcons == QmakeReportIconGroupType.QMAKE_REP_ALTERNATIVE_ICONS)
            {
                return "ko.png";
            }
            return "wrong.png";
        }

        /// <summary>
        /// Escapes text for display as HTML and turns each platform newline into a &lt;br/&gt;. For
        /// example, "a&lt;b" + Environment.NewLine + "c" becomes "a&amp;lt;b&lt;br/&gt;c". A null
        /// argument throws.
        /// </summary>
        private string GetTextToDisplay(string str)
        {
            // & is replaced first so the ampersands added by the later replacements are not
            // escaped again. Only Environment.NewLine is matched, so on Windows a bare "\n" stays
            // as it is.
            return str.Replace("&", "&amp;")
                   .Replace(">", "&gt;")
                   .Replace("<", "&lt;")
                   .Replace("\"", "&quot;")
                   .Replace(Environment.NewLine, "<br/>");
        }

        /// <summary>
        /// Returns true only when no entry in result.Answers has a type other than OPENED.
        /// </summary>
        private bool IsQuizWithOnlyOpenAnswers(QmakeQuizResults result)
        {
            // The loop stops at the first question that is not open, so one closed question is
            // enough to return false.
            foreach (var question in result.Answers)
            {
                if (question.TypeOfQuest != (int)QmakeQuizQuestionType.OPENED)
                    return false;
            }

            // An empty answer list also reaches this line, so a quiz with no answers counts as
            // open-only and its correct and wrong rows are hidden.
            return true;
        }
    }
}
