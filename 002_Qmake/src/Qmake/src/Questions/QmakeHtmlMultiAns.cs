/*
 * Produces the HTML and the evaluation JavaScript for a question with one or several choice
 * answers. When random order is requested, the constructor fixes a permutation once. Both
 * AddAnswer and AddJsInitQuestion read choices through that permutation, so the rendered inputs
 * and the generated answers follow the same order. AddAnswer must run before GetHtmlDiv, because
 * GetHtmlDiv lays out the items list that AddAnswer fills. Answer numbers in the script follow
 * display position, which matches the radio values and checkbox indexes GetHtmlDiv writes.
 */
using Qmake.Model;
using QuizFaber.Common.Utils;
using QuizFaber.Model.Layouts;
using QuizFaber.Model.Questions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;

namespace Qmake.Engine.Questions
{
    /// <summary>
    /// Rendered strings for one choice: the answer HTML shown next to the input, the remark HTML
    /// shown as feedback, and the hint used as the tooltip title.
    /// </summary>
    public class HtmlChoiceAnswerItem
    {
        public string AnsHtml { get; set; }
        public string RemHtml { get; set; }
        public string HintHtml { get; set; }
    }

    /// <summary>
    /// Gestisce la produzione dell'HTML e del javascript per domande con risposta singola o multipla
    /// </summary>
    public class QmakeHtmlMultiAns : QmakeHtmlAnswerBase
    {
        /// <summary>
        /// Rendered choices in display order, which is the shuffled order when randSortAns is set.
        /// </summary>
        private List<HtmlChoiceAnswerItem> items;
        private bool isSingleAns;
        private bool randSortAns;
        /// <summary>
        /// Permutation from Reshuffle, made once so that HTML and script agree. Entry i gives the
        /// original item shown at position i. It is read for every i below Items().Count, so
        /// numOfAns must be at least that count.
        /// </summary>
        private int[] randIndexAns;

        public QmakeHtmlMultiAns(QuizFaber.Model.Quiz.QmakeQuizParams quizParams, QuizFaber.Model.Quiz.QmakeOptions quizOptions,
            bool randSortAns, int numOfAns) :
            base(quizParams, quizOptions)
        {
            items = new List<HtmlChoiceAnswerItem>();
            this.randSortAns = randSortAns;
            randIndexAns = null;
            if (randSortAns)
            {
                randIndexAns = Reshuffle(numOfAns);
            }
            isSingleAns = false;
        }

        /// <summary>
        /// Renders every choice into items and records whether the question is single-answer, which
        /// decides later between radio buttons and checkboxes.
        /// </summary>
        public void AddAnswer(ChoiceAnswer choiceAns, int questNum, bool questSlide)
        {
            int s = 1;
            this.questSlide = questSlide;
            isSingleAns = choiceAns.SingleAns;
            if (randSortAns)
            {
                int n;

                for (int i = 0; i < choiceAns.Items().Count; i++)
                {
                    // With a permutation of {2, 0, 1}, the first displayed item is original item
                    // 2, rendered with item number 3. The item number passed to GetHTML keeps the
                    // item's original 1-based position, not its display slot.
                    n = randIndexAns[i];
                    ChoiceAnswerItem choiceItem = (ChoiceAnswerItem)choiceAns.Items()[n];
                    HtmlChoiceAnswerItem htmlItem = GetHtmlAnswer(choiceAns, choiceItem, questNum, n + 1);
                    items.Add(htmlItem);
                }
            } else {
                foreach (ChoiceAnswerItem choiceItem in choiceAns.Items())
                {
                    HtmlChoiceAnswerItem htmlItem = GetHtmlAnswer(choiceAns, choiceItem, questNum, s);
                    s++;
                    items.Add(htmlItem);
                }
            }
        }

        /// <summary>
        /// Renders one choice. The answer text keeps its own format and full-width class, plus
        /// alternative-section selection and media tags. The remark is plain text with column 1.
        /// The hint is only converted to a JavaScript string value.
        /// </summary>
        private HtmlChoiceAnswerItem GetHtmlAnswer(ChoiceAnswer choiceAns, ChoiceAnswerItem choiceItem, int questNum, int index)
        {
            HtmlChoiceAnswerItem htmlAnswerItem = new HtmlChoiceAnswerItem();

            htmlAnswerItem.AnsHtml = GetHTML(choiceItem.Text, choiceItem.TextFormat, "class_ans_format text_full_width", questNum, index, 0, quizDir, mediaDir);

            htmlAnswerItem.AnsHtml = ChooseFromAlternativeSections(htmlAnswerItem.AnsHtml, false);
            htmlAnswerItem.AnsHtml = GetHTMLWithMediaTag(choiceAns.MediaObjects, htmlAnswerItem.AnsHtml, mediaDir);

            htmlAnswerItem.RemHtml = GetHTML(choiceItem.Remark, QmakeTextFormat.QMAKE_TXT_TEXT, null, questNum, index, 1, quizDir, mediaDir);

            htmlAnswerItem.HintHtml = Utility.GetJSStringValue(choiceItem.Hint);

            // Media are copied into quizDir/mediaDir once per choice, with the same MediaObjects
            // each time.
            CopyMultimedia(choiceAns.MediaObjects, Path.Combine(quizDir, mediaDir));

            return htmlAnswerItem;
        }

        /// <summary>
        /// Emits InitQuestion{questNum}, which reads the form and returns a Question with one
        /// Answer per choice. The s counter is the display position, so in the random branch answer
        /// 1 is the first choice shown, not original item 1.
        /// </summary>
        public void AddJsInitQuestion(Question quest, ChoiceAnswer choiceAns, string plainTextAlt, int questNum, int questionIndex)
        {
            jsInitQuestion = new JavascriptFunction("InitQuestion" + questNum.ToString(), "");
            jsInitQuestion.HeadRemark = "Code generated function";
            int s = 1;
            // Right/wrong questions keep their own question type name; every other choice type is
            // evaluated as QMAKE_MULTIANS_WITH_POINT.
            if (choiceAns.Type == ChoiceAnswerType.QMAKE_ANS_TYPE_RW)
            {
                jsInitQuestion.AddBodyLine("const type = {0}", new string[] {
                    Enum.GetName(typeof(QuestionType),quest.Type)
                });
            }
            else
            {
                jsInitQuestion.AddBodyLine("const type = QMAKE_MULTIANS_WITH_POINT", new string[]
                {
                });
            }
            jsInitQuestion.AddBodyLine("const questionIndex = {0}", new string[]
            {
                questionIndex.ToString()
            });
            jsInitQuestion.AddBodyLine("var weight = {0}", new string[] {
                GetDecodeWeightJsCall(quest.Weight, questNum)
            });
            jsInitQuestion.AddBodyLine("var numOfAnswers = {0}", new string[] {
                choiceAns.Items().Count.ToString()
            });
            jsInitQuestion.AddBodyLine("var question = new Question(type, weight, numOfAnswers)", new string[]
            {
            });
            jsInitQuestion.AddBodyLine("question.answers.length = 0", new string[]
            {
            });
            jsInitQuestion.AddBodyLine("question.isSingleAns = {0}", new string[] {
                choiceAns.SingleAns.ToString().ToLower()
            });
            jsInitQuestion.AddBodyLine("question.shortTextQuestion = \"{0}\"", new string[] { plainTextAlt });
            jsInitQuestion.AddBodyLine("question.timeToAnswer = {0}", new string[] {
                quest.TimeToAnswer.ToString()
            });
            // For single answers, a choice value of 0 from GetSingleAnswerChoice marks no choice.
            // For multiple answers, the question starts as unanswered, and each ticked checkbox
            // clears the flag in AddJsInitQuestionAnswer.
            if (choiceAns.SingleAns)
            {
                jsInitQuestion.AddBodyLine("var choice = GetSingleAnswerChoice(questionIndex)", new string[]
                {
                });
                jsInitQuestion.AddBodyLine("if (choice === 0) question.noChoice = true", new string[]
                {
                });
            }
            else
            {
                jsInitQuestion.AddBodyLine("question.noChoice = true", new string[]
                {
                });
            }

            if (randSortAns)
            {
                int n;

                for (int i = 0; i < choiceAns.Items().Count; i++)
                {
                    n = randIndexAns[i];
                    ChoiceAnswerItem choiceItem = (ChoiceAnswerItem)choiceAns.Items()[n];
                    AddJsInitQuestionAnswer(choiceAns, choiceItem, questNum, s);
                    s++;
                }
            } else { 
                foreach (ChoiceAnswerItem choiceItem in choiceAns.Items())
                {
                    AddJsInitQuestionAnswer(choiceAns, choiceItem, questNum, s);
                    s++;
                }
            }
            jsInitQuestion.AddBodyLine("return question", new string[]
            {
            });
        }

        /// <summary>
        /// Adds the script lines for one choice, using numbered variables valuationN, choiceN and
        /// answerN so that all choices can live in one function body.
        /// </summary>
        private void AddJsInitQuestionAnswer(ChoiceAnswer choiceAns, ChoiceAnswerItem choiceItem, int questNum, int index)
        {
            jsInitQuestion.AddBodyLine("var valuation{0} = {1}", new string[] {
                index.ToString(),GetDecodeNumberJsCall(choiceAns.Type, choiceItem, questNum, index)
            });
            // A decoded valuation of -2 triggers PrintWrongKeyword for this question.
            jsInitQuestion.AddBodyLine("if (valuation{0} === -2) PrintWrongKeyword(questionIndex)", new string[] {
                index.ToString()
            });
            if (choiceAns.SingleAns)
            {
                // The radio values written by GetHtmlDiv are k + 1, which equals this
                // display-based index. The Answer therefore gets 1 only for the selected radio
                // button and 0 for every other.
                jsInitQuestion.AddBodyLine("var answer{0} = new Answer((choice == {1} ? 1 : 0), valuation{2}, 1, 0, '')", new string[]
                {
                    index.ToString(),
                    index.ToString(),
                    index.ToString()
                });
            } else {
                // Checkbox positions are 0-based, so answer N reads position N - 1, which matches
                // idCheckbox{q}_{k} in GetHtmlDiv.
                jsInitQuestion.AddBodyLine("var choice{0} = GetMultipleAnswerChoice(questionIndex, {1})", new string[] {
                    index.ToString(),(index-1).ToString()
                });
                jsInitQuestion.AddBodyLine("if (choice{0} === 1) question.noChoice = false", new string[] {
                    index.ToString()
                });
                if (choiceAns.Type == ChoiceAnswerType.QMAKE_ANS_TYPE_RW)
                {
                    jsInitQuestion.AddBodyLine("var answer{0} = new Answer(choice{1}, valuation{2}, 1, 0, '')", new string[] {
                        index.ToString(),
                        index.ToString(),
                        index.ToString()
                    });
                } else {
                    // The in and out points are encoded with the 0-based position. They go to the
                    // Answer with the in points first and the out points second, even though the
                    // out string is built first.
                    string outStr = GetDecodeAnswerPointJsCall(choiceItem.PointsOut, questNum, index - 1);
                    string inpStr = GetDecodeAnswerPointJsCall(choiceItem.PointsIn, questNum, index - 1);

                    jsInitQuestion.AddBodyLine("var answer{0} = new Answer(choice{1}, valuation{2}, {3}, {4}, '')", new string[] {
                        index.ToString(),
                        index.ToString(),
                        index.ToString(),
                        inpStr,
                        outStr
                    });
                }
            }
            // The short texts go between double quotes. GetPlainText and GetPlainRemText replace
            // quotes and angle brackets with entities and collapse line breaks and tabs first.
            jsInitQuestion.AddBodyLine("answer{0}.shortTextAnswer = \"{1}\"", new string[]
            {
                index.ToString(),GetPlainText(choiceItem)
            });
            jsInitQuestion.AddBodyLine("answer{0}.shortTextRemark = \"{1}\"", new string[]
            {
                index.ToString(),GetPlainRemText(choiceItem)
            });

            jsInitQuestion.AddBodyLine("question.answers.push(answer{0})", new string[]
            {
                index.ToString()
            });
        }

        public void AddJsDefinitions(Question quest)
        {
        }

        /// <summary>
        /// Encodes the expected valuation as 1 or -1 in the range -1..1. Right/wrong items use
        /// Correct. Point items give 1 only when PointsIn is strictly greater than PointsOut, so
        /// equal points, for example 2 and 2, give -1.
        /// </summary>
        private string GetDecodeNumberJsCall(ChoiceAnswerType type, ChoiceAnswerItem choiceItem, int questNum, int index)
        {
            int defVal;
            
            if(type == ChoiceAnswerType.QMAKE_ANS_TYPE_RW)
            {
                defVal = choiceItem.Correct ? 1 : -1;
            } else {
                defVal = choiceItem.PointsIn > choiceItem.PointsOut ? 1 : -1;
            }
            return GetDecodeNumberJsCall(defVal, questNum, index, -1, 1);
        }

        /// <summary>
        /// Encodes an answer point value within the bounds ChoiceAnswerItem declares for answer
        /// points.
        /// </summary>
        private string GetDecodeAnswerPointJsCall(int weight, int questNum, int index)
        {
            return GetDecodeNumberJsCall(weight, questNum, index, ChoiceAnswerItem.MIN_ANSWER_POINTS, ChoiceAnswerItem.MAX_ANSWER_POINTS );
        }

        /// <summary>
        /// Builds the answer form. For each rendered choice k (0-based) it emits an optional hint
        /// link, a radio button or checkbox, and a label holding both plus the answer HTML. It
        /// wraps them in a block or a floating div depending on IsAnswersOnSameLine, and adds the
        /// hidden feedback div where allowed.
        /// </summary>
        public override string GetHtmlDiv(int questIndex)
        {
            string qHtml = "";
            HtmlTag htmlForm;
            int k = 0;

            htmlForm = new HtmlTag("form", null);

            foreach (HtmlChoiceAnswerItem htmlItem in items)
            {
                HtmlTag htmlTagHint = null;
                // The hint link appears only for a non-empty hint; otherwise htmlTagHint stays
                // null, and the null-conditional call below adds nothing to the label.
                if (!string.IsNullOrEmpty(htmlItem.HintHtml))
                {
                    HtmlTag htmlTagImg = new HtmlTag("img", null);
                    htmlTagImg.Attributes = new List<HtmlTagAttribute>
                    {
                        new HtmlTagAttribute
                        {
                            Name = "src",
                            Value = "../images/hint.png"
                        },
                        new HtmlTagAttribute
                        {
                            Name = "class",
                            Value = "hint_icon"
                        }
                    };

                    htmlTagHint = new HtmlTag("a", null);
                    htmlTagHint.InnerHtml = htmlTagImg.GetHtmlTag();
                    htmlTagHint.Attributes = new List<HtmlTagAttribute>
                    {
                        new HtmlTagAttribute
                        {
                            Name = "id",
                            Value = "idHint" + questIndex.ToString() + "_" + k.ToString()
                        },
                        new HtmlTagAttribute
                        {
                            Name = "href",
                            Value = "#"
                        },
                        new HtmlTagAttribute
                        {
                            Name = "data-toggle",
                            Value = "tooltip"
                        },
                        new HtmlTagAttribute
                        {
                            Name = "title",
                            Value = htmlItem.HintHtml
                        }
                    };
                }

                HtmlTag htmlTagChoice;
                // Ipertesto per la scelta della risposta
                if (isSingleAns)
                {
                    htmlTagChoice = new HtmlTag("input", null);
                    htmlTagChoice.Attributes = new List<HtmlTagAttribute>
                    {
                        new HtmlTagAttribute
                        {
                            Name = "id",
                            Value = "idRadio" + questIndex.ToString() + "_" + k.ToString()
                        },
                        new HtmlTagAttribute
                        {
                            Name = "type",
                            Value = "radio"
                        },
                        new HtmlTagAttribute
                        {
                            Name = "name",
                            Value = "optradio" + questIndex.ToString()
                        },
                        new HtmlTagAttribute
                        {
                            Name = "value",
                            Value = (k + 1).ToString()
                        },
                        new HtmlTagAttribute
                        {
                            Name = "class",
                            Value = "radio_answer"
                        }
                    };
                    // Without a confirm button, clicking a radio button runs the same handler as
                    // the OK button, so a single click submits the answer.
                    if (quizOptions.Questions.NoButtonConfirm)
                    {
                        htmlTagChoice.Attributes.Add(new HtmlTagAttribute
                        {
                            Name = "onClick",
                            Value = GetOnClickOkButton(questIndex)
                        });
                    }
                }
                else
                {
                    htmlTagChoice = new HtmlTag("input", null);
                    htmlTagChoice.Attributes = new List<HtmlTagAttribute>
                    {
                        new HtmlTagAttribute
                        {
                            Name = "id",
                            Value = "idCheckbox" + questIndex.ToString() + "_" + k.ToString()
                        },
                        new HtmlTagAttribute
                        {
                            Name = "type",
                            Value = "checkbox"
                        },
                        new HtmlTagAttribute
                        {
                            Name = "value",
                            Value = (k + 1).ToString()
                        },
                        new HtmlTagAttribute
                        {
                            Name = "class",
                            Value = "checkbox_answer"
                        }
                    };
                }
                HtmlTag htmlTagAnswer = new HtmlTag("label", null);
                htmlTagAnswer.Attributes = new List<HtmlTagAttribute>
                {
                    new HtmlTagAttribute
                    {
                        Name = "style",
                        Value = "display:inline-block;width:100%;margin-left:7px;"
                    }
                };
                htmlTagAnswer.InnerHtml = htmlTagChoice.GetHtmlTag() + htmlTagHint?.GetHtmlTag() + htmlItem.AnsHtml;

                HtmlTag htmlTagBr = new HtmlTag("br", null);

                HtmlTag htmlTagDiv;
                // On separate lines each choice is a block followed by a line break. On the same
                // line each choice floats left, and the line breaks are left out.
                if (!quizParams.IsAnswersOnSameLine)
                {
                    htmlTagDiv = new HtmlTag("div", null);
                    htmlTagDiv.InnerHtml = htmlTagAnswer.GetHtmlTag() + htmlTagBr.GetHtmlTag();
                    htmlTagDiv.Attributes = new List<HtmlTagAttribute>
                    {
                        new HtmlTagAttribute
                        {
                            Name = "class",
                            Value = isSingleAns ? "radio" : "checkbox"
                        }
                    };
                } else {
                    HtmlTag htmlTagDivFloat = new HtmlTag("div", null);
                    htmlTagDivFloat.InnerHtml = htmlTagAnswer.GetHtmlTag();
                    htmlTagDivFloat.Attributes = new List<HtmlTagAttribute>
                    {
                        new HtmlTagAttribute
                        {
                            Name = "class",
                            Value = isSingleAns ? "radio" : "checkbox"
                        }
                    };

                    htmlTagDiv = new HtmlTag("div", null);
                    htmlTagDiv.InnerHtml = htmlTagDivFloat.GetHtmlTag();
                    htmlTagDiv.Attributes = new List<HtmlTagAttribute>
                    {
                        new HtmlTagAttribute
                        {
                            Name = "style",
                            Value = "float:left;"
                        }
                    };
                }

                qHtml += htmlTagDiv.GetHtmlTag();
                
                // Il div per il feedback della scelta
                if (!string.IsNullOrEmpty(htmlItem.RemHtml) && !quizParams.IsAnswersOnSameLine)
                {
                    HtmlTag htmlTagRemark = new HtmlTag("div", null);
                    htmlTagRemark.InnerHtml = htmlItem.RemHtml;
                    htmlTagRemark.Attributes = new List<HtmlTagAttribute>
                    {
                        new HtmlTagAttribute
                        {
                            Name = "id",
                            Value = "idFeedbackAns" + questIndex.ToString() + "_" + k.ToString()
                        },
                        new HtmlTagAttribute
                        {
                            Name = "class",
                            Value = "well well-sm"
                        },
                        new HtmlTagAttribute
                        {
                            Name = "style",
                            Value = "display:none"
                        }
                    };
                    qHtml += htmlTagRemark.GetHtmlTag();
                }
                k++;
            }
            // The final line break clears the floats, so the content after the form starts below
            // the row of choices.
            if (quizParams.IsAnswersOnSameLine){
                // Inserisco una final <br> con "clear:both"
                HtmlTag htmlTagFinal = new HtmlTag("br", null);
                htmlTagFinal.Attributes = new List<HtmlTagAttribute>
                {
                    new HtmlTagAttribute
                    {
                        Name = "style",
                        Value = "clear:both"
                    }
                };
                qHtml += htmlTagFinal.GetHtmlTag();
            }
            htmlForm.InnerHtml = qHtml;

            return htmlForm.GetHtmlTag();

        }

        /// <summary>
        /// Returns a one-line version of the answer for the script's short text, built from
        /// PlainText. The check is on Text instead, so an empty Text gives an empty string. Quotes
        /// are replaced before the angle brackets, and multimedia tags are removed from the escaped
        /// text. For example, a "b" on one line and &lt;c&gt; on the next gives a
        /// &amp;quot;b&amp;quot; &amp;lt;c&amp;gt;.
        /// </summary>
        private string GetPlainText(ChoiceAnswerItem item)
        {
            string s = "";
            if (!string.IsNullOrEmpty(item.Text)) {
                s = item.PlainText;
                s = s.Replace('\n', ' ');
                s = s.Replace('\r', ' ');
                s = s.Replace('\t', ' ');
                s = s.Replace("\"", "&quot;");
                s = s.Replace(">", "&gt;");
                s = s.Replace("<", "&lt;");

                s = RemoveMultimediaTags(s);
            }
            return s;
        }

        /// <summary>
        /// Same flattening and escaping for the remark, taken straight from Remark and without
        /// multimedia tag removal.
        /// </summary>
        private string GetPlainRemText(ChoiceAnswerItem item)
        {
            string s = "";
            if(!string.IsNullOrEmpty(item.Remark)) {
                s = item.Remark;

                s = s.Replace('\n', ' ');
                s = s.Replace('\r', ' ');
                s = s.Replace('\t', ' ');
                s = s.Replace("\"", "&quot;");
                s = s.Replace(">", "&gt;");
                s = s.Replace("<", "&lt;");
            }
            return s;
        }
    }
}
