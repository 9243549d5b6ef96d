/*
 * Builds the true/false answer of a question, one sentence per row. AddAnswer turns each sentence
 * into HTML, keeps it in order and copies the answer's media files. AddJsInitQuestion writes the
 * InitQuestionN function, which reads each row's choice and decodes each row's encrypted correct
 * value. GetHtmlDiv lays the stored sentences out as a table with a true/false radio pair per row,
 * so AddAnswer must run first or the table is empty. All three walk the items in the same order,
 * so row k in the page and sentence k in the javascript are the same item.
 */
using System;
using System.Collections.Generic;
using Qmake.Model;
using QuizFaber.Common.Utils;
using QuizFaber.Model.Questions;
using QuizFaber.Model.Quiz;

namespace Qmake.Engine.Questions
{
    /// <summary>
    /// Gestisce la produzione dell'HTML e del javascript per domande vero/falso:
    /// una riga per frase, con la scelta tra vero e falso
    /// </summary>
    public class QmakeHtmlBooleanAns : QmakeHtmlAnswerBase
    {
        /// <summary>
        /// Filled only by AddAnswer, which appends, so a second call adds duplicate rows to
        /// GetHtmlDiv.
        /// </summary>
        private List<string> sentencesHtml;

        public QmakeHtmlBooleanAns(QmakeQuizParams quizParams, QmakeOptions quizOptions)
            : base(quizParams, quizOptions)
        {
            sentencesHtml = new List<string>();
        }

        public void AddAnswer(BooleanAnswer boolAns, int questNum, bool questSlide)
        {
            // s numbers the sentences from 1; GetHTML uses it only in its log message when an RTF
            // conversion fails.
            int s = 1;
            this.questSlide = questSlide;
            foreach (BooleanItem item in boolAns.Items())
            {
                // Order matters: convert to HTML inside a "class_ans_format" div, then keep the
                // page side of any {{html|text}} section, then expand the [[NAME]] media tags.
                string html = GetHTML(item.Sentence, item.TextFormat, "class_ans_format", questNum, s, 0, quizDir, mediaDir);
                html = ChooseFromAlternativeSections(html, false);
                html = GetHTMLWithMediaTag(boolAns.MediaObjects, html, mediaDir);
                sentencesHtml.Add(html);
                s++;
            }
            // Media are copied once for the whole answer, after all sentences, into the media
            // subfolder of the quiz folder.
            CopyMultimedia(boolAns.MediaObjects, System.IO.Path.Combine(quizDir, mediaDir));
        }

        public void AddJsInitQuestion(Question quest, BooleanAnswer boolAns, string plainTextAlt, int questNum, int questionIndex)
        {
            jsInitQuestion = new JavascriptFunction("InitQuestion" + questNum.ToString(), "");
            jsInitQuestion.HeadRemark = "Code generated function";
            jsInitQuestion.AddBodyLine("const type = {0}", Enum.GetName(typeof(QuestionType), quest.Type));
            jsInitQuestion.AddBodyLine("const questionIndex = {0}", questionIndex.ToString());
            // The weight is sent encrypted, and DecodeNumber only accepts it between 0 and
            // Question.MAX_QUESTION_WEIGHT.
            jsInitQuestion.AddBodyLine("var weight = {0}", GetDecodeWeightJsCall(quest.Weight, questNum));
            jsInitQuestion.AddBodyLine("var numOfAnswers = {0}", boolAns.Items().Count.ToString());
            jsInitQuestion.AddBodyLine("var question = new Question(type, weight, numOfAnswers)");
            jsInitQuestion.AddBodyLine("question.answers.length = 0");
            jsInitQuestion.AddBodyLine("question.shortTextQuestion = \"{0}\"", plainTextAlt);
            // noChoice starts true and is cleared by any row whose choice is not -1, so the
            // question counts as unanswered only when every row is blank.
            jsInitQuestion.AddBodyLine("question.noChoice = true");
            int k = 1;
            foreach (BooleanItem item in boolAns.Items())
            {
                // valuation: 1 = frase vera, -1 = frase falsa
                jsInitQuestion.AddBodyLine("var choice{0} = GetBooleanAnswerChoice(questionIndex, {1})", k.ToString(), (k - 1).ToString());
                jsInitQuestion.AddBodyLine("if (choice{0} !== -1) question.noChoice = false", k.ToString());
                // The control number is questNum*100 + k: for question 3, a true second sentence
                // is encrypted as a random character plus "303" with control 302. The range -1..1
                // lets DecodeNumber flag a wrong key.
                jsInitQuestion.AddBodyLine("var valuation{0} = {1}", k.ToString(), GetDecodeNumberJsCall(item.IsTrue ? 1 : -1, questNum, k, -1, 1));
                // -2 is what DecodeNumber returns when the decoded value falls outside the range.
                jsInitQuestion.AddBodyLine("if (valuation{0} === -2) PrintWrongKeyword(questionIndex)", k.ToString());
                jsInitQuestion.AddBodyLine("var answer{0} = new Answer(choice{0}, valuation{0}, 1, 0, '')", k.ToString());
                // The short text comes from the plain sentence with the media tags removed,
                // escaped for a javascript string literal.
                jsInitQuestion.AddBodyLine("answer{0}.shortTextAnswer = \"{1}\"", k.ToString(), Utility.GetJSStringValue(RemoveMultimediaTags(item.PlainSentence)));
                jsInitQuestion.AddBodyLine("question.answers.push(answer{0})", k.ToString());
                k++;
            }
            jsInitQuestion.AddBodyLine("return question");
        }

        public override string GetHtmlDiv(int questIndex)
        {
            string labelTrue = quizParams.GetLocalizedString("LABEL_TRUE");
            string labelFalse = quizParams.GetLocalizedString("LABEL_FALSE");
            string rows = "";
            int k = 0;
            foreach (string sentence in sentencesHtml)
            {
                // The row index k starts at 0, matching the (k-1) index the javascript passes to
                // GetBooleanAnswerChoice. For question index 2, row 0, the name is optbool2_0, so
                // the true and false radios of that row form one group.
                string radioName = "optbool" + questIndex.ToString() + "_" + k.ToString();
                HtmlTag tdSentence = new HtmlTag("td", sentence);
                // Value "1" marks true and "0" marks false; the labels come from the localized
                // LABEL_TRUE and LABEL_FALSE strings.
                HtmlTag tdTrue = new HtmlTag("td", GetRadio(radioName, "idBoolTrue" + questIndex.ToString() + "_" + k.ToString(), "1", labelTrue));
                HtmlTag tdFalse = new HtmlTag("td", GetRadio(radioName, "idBoolFalse" + questIndex.ToString() + "_" + k.ToString(), "0", labelFalse));
                HtmlTag tr = new HtmlTag("tr", tdSentence.GetHtmlTag() + tdTrue.GetHtmlTag() + tdFalse.GetHtmlTag());
                rows += tr.GetHtmlTag();
                k++;
            }
            HtmlTag table = new HtmlTag("table", rows)
            {
                Attributes = new List<HtmlTagAttribute>
                {
                    new HtmlTagAttribute { Name = "class", Value = "table table-condensed boolean_answer" }
                }
            };
            // The table sits in a form, so radio groups are scoped to this question's form.
            HtmlTag form = new HtmlTag("form", table.GetHtmlTag());
            return form.GetHtmlTag();
        }

        /// <summary>
        /// The radio is placed inside its label, so clicking the label text selects it.
        /// </summary>
        private string GetRadio(string name, string id, string value, string label)
        {
            HtmlTag radio = new HtmlTag("input")
            {
                Attributes = new List<HtmlTagAttribute>
                {
                    new HtmlTagAttribute { Name = "type", Value = "radio" },
                    new HtmlTagAttribute { Name = "id", Value = id },
                    new HtmlTagAttribute { Name = "name", Value = name },
                    new HtmlTagAttribute { Name = "value", Value = value }
                }
            };
            HtmlTag lbl = new HtmlTag("label", radio.GetHtmlTag() + " " + label)
            {
                Attributes = new List<HtmlTagAttribute>
                {
                    new HtmlTagAttribute { Name = "class", Value = "radio-inline" }
                }
            };
            return lbl.GetHtmlTag();
        }
    }
}
