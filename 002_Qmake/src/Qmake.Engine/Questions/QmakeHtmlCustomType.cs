/*
 * Renders a quiz question whose markup and script come from a user-defined custom question type.
 * AddAnswer stores a script-safe form of the type name and the type's HTML with its %PARAM%
 * placeholders filled in. GetHtmlDiv wraps that HTML in a form and adds three hidden inputs with
 * ids of the form custom_{name}_{index}. AddJsInitQuestion emits an InitQuestionN function that
 * reads those inputs back into a Question holding one Answer, and AddJsBlockDefinitions emits the
 * type's own script with the same substitutions. AddAnswer must run first, because the other three
 * read customName, and GetHtmlDiv's index must equal the questionIndex given to AddJsInitQuestion
 * so that the selectors find the inputs.
 */
using Qmake.Model;
using QuizFaber.Model.Questions;
using QuizFaber.Model.Quiz;
using QuizFaber.Model;
using QuizFaber.Common.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Qmake.Engine.Questions
{
    public class QmakeHtmlCustomType : QmakeHtmlAnswerBase
    {
        #region Private
        /// <summary>
        /// The custom type's HTML after parameter substitution; GetHtmlDiv renders it, so it stays
        /// empty until AddAnswer has run.
        /// </summary>
        private string htmlCustom;
        /// <summary>
        /// Script-safe form of the type name, used in hidden input ids, in the selectors of
        /// InitQuestionN and in %NAME%.
        /// </summary>
        private string customName;
        #endregion
        #region Constructors and Destructors
        public QmakeHtmlCustomType(QmakeQuizParams quizParams, QmakeOptions quizOptions)
            : base(quizParams, quizOptions)
        {
            htmlCustom = "";
            customName = "";
        }
        #endregion
        #region Public Methods
        public void AddAnswer(CustomAnswer customAns, CustomQuestionType customQuestType, int questIndex, bool questSlide)
        {
            this.questSlide = questSlide;
            customName = GetJSVariableName(customQuestType.Name);
            htmlCustom = customQuestType.HtmlCode;
            // HTML mode (true) inserts unencrypted STRING values as raw text, and quotes them only
            // where they fall inside a javascript: attribute.
            htmlCustom = ReplaceParameters(htmlCustom, customAns, customQuestType, questIndex, true);
        }
        public void AddJsInitQuestion(Question quest, CustomAnswer customAns, CustomQuestionType customQuestType, string plainTextAlt, int questNum, int questionIndex)
        {
            jsInitQuestion = new JavascriptFunction("InitQuestion" + questNum.ToString(), "");
            jsInitQuestion.HeadRemark = "Code generated function";
            // Enum.GetName writes the member name as a bare identifier, so the generated script
            // needs a constant with that name in scope.
            jsInitQuestion.AddBodyLine("const type = {0}", Enum.GetName(typeof(QuestionType), quest.Type));
            jsInitQuestion.AddBodyLine("const questionIndex = {0}", questionIndex.ToString());
            jsInitQuestion.AddBodyLine("var weight = {0}", GetDecodeWeightJsCall(quest.Weight, questNum));
            jsInitQuestion.AddBodyLine("var numOfAnswers = 1");
            jsInitQuestion.AddBodyLine("var question = new Question(type, weight, numOfAnswers)");
            jsInitQuestion.AddBodyLine("question.answers.length = 0");
            jsInitQuestion.AddBodyLine("question.shortTextQuestion = \"{0}\"", plainTextAlt);
            // These three selectors must match the ids built by GetHtmlDiv for the same index and
            // name, otherwise val() finds nothing and returns undefined.
            jsInitQuestion.AddBodyLine("var remarkText = $('#custom_{0}_{1}_rem').val()", customName, questionIndex.ToString());
            jsInitQuestion.AddBodyLine("var answerText = $('#custom_{0}_{1}_ans').val()", customName, questionIndex.ToString());
            // The points input starts at "0" in GetHtmlDiv; parseInt gives NaN if its value is not
            // numeric.
            jsInitQuestion.AddBodyLine("var points = parseInt($('#custom_{0}_{1}').val())", customName, questionIndex.ToString());
            // Right/wrong types pass 1 and 0 as the third and fourth Answer arguments; other types
            // pass MaxScore and MinScore, e.g. 10 and 2 emit new Answer('', '', 10, 2, '').
            if(customQuestType.ValuateRightWrong == true)
                jsInitQuestion.AddBodyLine("var answer = new Answer('', '', 1, 0, '')");
            else
                jsInitQuestion.AddBodyLine("var answer = new Answer('', '', {0}, {1}, '')", customQuestType.MaxScore.ToString(), customQuestType.MinScore.ToString());
            jsInitQuestion.AddBodyLine("answer.shortTextAnswer = answerText");
            jsInitQuestion.AddBodyLine("answer.shortTextRemark = remarkText");
            // The score read from the hidden input replaces whatever the constructor set.
            jsInitQuestion.AddBodyLine("answer.score = points");
            jsInitQuestion.AddBodyLine("question.answers.push(answer)");
            jsInitQuestion.AddBodyLine("return question");
        }
        public void AddJsBlockDefinitions(CustomAnswer customAns, int questNum, int questionIndex, CustomQuestionType customQuestType)
        {
            jsBlockDefinitions = new JavascriptCodeBlock();
            var jsBodyText = customQuestType.JScriptCode;
            // Script mode (false) turns unencrypted STRING values into single-quoted JavaScript
            // literals.
            jsBodyText = ReplaceParameters(jsBodyText, customAns, customQuestType, questionIndex, false);
            // For questNum 3 this gives onOkButtonClick(InitQuestion3);, which matches the
            // function name emitted by AddJsInitQuestion.
            var callEval = String.Format("onOkButtonClick(InitQuestion{0});", questNum);
            jsBodyText = jsBodyText.Replace("%CALL_EVALUATION%", callEval);
            jsBlockDefinitions.AddBodyRaw(jsBodyText);
        }

        public override string GetHtmlDiv(int questIndex)
        {
            var ansDiv = new HtmlTag("form");
            var htmlParams = new HtmlTag("div")
            {
                Attributes = new List<HtmlTagAttribute>()
                {
                    new HtmlTagAttribute() {Name = "id", Value = ("custom" + questIndex.ToString())},
                    new HtmlTagAttribute() {Name = "class", Value = ("div_custom_class")}
                }
            };
            htmlParams.InnerHtml = htmlCustom;
            var hl1 = new HtmlTag("input")
            {
                Attributes = new List<HtmlTagAttribute>()
                {
                    new HtmlTagAttribute() {Name = "type", Value = ("hidden")},
                    new HtmlTagAttribute() {Name = "id", Value = String.Format("custom_{0}_{1}", customName, questIndex)},
                    new HtmlTagAttribute() {Name = "name", Value = String.Format("custom_{0}_{1}", customName, questIndex)},
                    new HtmlTagAttribute() {Name = "value", Value = ("0")}
                }
            };
            var hl2 = new HtmlTag("input")
            {
                Attributes = new List<HtmlTagAttribute>()
                {
                    new HtmlTagAttribute() {Name = "type", Value = ("hidden")},
                    new HtmlTagAttribute() {Name = "id", Value = String.Format("custom_{0}_{1}_ans", customName, questIndex)},
                    new HtmlTagAttribute() {Name = "name", Value = String.Format("custom_{0}_{1}_ans", customName, questIndex)},
                    new HtmlTagAttribute() {Name = "value", Value = ("")}
                }
            };
            var hl3 = new HtmlTag("input")
            {
                Attributes = new List<HtmlTagAttribute>()
                {
                    new HtmlTagAttribute() {Name = "type", Value = ("hidden")},
                    new HtmlTagAttribute() {Name = "id", Value = String.Format("custom_{0}_{1}_rem", customName, questIndex)},
                    new HtmlTagAttribute() {Name = "name", Value = String.Format("custom_{0}_{1}_rem", customName, questIndex)},
                    new HtmlTagAttribute() {Name = "value", Value = ("")}
                }
            };
            // The hidden inputs come after the custom HTML inside the div custom{index}, and the
            // form wraps only that div.
            htmlParams.InnerHtml = htmlParams.InnerHtml + hl1.GetHtmlTag() + hl2.GetHtmlTag() + hl3.GetHtmlTag();
            ansDiv.InnerHtml = htmlParams.GetHtmlTag();
            return ansDiv.GetHtmlTag();
        }
        #endregion
        #region Private Methods
        /// <summary>
        /// Each answer parameter whose name matches a type parameter has its %Name% token replaced.
        /// A parameter with no matching definition leaves its token in place. Encrypted INTEGER
        /// values become a decode-number call. Encrypted REAL values get "0000" prepended, are
        /// encrypted, and are wrapped in parseFloat(unescape(DecodeString(...))). Other encrypted
        /// values are wrapped without parseFloat. The built-in tokens are replaced last.
        /// </summary>
        private string ReplaceParameters(string text, CustomAnswer customAns, CustomQuestionType customQuestType, int questIndex, bool replaceInHtml)
        {
            string valStr;
            var ret = text;
            foreach (var item in customAns.Params)
            {
                var srcVariable = String.Format("%{0}%", item.ParamName);
                var parameter = customQuestType.Parameters.FirstOrDefault(x => x.Name == item.ParamName);
                if (parameter != null)
                {
                    if (parameter.IsEncrypt)
                    {
                        if (parameter.Type == CustomParameterType.INTEGER)
                            valStr = GetDecodeNumberJsCall(Int32.Parse(item.ParamValue), questIndex);
                        else if (parameter.Type == CustomParameterType.REAL)
                        {
                            var strEncrypt = EncryptString("0000" + item.ParamValue, quizParams.AutoPassword);
                            valStr = String.Format("parseFloat(unescape(DecodeString('{0}')))", strEncrypt);
                        }
                        else
                        {
                            var strEncrypt = EncryptString(item.ParamValue, quizParams.AutoPassword);
                            valStr = String.Format("unescape(DecodeString('{0}'))", strEncrypt);
                        }
                    }
                    else
                    {
                        if (parameter.Type == CustomParameterType.STRING)
                        {
                            if (replaceInHtml == false)
                                valStr = String.Format("'{0}'", item.ParamValue.Replace("\\", "\\\\").Replace("'", "\\'"));
                            else
                            {
                                // ret is passed both as the text to scan and as the text to edit,
                                // so positions found in one are valid in the other.
                                ret = ReplaceParameterInHtml(ret, srcVariable, item.ParamValue, ret);
                                // Skips the general Replace below, because every occurrence has
                                // already been replaced.
                                continue;
                            }
                        }
                        else
                            valStr = item.ParamValue;
                    }
                    ret = ret.Replace(srcVariable, valStr);
                }
            }
            // Built-in tokens are replaced after the parameters, so a parameter value containing
            // %NUM% or %NAME% is expanded too.
            ret = ret.Replace("%NUM%", questIndex.ToString());
            ret = ret.Replace("%NAME%", customName);
            // The media path is relative to the parent folder, e.g. a mediaDir of media gives
            // ../media.
            var mediaPath = String.Format("../{0}", mediaDir);
            ret = ret.Replace("%MEDIA_DIR%", mediaPath);
            return ret;
        }
        /// <summary>
        /// Walks the javascript: occurrences from last to first. For each one it finds the next
        /// placeholder at or after it. If that placeholder comes before the following "&gt;", it is
        /// replaced with an escaped, single-quoted literal; otherwise the raw value is used.
        /// Editing only at or after each start keeps the earlier start positions valid. Any
        /// occurrence still left afterwards gets the raw value.
        /// </summary>
        private string ReplaceParameterInHtml(string text, string paramToFind, string originParamValue, string textReplaced)
        {
            //ricerca se paramToFind appare in un contesto di javascript:
            var javascriptIdxs = text.AllIndexesOf("javascript:");
            // Without any javascript: context, every occurrence takes the raw value.
            if (javascriptIdxs.Count == 0)
                return textReplaced.Replace(paramToFind, originParamValue);
            foreach (var idxJS in Enumerable.Reverse(javascriptIdxs))
            {
                var idx = textReplaced.IndexOf(paramToFind, idxJS);
                if (idx < 0)
                    continue;
                // If no ">" follows, tagEndIdx is -1, so the comparison below fails and the raw
                // value is used.
                var tagEndIdx = textReplaced.IndexOf(">", idxJS);
                string paramWithQuotes;
                //sicuramente all'interno di un tag con javascript:
                if (idx < tagEndIdx)
                    paramWithQuotes = "'" + originParamValue.Replace("\\", "\\\\").Replace("'", "\\'") + "'";
                else
                    paramWithQuotes = originParamValue;
                textReplaced = textReplaced.ReplaceFirstAt(paramToFind, paramWithQuotes, idx);
            }
            return textReplaced.Replace(paramToFind, originParamValue);
        }
        #endregion
    }
}
