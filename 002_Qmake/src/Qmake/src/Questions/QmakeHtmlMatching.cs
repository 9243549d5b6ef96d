/*
 * Turns one matching question into page HTML and generated JavaScript. AddAnswer renders each
 * left/right pair and stores the results in htmlPairs. AddOtherJsFunctions reads htmlPairs for
 * non-text questions, so AddAnswer has to run first. The generated script hangs together through
 * names suffixed with the question index. AddJsBlockDefinitions declares listLeftN, listLeftHtmlN,
 * listRightN, orderLeftN and orderRightN; AddJsOnLoadBlock fills them with the CreateList
 * functions built by AddOtherJsFunctions; InitQuestion then reads the dropdowns built at load
 * time. GetHtmlDiv emits the empty matchingN container that the on-load code fills, so every
 * method must receive the same index.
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
    public class QmakeHtmlMatching : QmakeHtmlAnswerBase
    {
        /// <summary>
        /// Rendered pairs, kept in the same order as matchingAns.Items(). Each AddAnswer call
        /// appends to this list and nothing clears it, so AddAnswer is expected to run once per
        /// instance.
        /// </summary>
        private List<HtmlPairNames> htmlPairs;

        public QmakeHtmlMatching(QuizFaber.Model.Quiz.QmakeQuizParams quizParams, QuizFaber.Model.Quiz.QmakeOptions quizOptions) :
            base(quizParams, quizOptions)
        {
            htmlPairs = new List<HtmlPairNames>();
        }

        /// <summary>
        /// Builds one HtmlPairNames per pair, in item order. The 1-based counter s goes to GetHTML
        /// as the item number, with 0 for the left side and 1 for the right side.
        /// </summary>
        public void AddAnswer(MatchingAnswer matchingAns, int questNum, bool questSlide)
        {
            int s = 1;
            this.questSlide = questSlide;
            
            // The left column is fixed only for the multimedia-text variant; AddJsOnLoadBlock
            // derives hideLeftDropdown from the same type test.
            matchingAns.LeftIsFixed = matchingAns.Type == MatchingAnswerType.QMAKE_MATCHING_TYPE_MM_TEXT;

            foreach (PairNames pairs in matchingAns.Items())
            {
                HtmlPairNames htmlPair = new HtmlPairNames();

                // In the plain text variant both sides are rendered as plain text with no CSS
                // class and no media tags.
                if (matchingAns.Type == MatchingAnswerType.QMAKE_MATCHING_TYPE_TEXT)
                {
                    htmlPair.LeftHtml = GetHTML(pairs.LeftItem, QmakeTextFormat.QMAKE_TXT_TEXT, null, questNum, s, 0, quizDir, mediaDir);
                    htmlPair.RightHtml = GetHTML(pairs.RightItem, QmakeTextFormat.QMAKE_TXT_TEXT, null, questNum, s, 1, quizDir, mediaDir);
                    htmlPair.LeftHtml = ChooseFromAlternativeSections(htmlPair.LeftHtml, false);
                    htmlPair.RightHtml = ChooseFromAlternativeSections(htmlPair.RightHtml, false);

                } else {

                    // In the other variants only the left side keeps the pair's own text format,
                    // the quiz_answer_class class and media tags. The right side is still rendered
                    // as plain text.
                    htmlPair.LeftHtml = GetHTML(pairs.LeftItem, pairs.TextFormat, "quiz_answer_class", questNum, s, 0, quizDir, mediaDir);                    
                    htmlPair.LeftHtml = ChooseFromAlternativeSections(htmlPair.LeftHtml, false);
                    htmlPair.LeftHtml = GetHTMLWithMediaTag(matchingAns.MediaObjects, htmlPair.LeftHtml, mediaDir);

                    htmlPair.RightHtml = GetHTML(pairs.RightItem, QmakeTextFormat.QMAKE_TXT_TEXT, null, questNum, s, 1, quizDir, mediaDir);
                    htmlPair.RightHtml = ChooseFromAlternativeSections(htmlPair.RightHtml, false);

                    // Qui devono essere copiati i file multimediali nella directory di uscita

                    CopyMultimedia(matchingAns.MediaObjects, Path.Combine(quizDir, mediaDir));
                }
                
                // The counter advances after both sides are rendered, so both sides of the first
                // pair use item number 1.
                s++;
                htmlPairs.Add(htmlPair);
            }
        }

        /// <summary>
        /// Emits InitQuestion{questNum}, which rebuilds the learner's answer from the page at
        /// evaluation time. The function is named by questNum, but the page variables and dropdown
        /// ids it reads use questionIndex. For example, questionIndex 3 reads orderLeft3,
        /// listLeft3, listRight3 and the dropdown idDD3.
        /// </summary>
        public void AddJsInitQuestion(Question quest, MatchingAnswer matchingAns, string plainTextAlt, int questNum, int questionIndex)
        {
            jsInitQuestion = new JavascriptFunction("InitQuestion" + questNum.ToString(), "");
            jsInitQuestion.HeadRemark = "Code generated function";
            jsInitQuestion.AddBodyLine("const type = {0}", new string[] {
                Enum.GetName(typeof(QuestionType),quest.Type)
            });
            jsInitQuestion.AddBodyLine("const questionIndex = {0}", new string[] {
                questionIndex.ToString()
            });
            jsInitQuestion.AddBodyLine("var weight = {0}", new string[] {
                GetDecodeWeightJsCall(quest.Weight, questNum)
            });
            jsInitQuestion.AddBodyLine("var numOfAnswers = {0}", new string[] {
                matchingAns.Items().Count.ToString()
            });
            jsInitQuestion.AddBodyLine("var i, j", new string[]
            {
            });
            jsInitQuestion.AddBodyLine("var answer", new string[]
           {
            });
            jsInitQuestion.AddBodyLine("var choice, valuation", new string[]
           {
            });
            jsInitQuestion.AddBodyLine("var question = new Question(type, weight, numOfAnswers)", new string[]
            {
            });
            jsInitQuestion.AddBodyLine("question.answers.length = 0", new string[]
           {
            });

            // plainTextAlt is inserted verbatim between double quotes, so it must arrive already
            // escaped for a JavaScript string literal.
            jsInitQuestion.AddBodyLine("question.shortTextQuestion = \"{0}\"", new string[] { plainTextAlt });
            jsInitQuestion.AddBodyLine("question.noChoice = false", new string[]
            {
            });

            // The loop runs once per displayed row; the length of orderLeft equals the number of
            // left items, because the on-load block shuffles over listLeft's length.
            jsInitQuestion.AddBodyRaw("for (i = 0; i < orderLeft{0}.length; i++)", new string[] {
                questionIndex.ToString()
            });
            jsInitQuestion.AddBodyRaw("{", new string[]
            {
            });

            jsInitQuestion.AddBodyLine("    choice = new Array(2);", new string[]
            {
            });
            // Each row gives a pair: element 0 is the item chosen on the left and element 1 is the
            // item chosen on the right.
            jsInitQuestion.AddBodyLine("    choice[0] = GetSelectedItemLeft(\"idDD{0}\", i)", new string[]
            {
                questionIndex.ToString()
            });
            jsInitQuestion.AddBodyLine("    choice[1] = GetSelextedItemRight(\"idDD{0}\", i)", new string[]
            {
                questionIndex.ToString()
            });

            // An empty right selection on any row marks the whole question as unanswered.
            jsInitQuestion.AddBodyLine("    if (choice[1]==='') question.noChoice=true", new string[]
            {
            });

            jsInitQuestion.AddBodyLine("    valuation = new Array()", new string[]
            {
            });
            // The valuation collects every right item paired with the chosen left item in the
            // original lists. Duplicate left texts therefore yield more than one acceptable right
            // value.
            jsInitQuestion.AddBodyRaw("    for (j = 0; j < listLeft{0}.length; j++)", new string[] {
                questionIndex.ToString()
            });
            jsInitQuestion.AddBodyRaw("    {", new string[]
            {
            });
            jsInitQuestion.AddBodyRaw("        if (listLeft{0}[j] === choice[0])", new string[] {
                questionIndex.ToString()
            });
            jsInitQuestion.AddBodyRaw("        {", new string[]
            {
            });
            jsInitQuestion.AddBodyLine("            valuation.push(listRight{0}[j])", new string[] {
                questionIndex.ToString()
            });
            jsInitQuestion.AddBodyRaw("        }", new string[]
            {
            });
            jsInitQuestion.AddBodyRaw("    }", new string[]
            {
            });
            // The chosen pair and its expected right values are packed into an Answer with fixed
            // trailing arguments 1, 0 and an empty string.
            jsInitQuestion.AddBodyLine("    answer = new Answer(choice, valuation, 1, 0, '')", new string[]
            {
            });
            jsInitQuestion.AddBodyLine("    question.answers.push(answer)", new string[]
            {
            });

            jsInitQuestion.AddBodyRaw("}", new string[]
            {
            });
            jsInitQuestion.AddBodyLine("return question", new string[]
            {
            });
        }

        /// <summary>
        /// Declares the five per-question globals so that the on-load block and InitQuestion share
        /// them. The suffix keeps several matching questions on one page from clashing.
        /// </summary>
        public void AddJsBlockDefinitions(int questionIndex)
        {
            jsBlockDefinitions = new JavascriptCodeBlock();
            jsBlockDefinitions.AddBodyLine("var listLeft{0}", new string[] { questionIndex.ToString() });
            jsBlockDefinitions.AddBodyLine("var listLeftHtml{0}", new string[] { questionIndex.ToString() });
            jsBlockDefinitions.AddBodyLine("var listRight{0}", new string[] { questionIndex.ToString() });
            jsBlockDefinitions.AddBodyLine("var orderLeft{0}", new string[] { questionIndex.ToString() });
            jsBlockDefinitions.AddBodyLine("var orderRight{0}", new string[] { questionIndex.ToString() });

        }

        /// <summary>
        /// Emits the on-load code. It builds the three lists through the generated constructors,
        /// then shuffles the left and right orders independently. It renders both dropdown columns
        /// into the matching div and sizes them. Last it wires events and sets the left column's
        /// default.
        /// </summary>
        public void AddJsOnLoadBlock(MatchingAnswer matchingAns, int questionIndex)
        {
            jsOnLoadBlock = new JavascriptCodeBlock();

            jsOnLoadBlock.AddBodyLine("listLeft{0} = new CreateListLeft{1}()", new string[] {
                questionIndex.ToString(),
                questionIndex.ToString()
            });
            jsOnLoadBlock.AddBodyLine("listLeftHtml{0} = new CreateListLeftHtml{1}()", new string[] {
                questionIndex.ToString(),
                questionIndex.ToString()
            });
            jsOnLoadBlock.AddBodyLine("listRight{0} = new CreateListRight{1}()", new string[] {
                questionIndex.ToString(),
                questionIndex.ToString()
            });
            // The shuffles run at page load, so each page load gets its own row order, independent
            // of the order used at generation time.
            jsOnLoadBlock.AddBodyLine("orderLeft{0} = new ShuffleMatchingOrder(listLeft{1}.length)", new string[] {
                questionIndex.ToString(),
                questionIndex.ToString()
            });
            jsOnLoadBlock.AddBodyLine("orderRight{0} = new ShuffleMatchingOrder(listRight{1}.length)", new string[] {
                questionIndex.ToString(),
                questionIndex.ToString()
            });

            // The flag comes from the same type test as LeftIsFixed in AddAnswer, so the fixed
            // left column is hidden as a dropdown only for the multimedia-text variant.
            jsOnLoadBlock.AddBodyLine("var hideLeftDropdown = {0}", new string[] {
                matchingAns.Type == MatchingAnswerType.QMAKE_MATCHING_TYPE_MM_TEXT ? "true" : "false"
            });
            
            // Every {0} in the format string takes the same index. For index 3 this yields
            // listLeft3, listLeftHtml3, listRight3, orderLeft3, orderRight3 and "idDD3".
            jsOnLoadBlock.AddBodyLine("var textHtml = CreateMatchingLists(listLeft{0}, listLeftHtml{0}, listRight{0}, orderLeft{0}, orderRight{0}, \"idDD{0}\", textSelect, hideLeftDropdown)", new string[] {
                questionIndex.ToString()
            });
            jsOnLoadBlock.AddBodyLine("$('#matching{0}').html(textHtml)", new string[] {
                questionIndex.ToString()
            });
            jsOnLoadBlock.AddBodyLine("var maxLeftSize = GetMaxSizeLeftColumn(listLeft{0})", new string[] {
                questionIndex.ToString()
            });
            jsOnLoadBlock.AddBodyLine("var maxRightSize = GetMaxSizeRightColumn(listRight{0})", new string[] {
                questionIndex.ToString()
            });
            // Column widths are ten units per unit of the largest item size; for example, a
            // largest left size of 12 gives a leftWidth of 120.
            jsOnLoadBlock.AddBodyLine("var leftWidth = maxLeftSize * 10", new string[]
            {
            });
            jsOnLoadBlock.AddBodyLine("var rightWidth = maxRightSize * 10", new string[]
            {
            });

            jsOnLoadBlock.AddBodyLine("ManageMatchingEvents(listLeft{0}, \"idDD{0}\", leftWidth, rightWidth, options.matchingLockLeftCol)", new string[]
            {
                questionIndex.ToString()
            });

            jsOnLoadBlock.AddBodyLine("SetDefaultLeftColumn(listLeft{0}, \"idDD{0}\", hideLeftDropdown)", new string[]
            {
                questionIndex.ToString()
            });
        }

        /// <summary>
        /// Builds the three list constructors the on-load block calls with new. Each one sets
        /// this.length to the item count and then indexed entries. The functions are added in the
        /// order left, right, left HTML.
        /// </summary>
        public void AddOtherJsFunctions(MatchingAnswer matchingAns, int questionIndex)
        {
            jsOtherJsFunctions = new List<JavascriptFunction>();
            int i;

            JavascriptFunction funzSubListLeft = new JavascriptFunction("CreateListLeft" + questionIndex.ToString(), "");
            funzSubListLeft.HeadRemark = "Code generated function";

            JavascriptFunction funzSubListRight = new JavascriptFunction("CreateListRight" + questionIndex.ToString(), "");
            funzSubListRight.HeadRemark = "Code generated function";

            JavascriptFunction funzSubListLeftHtml = new JavascriptFunction("CreateListLeftHtml" + questionIndex.ToString(), "");
            funzSubListLeftHtml.HeadRemark = "Code generated function";

            i = 0;
            funzSubListLeft.AddBodyLine("this.length = {0}", new string[] { matchingAns.Items().Count.ToString() });
            // CreateListLeftHtml always gets its length, but it gets entries only in the non-text
            // branch below.
            funzSubListLeftHtml.AddBodyLine("this.length = {0}", new string[] { matchingAns.Items().Count.ToString() });

            // For plain text questions the left texts are stored encrypted with the quiz
            // AutoPassword; DecodeString and unescape restore them in the browser.
            if (matchingAns.Type == MatchingAnswerType.QMAKE_MATCHING_TYPE_TEXT)
            {
                foreach (PairNames pairs in matchingAns.Items())
                {

                    string s2 = EncryptString(Utility.GetJSStringValue(pairs.LeftItem), quizParams.AutoPassword);
                    funzSubListLeft.AddBodyLine("this[{0}] = unescape(DecodeString(\"{1}\"))", new string[] {
                        (i).ToString(),
                        s2
                    });
                    i++;
                }
            } else {
                // For the multimedia variants the left list holds generated labels instead of
                // content: the localized LABEL_MATCH text followed by a 1-based number, such as
                // "<label> 1" and "<label> 2". The rendered left HTML goes to listLeftHtml.
                string matchStr = quizParams.GetLocalizedString("LABEL_MATCH");

                // This loop reads htmlPairs, so it relies on AddAnswer having run with the same
                // MatchingAnswer; otherwise the entries would not match this.length.
                foreach (HtmlPairNames htmlPair in htmlPairs)
                {
                    funzSubListLeft.AddBodyLine("this[{0}] = '{1}'", new string[]
                            {
                        i.ToString(),
                        matchStr + " " + (i+1).ToString()
                            });
                    funzSubListLeftHtml.AddBodyLine("this[{0}] = '{1}'", new string[] {
                        i.ToString(),
                        Utility.GetJSStringValue(htmlPair.LeftHtml)
                    });
                    i++;
                }
            }

            i = 0;
            funzSubListRight.AddBodyLine("this.length = {0}", new string[] { matchingAns.Items().Count.ToString() });

            // Right items are encrypted the same way in every variant, which keeps the expected
            // answers out of plain view in the page source.
            foreach (PairNames pairs2 in matchingAns.Items())
            {
                string arg = EncryptString(Utility.GetJSStringValue(pairs2.RightItem), quizParams.AutoPassword);
                funzSubListRight.AddBodyLine("this[{0}] = unescape(DecodeString(\"{1}\"))", new string[] {
                    (i).ToString(),
                    arg
                });
                i++;
            }

            jsOtherJsFunctions.Add(funzSubListLeft);
            jsOtherJsFunctions.Add(funzSubListRight);
            jsOtherJsFunctions.Add(funzSubListLeftHtml);
        }

        /// <summary>
        /// Returns a form holding only an empty div with id matching{questIndex}. The on-load block
        /// writes the dropdown lists into this div through jQuery, so questIndex must equal the
        /// questionIndex used there.
        /// </summary>
        public override string GetHtmlDiv(int questIndex)
        {

            HtmlTag htmlForm, htmlTagLeft;

            htmlForm = new HtmlTag("form", null);

            htmlTagLeft = new HtmlTag("div", null);
            htmlTagLeft.Attributes = new List<HtmlTagAttribute>
            {
                new HtmlTagAttribute
                {
                    Name = "id",
                    Value = "matching" + questIndex.ToString()
                },
                new HtmlTagAttribute
                {
                    Name = "class",
                    Value = "div_matching_class"
                }
            };
            htmlForm.InnerHtml = htmlTagLeft.GetHtmlTag();

            return htmlForm.GetHtmlTag();
        }
    }
}
