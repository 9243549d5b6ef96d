/*
 * Builds a quiz's generated web output from template files kept in a "pages" folder beside the
 * executable. AddQuiz stores the slide setting and the intro and epilogue HTML. It must run before
 * AddQuestion, because each new question wrapper is built with the stored questSlide. The Copy
 * methods read templates, replace placeholders with quiz values merged with the default language's
 * string table, and write the result under quizDir, adding each written path to
 * quizParams.QuizNamesList. CopyUniquePage and CopyUniquePageScript loop over the questions added
 * so far. Every Copy method catches any exception, logs it through LOGS and returns false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Qmake.Model;
using QuizFaber.Common;
using QuizFaber.Common.Utils;
using QuizFaber.Model.Quiz;

namespace Qmake.Engine.Questions
{
    public class QmakeHtmlQuiz : QmakeHtmlBase
    {
        /// <summary>
        /// Question wrappers in the order AddQuestion received them. CopyUniquePage numbers them in
        /// this order, and the generated script code follows the same order.
        /// </summary>
        private List<QmakeHtmlQuestion> questions;
        public string IntroHtml { get; set; }
        public string EpiHtml { get; set; }

        /// <summary>
        /// Recomputed on every read from the report options, so it reflects the options as they
        /// stand at that moment. The part number is the literal 1, unlike the HtmlPart values used
        /// in AddQuiz.
        /// </summary>
        public string FinalRemark {
            get {
                return GetHTML(quizOptions.Report.FinalRemark, quizOptions.Report.FinalRemFormat, null, 0, 0, 1, quizDir,
                    mediaDir);
            }
        }
        /// <summary>
        /// Output names drop "_template", e.g. results_template.html becomes results.html. Index
        /// and registration pages go to the root of quizDir and the others go to quizDir/pages. The
        /// registration template is written only when the customer is asked for a name.
        /// </summary>
        private string[] templatesHtmlFileName = { "index_template.html", "registration_template.html", "results_template.html", "final_template.html" };
        /// <summary>
        /// Each script goes to quizDir/scripts with "_template" removed, e.g.
        /// page_final_template.js becomes page_final.js.
        /// </summary>
        private string[] templatesScriptFileName = { "page_index_template.js", "page_results_template.js", "page_final_template.js" };

        public QmakeHtmlQuiz(QmakeQuizParams quizParams, QmakeOptions quizOptions) : base(quizParams, quizOptions)
        {
            questions = new List<QmakeHtmlQuestion>();
        }

        /// <summary>
        /// Besides the intro and epilogue HTML, this keeps quiz.Options.Questions.QuestSlide in
        /// questSlide, which later AddQuestion calls pass to each new question.
        /// </summary>
        public void AddQuiz(QmakeQuiz quiz)
        {
            questSlide = quiz.Options.Questions.QuestSlide;
            IntroHtml = GetHTML(quiz.IntroText, quiz.IntroTextFormat, null, 0, 0, (int)HtmlPart.Intro, quizDir, mediaDir);
            EpiHtml = GetHTML(quiz.EpilogueText, quiz.EpilogueTextFormat, null, 0, 0, (int)HtmlPart.Epilogue, quizDir, mediaDir);
        }


        /// <summary>
        /// Wraps the model question with the current quizParams, quizOptions and questSlide. It
        /// appends the wrapper to the list, so a question added twice appears twice on the
        /// generated page. The wrapper is returned so the caller can keep working with it.
        /// </summary>
        public QmakeHtmlQuestion AddQuestion(QuizFaber.Model.Questions.Question question, int questIndex)
        {
            QmakeHtmlQuestion newQuestion = new QmakeHtmlQuestion(quizParams, quizOptions, questSlide);
            newQuestion.AddQuestion(question, questIndex);
            questions.Add(newQuestion);
            return newQuestion;
        }

        /// <summary>
        /// Writes the HTML pages. Each template is read, its placeholders are filled, and it is
        /// written out. The loop stops at the first exception, so files written before it stay on
        /// disk and in QuizNamesList, yet the method returns false.
        /// </summary>
        public bool CopyPages(string exePath, string quizTitle, QmakeOptions options)
        {
            try
            {
                string pagePath = Path.Combine(exePath, "pages");

                foreach (var templateFile in templatesHtmlFileName)
                {
                    // Skips only the registration template, and only when AskName is not
                    // QMAKE_ASKNAME. All other templates are always written.
                    if (options.Customer.AskName == QmakeAskToCustomerType.QMAKE_ASKNAME
                        || !templateFile.Contains("registration")
                        )
                    {
                        string pageFileName = Path.Combine(pagePath, templateFile);
                        string pageText = ReadText(pageFileName);

                        var Parameters = new Dictionary<string, string>
                        {
                            { "TEXT_QUIZ_TITLE", quizParams.QuizFileName},
                            { "TEXT_QUIZ_DESCRIPTION", quizTitle},
                            { "TEXT_QF_VERSION", Constants.QUIZFABER_SHORT_VERSION },
                            { "TEXT_LINKBACK", options.FinalAction.LinkName},
                            { "TEXT_LINKBACK_URL", options.FinalAction.LinkBack},
                            { "BOOL_NEW_TAB", options.FinalAction.OpenNewWin.ToString().ToLower() },
                            { "HTML_LANG", quizParams.GetDefLanguage().Code },
                            { "HTML_CHARSET", GetCurrentCharset(quizParams.GetDefLanguage()) },
                            { "HTML_OTHER_REGISTRATION_FIELDS", GetOtherRegistrationFields(options) },
                        };
                        // The language table is merged into the fixed values. If the table has a
                        // key already present here, ToDictionary throws, and the catch turns that
                        // into a false return.
                        Parameters = Parameters.Concat(quizParams.GetDefLanguage().Table).ToDictionary(x => x.Key, x => x.Value);
                        pageText = Utility.MultipleReplace(pageText, Parameters);
                        // Any template whose name contains "index" or "registration" is written at
                        // the quiz root. Any other is written to the pages subfolder, e.g.
                        // final_template.html goes to quizDir/pages/final.html.
                        string pageNewFileName = Path.Combine((templateFile.Contains("index") || templateFile.Contains("registration")) ? quizDir : Path.Combine(quizDir, "pages"), templateFile.Replace("_template", ""));
                        WriteText(pageNewFileName, pageText);
                        this.quizParams.QuizNamesList.Add(pageNewFileName);
                    }
                }
                // Reached only when every applicable template was written without an exception.
                return true;
            }
            catch (Exception ex)
            {
                LOGS.WriteError(ex);
            }
            return false;
        }

        public bool CopyScripts(string exePath, QmakeOptions options)
        {
            try
            {
                // The three scoring functions depend only on the valuation options. They are built
                // once and the same text is inserted into every script template that uses their
                // placeholders.
                JavascriptFunction getTypeOfSubstitution = GetJSTypeOfSubstitution(options);
                JavascriptFunction getRemFromMark = GetJSGetRemFromMark(options);
                JavascriptFunction getLinkFromMark = GetJSGetLinkFromMark(options);
                string scriptPath = Path.Combine(exePath, "pages");

                foreach (var templateFile in templatesScriptFileName)
                {
                    string scriptFileName = Path.Combine(scriptPath, templateFile);
                    string scriptText = ReadText(scriptFileName);

                    var Parameters = new Dictionary<string, string>
                        {
                            { "TEXT_QF_VERSION", Constants.QUIZFABER_SHORT_VERSION },
                            { "TEXT_QF_EMAIL", Constants.QUIZFABER_EMAIL },
                            { "TEXT_QF_SCRIPT_LICENCE", Constants.QUIZFABER_SCRIPT_LICENCE },
                            { "JAVASCRIPT_GETTYPEOFSUBSTITUTION", getTypeOfSubstitution.GetFunction()},
                            { "JAVASCRIPT_GETREMFROMMARK", getRemFromMark.GetFunction()},
                            { "JAVASCRIPT_GETLINKFROMMARK", getLinkFromMark.GetFunction()},

                        };
                    // As in CopyPages, a language key that duplicates one of the fixed keys makes
                    // ToDictionary throw, and the method then returns false.
                    Parameters = Parameters.Concat(quizParams.GetDefLanguage().Table).ToDictionary(x => x.Key, x => x.Value);
                    scriptText = Utility.MultipleReplace(scriptText, Parameters);
                    string scriptNewFileName = Path.Combine(Path.Combine(quizDir, "scripts"), templateFile.Replace("_template", ""));
                    WriteText(scriptNewFileName, scriptText);
                    this.quizParams.QuizNamesList.Add(scriptNewFileName);

                }
                return true;
            }
            catch (Exception ex)
            {
                LOGS.WriteError(ex);
            }
            return false;
        }


        /// <summary>
        /// Writes a single quizDir/pages/page.html that shows every question at once, with no
        /// slides. It collects each question's HTML, then adds script and style tags for custom
        /// question types, then fills the page_no_slide_template.html placeholders.
        /// </summary>
        public bool CopyUniquePage(string exePath, QmakeQuiz quiz)
        {
            string pagePath = Path.Combine(exePath, "pages");
            string destinationPagePath = Path.Combine(quizDir, "pages");
            try
            {
                string pageUniqueFileName = Path.Combine(pagePath, "page_no_slide_template.html");
                string pageUniqueText = ReadText(pageUniqueFileName);
                string pageFileName = "page.html";
                string scriptFileName = "page.js";
                string scriptFileList = "";
                string styleFileList = "";
                List<string> customName = new List<string>();
                string pagePrimary = "";

                // A number starting at 1, passed to each question's HTML and compared with
                // questions.Count to spot the last one.
                int questNum = 1;
                foreach (var question in questions)
                {

                    pagePrimary += question.GetHtmlDivNoSlide(quizParams.GetLocalizedString("LABEL_QUESTION"), questNum, quiz.CustomQst) + Environment.NewLine;
                    // The separator is placed between questions but not after the last. With three
                    // questions and HasSeparator set, two horizontal bars are emitted.
                    if (questNum != questions.Count && quizParams.HasSeparator)
                    {
                        pagePrimary = pagePrimary + "<hr class='horizontal-bar'>";
                    }

                    // A custom question type contributes its script and style files only the first
                    // time its name is seen. customName records the names already handled, so ten
                    // questions of one custom type still produce one set of tags.
                    if (question.Quest.Type == QuizFaber.Model.Questions.QuestionType.QMAKE_CUSTOMQST)
                    {
                        string myCustomName = ((QuizFaber.Model.Questions.CustomAnswer)question.Quest.Answer).Name;
                        if (!customName.Contains(myCustomName))
                        {
                            var scriptList = quiz.CustomQst.GetScripts(myCustomName);
                            foreach (var scriptFile in scriptList)
                            {
                                // Paths start with ../ because page.html lives in the pages
                                // subfolder, while scripts and styles are siblings of it under
                                // quizDir.
                                scriptFileList = scriptFileList + string.Format("<script src='../scripts/{0}'></script>", scriptFile) + Environment.NewLine;
                            }
                            var styleList = quiz.CustomQst.GetStyles(myCustomName);
                            foreach (var styleFile in styleList)
                            {
                                styleFileList = styleFileList + string.Format("<link rel='stylesheet' href='../styles/{0}'>", styleFile) + Environment.NewLine;
                            }
                            customName.Add(myCustomName);
                        }
                    }
                    questNum++;
                }
                var Parameters = new Dictionary<string, string>
                    {
                    { "PANEL-PRIMARY", pagePrimary},
                    { "SCRIPT_NAME", scriptFileName},
                    { "CUSTOM_SCRIPTS_FILES", scriptFileList},
                    { "CUSTOM_STYLES_FILES", styleFileList},
                    { "TEXT_QUIZ_TITLE", quizParams.QuizFileName},
                    { "TEXT_QUIZ_DESCRIPTION", quiz.Title},
                    { "TEXT_INTRO", this.IntroHtml},
                    { "TEXT_EPILOGUE", this.EpiHtml},
                    { "TEXT_QF_VERSION", Constants.QUIZFABER_SHORT_VERSION },
                    {"TEXT_VERIFY_BUTTON", quiz.Options.Questions.VerifyButtonText },
                    {"TEXT_VERIFY_BUTTON_DESCRIPTION", quiz.Options.Questions.VerifyLabel},
                    { "HTML_LANG", quizParams.GetDefLanguage().Code },
                    { "HTML_CHARSET", GetCurrentCharset(quizParams.GetDefLanguage()) },
                };
                Parameters = Parameters.Concat(quizParams.GetDefLanguage().Table).ToDictionary(x => x.Key, x => x.Value);
                // The sound entries are merged after the language table. A key found in both, or
                // already among the fixed values, makes ToDictionary throw and the method return
                // false.
                Parameters = Parameters.Concat(GetSoundsDictionary()).ToDictionary(x => x.Key, x => x.Value);
                pageUniqueText = Utility.MultipleReplace(pageUniqueText, Parameters);
                string destinationFileName = Path.Combine(destinationPagePath, pageFileName);
                WriteText(destinationFileName, pageUniqueText);
                this.quizParams.QuizNamesList.Add(destinationFileName);
                return true;
            }
            catch (Exception ex)
            {
                LOGS.WriteError(ex);
            }
            return false;
        }

        
		/// <summary>
		/// Builds quizDir/scripts/page.js from page_template.js. For each question it appends the
		/// answer's definition block, on-load block, init-question code and other functions, in
		/// question order, to four separate strings. Each string then fills its own placeholder.
		/// </summary>
		public bool CopyUniquePageScript(string exePath, QmakeQuiz quiz)
		{
			string pagePath = Path.Combine(exePath, "pages");
			string scriptsDirectoryName = Path.Combine(quizDir, "scripts");
			try
			{
				string pageFileName = Path.Combine(pagePath, "page_template.js");
				string pageText = ReadText(pageFileName);
				// The question index and the time are fixed at 0 for the single page, which holds
				// all questions at once.
				int myQuestIndex = 0;
				string scriptFileName = "page.js";
				string generatedCodeDefinitionBlocks = "";
				string generatedCodeOnLoadBlocks = "";
				string generatedCodeInitQuestion = "";
				string generatedCodeGlobalFunctions = "";
				foreach (var question in questions)
				{
					generatedCodeDefinitionBlocks += question.Answer.GetJsBlockDefinition();
					generatedCodeOnLoadBlocks += question.Answer.GetJsOnLoadBlock();
					generatedCodeInitQuestion += question.Answer.GetJsInitQuestion();
					generatedCodeGlobalFunctions += question.Answer.GetJsOtherFunctions();
				}
				// The array of init function names is added after every question's definitions,
				// inside the same definitions placeholder.
				generatedCodeDefinitionBlocks += GetAllInitQuestionFnArray().GetCodeBlock(); 
				var Parameters = new Dictionary<string, string>
					{
						{ "TEXT_QF_VERSION", Constants.QUIZFABER_SHORT_VERSION },
						{ "TEXT_QF_EMAIL", Constants.QUIZFABER_EMAIL },
						{ "TEXT_QF_SCRIPT_LICENCE", Constants.QUIZFABER_SCRIPT_LICENCE },
						{ "QUIZ_QUESTION_INDEX", myQuestIndex.ToString() },
						{ "QUIZ_QUESTION_TIME", "0"},
						{ "QUIZ_CODE_GENERATED_DEFINITIONS", generatedCodeDefinitionBlocks},
						{ "QUIZ_CODE_GENERATED_ON_LOAD", generatedCodeOnLoadBlocks},
						{ "QUIZ_CODE_GENERATED_INITQUESTION", generatedCodeInitQuestion},
						{ "QUIZ_CODE_GENERATED_FUNCTIONS", generatedCodeGlobalFunctions},

					};
				Parameters = Parameters.Concat(quizParams.GetDefLanguage().Table).ToDictionary(x => x.Key, x => x.Value);
				pageText = Utility.MultipleReplace(pageText, Parameters);
				string destinationFileName = Path.Combine(scriptsDirectoryName, scriptFileName);
				WriteText(destinationFileName, pageText);
				this.quizParams.QuizNamesList.Add(destinationFileName);
				return true;
			}
			catch (Exception ex)
			{
				LOGS.WriteError(ex);
			}
			return false;
		}


        /// <summary>
        /// Emits a JavaScript array named allInitQuestionFunctions with one name per question in
        /// list order. Each name is "InitQuestion" plus QuestionIndex + 1, e.g. index 0 gives
        /// InitQuestion1. An empty question list gives an empty array.
        /// </summary>
        private JavascriptCodeBlock GetAllInitQuestionFnArray()
        {
            JavascriptCodeBlock ret = new JavascriptCodeBlock();

            List<string> allInitQuestionFunctions = new List<string>();
            foreach (var question in questions)
            {
                allInitQuestionFunctions.Add("InitQuestion" + (question.QuestionIndex + 1).ToString());
            }
            ret.AddBodyArray("allInitQuestionFunctions", allInitQuestionFunctions.ToArray());
            return ret;
        }

        /// <summary>
        /// Generates GetTypeOfSubstitution(aMark) as one if / else-if chain over the valuation
        /// items, in their stored order. Each range includes FromMark and excludes ToMark, except
        /// the last item, which also includes ToMark. For items 0–50 and 50–100, a mark of 50 falls
        /// in the second, and so does a mark of 100. With one item, the first branch gets "&lt;=".
        /// A mark matching no range returns 0.
        /// </summary>
        private JavascriptFunction GetJSTypeOfSubstitution(QmakeOptions options)
        {
            JavascriptFunction getTypeOfSubstitution = new JavascriptFunction("GetTypeOfSubstitution", "aMark");
            getTypeOfSubstitution.HeadRemark = "Code generated function";
            int items = options.Valuation.Items.Count;

            // With no valuation items, the function always returns the QMAKE_NO_VALUATION
            // constant.
            if (items == 0)
                getTypeOfSubstitution.AddBodyLine("return QMAKE_NO_VALUATION");
            else
            {
                int n = 1;
                foreach (QmakeMarkRemark item in options.Valuation.Items)
                {
                    // The enum member's name is emitted unquoted, so the generated script treats
                    // it as a JavaScript identifier.
                    string type = Enum.GetName(typeof(QmakeValuationType), item.TypeOfSubstitution);
                    if (n == 1)
                        getTypeOfSubstitution.AddBodyLine($"if ((aMark>={item.FromMark})&&(aMark<{(n == items ? "=" : "")}{item.ToMark})) return {type}");
                    else if (n == items)
                        getTypeOfSubstitution.AddBodyLine($"else if ((aMark>={item.FromMark})&&(aMark<={item.ToMark})) return {type}");
                    else
                        getTypeOfSubstitution.AddBodyLine($"else if ((aMark>={item.FromMark})&&(aMark<{item.ToMark})) return {type}");
                    n++;
                }
                getTypeOfSubstitution.AddBodyLine("else return 0");
            }
            return getTypeOfSubstitution;
        }

        /// <summary>
        /// Generates GetRemFromMark(aMark) as independent if lines, so the first matching range in
        /// item order wins. Only items of the near-to-mark, replace-mark or replace-results types
        /// with a non-empty Rem produce a line. The closed upper bound depends on the item's
        /// position among all items, not just the qualifying ones. A mark with no match returns an
        /// empty string.
        /// </summary>
        private JavascriptFunction GetJSGetRemFromMark(QmakeOptions options)
        {
            JavascriptFunction getRemFromMark = new JavascriptFunction("GetRemFromMark", "aMark");
            getRemFromMark.HeadRemark = "Code generated function";
            int items = options.Valuation.Items.Count;
            int n = 1;
            foreach (QmakeMarkRemark item in options.Valuation.Items)
            {
                if (item.TypeOfSubstitution == QmakeValuationType.QMAKE_VALUATION_NEAR_TO_MARK ||
                    item.TypeOfSubstitution == QmakeValuationType.QMAKE_VALUATION_REPLACE_MARK || item.TypeOfSubstitution == QmakeValuationType.QMAKE_VALUATION_REPLACE_RESULTS)
                {
                    if (!String.IsNullOrEmpty(item.Rem))
                    {
                        // The remark is converted by JavascriptCodeBlock.GetJSStringConstant
                        // before it is placed inside the double quotes of the generated return.
                        string jsrem = JavascriptCodeBlock.GetJSStringConstant(item.Rem);
                        if (n == items)
                            getRemFromMark.AddBodyLine($"if ((aMark>={item.FromMark})&&(aMark<={item.ToMark})) return \"{jsrem}\"");
                        else
                            getRemFromMark.AddBodyLine($"if ((aMark>={item.FromMark})&&(aMark<{item.ToMark})) return \"{jsrem}\"");
                    }
                }
                // Counts every item, including skipped ones, so that n == items marks only the
                // very last valuation item.
                n++;
            }
            getRemFromMark.AddBodyLine("return \"\"");
            return getRemFromMark;
        }


        /// <summary>
        /// Same pattern as GetRemFromMark, but only for QMAKE_CREATE_A_LINK items with a non-empty
        /// Link. The item's link is returned for a matching mark, and an empty string otherwise.
        /// </summary>
        private JavascriptFunction GetJSGetLinkFromMark(QmakeOptions options)
        {
            JavascriptFunction getLinkFromMark = new JavascriptFunction("GetLinkFromMark", "aMark");
            getLinkFromMark.HeadRemark = "Code generated function";
            int items = options.Valuation.Items.Count;
            int n = 1;
            foreach (QmakeMarkRemark item in options.Valuation.Items)
            {
                if (item.TypeOfSubstitution == QmakeValuationType.QMAKE_CREATE_A_LINK && !String.IsNullOrEmpty(item.Link))
                {
                    string jslink = JavascriptCodeBlock.GetJSStringConstant(item.Link);
                    if (n == items)
                        getLinkFromMark.AddBodyLine($"if ((aMark>={item.FromMark})&&(aMark<={item.ToMark})) return \"{jslink}\"");
                    else
                        getLinkFromMark.AddBodyLine($"if ((aMark>={item.FromMark})&&(aMark<{item.ToMark})) return \"{jslink}\"");
                }
                n++;
            }
            getLinkFromMark.AddBodyLine("return \"\"");
            return getLinkFromMark;
        }

        /// <summary>
        /// Produces a hidden input holding the count of included customer fields, followed by one
        /// form group per included field. Names are numbered among included fields only. For fields
        /// A (included), B (excluded) and C (included), the count is 2, A becomes otherField1 and C
        /// becomes otherField2.
        /// </summary>
        private string GetOtherRegistrationFields(QmakeOptions options)
        {
            string html = "";
            HtmlTag countFields = new HtmlTag("input")
            {
                Attributes = new List<HtmlTagAttribute>
                            {
                                 new HtmlTagAttribute { Name = "type", Value = "hidden" },
                                 new HtmlTagAttribute { Name = "id", Value = "numOtherRegistrationFields" },
                                 new HtmlTagAttribute { Name = "name", Value = "numOtherRegistrationFields" },
                                 new HtmlTagAttribute { Name = "value", Value = options.Customer.InFields.Where(x => x.Included == true).ToList().Count.ToString() }
                            }
            };
            html += countFields.GetHtmlTag() + Environment.NewLine;

            int i = 1;
            foreach (var item in options.Customer.InFields)
            {
                if (item.Included)
                {
                    string fieldName = "otherField" + i.ToString();
                    html += GetRegistrationField(fieldName, item.Field, item.Required, item.Identity) + Environment.NewLine;
                    i++;
                }
            }
            return html;
        }

        /// <summary>
        /// Returns a form-group div holding a label and a text input wrapped in a col-sm-4 div. Two
        /// hidden inputs follow it, carrying the mandatory and identity flags as "true" or "false".
        /// Their ids and names are "isMandatory" or "isIdentity" joined to the field name after
        /// Utility.FirstCharToUpper.
        /// </summary>
        private string GetRegistrationField(string fieldName, string label, bool isMandatory, bool isIdentity)
        {
            HtmlTag divFormGroup = new HtmlTag("div")
            {
                Attributes = new List<HtmlTagAttribute>
                            {
                                 new HtmlTagAttribute { Name = "class", Value = "form-group" + (isMandatory ? " required" : "") },
                            }
            };
            HtmlTag labelField = new HtmlTag("label", label)
            {
                Attributes = new List<HtmlTagAttribute>
                            {
                                 new HtmlTagAttribute { Name = "class", Value = "control-label col-sm-4" },
                                 new HtmlTagAttribute { Name = "for", Value = fieldName },
                            }
            };

            HtmlTag inputField = new HtmlTag("input")
            {
                Attributes = new List<HtmlTagAttribute>
                            {
                                 new HtmlTagAttribute { Name = "type", Value = "text" },
                                 new HtmlTagAttribute { Name = "class", Value = "form-control" },
                                 new HtmlTagAttribute { Name = "id", Value = fieldName },
                                 new HtmlTagAttribute { Name = "placeholder", Value = label },
                                 new HtmlTagAttribute { Name = "name", Value = fieldName },
                                 new HtmlTagAttribute { Name = "value", Value = ""}
                            }
            };
            HtmlTag divField = new HtmlTag("div")
            {
                Attributes = new List<HtmlTagAttribute>
                            {
                                 new HtmlTagAttribute { Name = "class", Value = "col-sm-4" },
                                 }
            };

            HtmlTag requiredField = new HtmlTag("input")
            {
                Attributes = new List<HtmlTagAttribute>
                            {
                                 new HtmlTagAttribute { Name = "type", Value = "hidden" },
                                 new HtmlTagAttribute { Name = "id", Value = "isMandatory" + Utility.FirstCharToUpper(fieldName) },
                                 new HtmlTagAttribute { Name = "name", Value = "isMandatory" + Utility.FirstCharToUpper(fieldName) },
                                 new HtmlTagAttribute { Name = "value", Value = isMandatory.ToString().ToLower()},
                            }
            };

            HtmlTag identityField = new HtmlTag("input")
            {
                Attributes = new List<HtmlTagAttribute>
                            {
                                 new HtmlTagAttribute { Name = "type", Value = "hidden" },
                                 new HtmlTagAttribute { Name = "id", Value = "isIdentity" + Utility.FirstCharToUpper(fieldName) },
                                 new HtmlTagAttribute { Name = "name", Value = "isIdentity" + Utility.FirstCharToUpper(fieldName) },
                                 new HtmlTagAttribute { Name = "value", Value = isIdentity.ToString().ToLower()},
                            }
            };
            // Built from the inside out. The input goes into the column div, and the label and
            // column div go into the form group, so each inner tag is rendered before its
            // container.
            divField.InnerHtml = inputField.GetHtmlTag();
            divFormGroup.InnerHtml = labelField.GetHtmlTag() + divField.GetHtmlTag();
            return divFormGroup.GetHtmlTag() + requiredField.GetHtmlTag() + identityField.GetHtmlTag();
        }
    }
}
