/*
 * Renders a fill-in-the-gap question. AddAnswer turns the phrase into HTML, replaces line breaks
 * with spaces and copies its media into the quiz media folder. It then swaps each [word] marker
 * for a text input or a shuffled select whose id is idGap{questNum}_{gap}, and records each gap's
 * accepted words in GapsWithoutAlt. AddJsInitQuestion reads that dictionary, so it must run after
 * AddAnswer; it emits InitQuestionN, which pairs each control's value with the encrypted accepted
 * words. GetHtmlDiv only wraps PhraseHtml in a paragraph inside a form.
 */
using Qmake.Model;
using QuizFaber.Common.Extensions;
using QuizFaber.Model.Questions;
using QuizFaber.Model.Quiz;
using System.Linq;
using System.Collections.Generic;
using System;
using QuizFaber.Model;
using System.IO;

namespace Qmake.Engine.Questions
{
    public class QmakeHtmlFillGap : QmakeHtmlAnswerBase
    {
        #region Private
        /// <summary>
        /// Maps each encoded gap to its accepted words. It is rebuilt on every
        /// ReplaceGapsWithHtmlTag call, and Add throws ArgumentException if GetGaps returns the
        /// same gap twice.
        /// </summary>
        private Dictionary<string, List<string>> GapsWithoutAlt { get; set; }
        #endregion
        public string PhraseHtml { get; set; }
        #region Constructors and Destructors
        public QmakeHtmlFillGap(QmakeQuizParams quizParams, QmakeOptions quizOptions)
            : base(quizParams, quizOptions)
        {
        }
        #endregion
        #region Public Methods

        public void AddAnswer(FillGapAnswer fillGapAns, int questNum, bool questSlide)
        {
            this.questSlide = questSlide;
            PhraseHtml = GetHTML(fillGapAns.Phrase, fillGapAns.TextFormat, "quiz_answer_class", questNum, 0, 0, quizDir, mediaDir);
            PhraseHtml = ChooseFromAlternativeSections(PhraseHtml, false);
            PhraseHtml = GetHTMLWithMediaTag(fillGapAns.MediaObjects, PhraseHtml, mediaDir);
            // Line breaks become spaces, so the phrase is a single line before gaps are preserved
            // and replaced.
            PhraseHtml = PhraseHtml.Replace('\n', ' ');
            PhraseHtml = PhraseHtml.Replace('\r', ' ');
            PhraseHtml = PreserveGaps(PhraseHtml, fillGapAns.PlainPhraseWithoutMediaTag());
            // Media files are copied into quizDir combined with mediaDir, the folder the media
            // tags refer to.
            CopyMultimedia(fillGapAns.MediaObjects, Path.Combine(quizDir, mediaDir));
            // Gap replacement comes last and also fills GapsWithoutAlt, which AddJsInitQuestion
            // depends on.
            PhraseHtml = ReplaceGapsWithHtmlTag(fillGapAns, questNum, PhraseHtml);
        }

        /// <summary>
        /// The id format must match the selector emitted in AddJsInitQuestion for the same question
        /// and gap.
        /// </summary>
        public string GetHtmlTagForHiddenGap(int questIndex, int gapIndex, int gapSize)
        {
            var hiddenGap = new HtmlTag("input")
            {
                Attributes = new List<HtmlTagAttribute>()
                        {
                            new HtmlTagAttribute() {Name = "id", Value = ("idGap" + questIndex.ToString() + "_" + gapIndex.ToString())},
                            new HtmlTagAttribute() {Name = "type", Value = ("text")},
                            new HtmlTagAttribute() {Name = "size", Value = (gapSize.ToString())}
                        }
            };
            return hiddenGap.GetHtmlTag();
        }
        public string GetHtmlTagForSelectGap(List<string> listOfWords, int questIndex, int gapIndex)
        {
            var selectGap = new HtmlTag("select")
            {
                Attributes = new List<HtmlTagAttribute>()
                        {
                            new HtmlTagAttribute() {Name = "id", Value = ("idGap" + questIndex.ToString() + "_" + gapIndex.ToString())},
                            new HtmlTagAttribute() {Name = "class", Value = ("form-control")},
                            new HtmlTagAttribute() {Name = "style", Value = ("width:auto; display:inline-block;")}
                        }
            };
            foreach (var word in listOfWords)
            {
                var opt = new HtmlTag("option")
                {
                    Attributes = new List<HtmlTagAttribute>()
                            {
                                new HtmlTagAttribute() {Name = "value", Value = word},
                            }
                };
                opt.InnerHtml = word;
                selectGap.InnerHtml += opt.GetHtmlTag();
            }
            return selectGap.GetHtmlTag();
        }
        public void AddJsInitQuestion(Question quest, FillGapAnswer fillGapAns, string plainTextAlt, int questNum, int questionIndex)
        {
            jsInitQuestion = new JavascriptFunction("InitQuestion" + questNum.ToString(), "");
            jsInitQuestion.HeadRemark = "Code generated function";
            jsInitQuestion.AddBodyLine("var choice, valuation");
            jsInitQuestion.AddBodyLine("const type = {0}", Enum.GetName(typeof(QuestionType), quest.Type));
            jsInitQuestion.AddBodyLine("const questionIndex = {0}", questionIndex.ToString());
            jsInitQuestion.AddBodyLine("var weight = {0}", GetDecodeWeightJsCall(quest.Weight, questNum));
            // Both this loop and ReplaceGapsWithHtmlTag enumerate GetGaps and count from zero, so
            // answer N reads the control idGap{questNum}_N.
            var listOfEncodedGaps = fillGapAns.GetGaps();
            jsInitQuestion.AddBodyLine("var numOfAnswers = {0}", listOfEncodedGaps.Count.ToString());
            jsInitQuestion.AddBodyLine("var question = new Question(type, weight, numOfAnswers)");
            jsInitQuestion.AddBodyLine("question.answers.length = 0");
            jsInitQuestion.AddBodyLine("question.shortTextQuestion = \"{0}\"", plainTextAlt);
            int gapIndex = 0;
            foreach (string encodedGap in listOfEncodedGaps)
            {
                jsInitQuestion.AddBodyLine("choice = $('#idGap{0}_{1}').val()", questNum.ToString(), gapIndex.ToString());
                // GapsWithoutAlt is null until AddAnswer has run, so calling this first throws.
                var lstWords = GapsWithoutAlt[encodedGap];
                // Open gaps emit only the first accepted word into a one-slot array; other types
                // emit all of them, e.g. three words give new Array(3) and three entries.
                if(fillGapAns.Type == FillGapAnswerType.QMAKE_FILLGAP_TYPE_OPEN)
                    jsInitQuestion.AddBodyLine("valuation = new Array(1)");
                else
                    jsInitQuestion.AddBodyLine("valuation = new Array({0})", lstWords.Count.ToString());
                var valuationIndex = 0;
                foreach (var word in lstWords)
                {
                    var strEncrypt = EncryptString(word, quizParams.AutoPassword);
                    jsInitQuestion.AddBodyLine("valuation[{0}] = unescape(DecodeString('{1}'))", valuationIndex.ToString(), strEncrypt);
                    valuationIndex = valuationIndex + 1;
                    if (fillGapAns.Type == FillGapAnswerType.QMAKE_FILLGAP_TYPE_OPEN)
                        break;
                }
                jsInitQuestion.AddBodyLine("var answer{0} = new Answer(choice,valuation,1,0,'')", gapIndex.ToString());
                jsInitQuestion.AddBodyLine("question.answers.push(answer" + gapIndex.ToString() + ")");
                gapIndex = gapIndex + 1;
            }
            jsInitQuestion.AddBodyLine("return question");
        }
        public override string GetHtmlDiv(int questIndex)
        {
            var ansDiv = new HtmlTag("form");
            var htmlP = new HtmlTag("p");
            htmlP.InnerHtml = PhraseHtml;
            ansDiv.InnerHtml = htmlP.GetHtmlTag();
            return ansDiv.GetHtmlTag();
        }

        private string ReplaceGapsWithHtmlTag(FillGapAnswer fillGapAns, int questNum, string text)
        {
            var listOfEncodedGaps = fillGapAns.GetGaps();
            var listOfHtmlCodesGap = new List<Tuple<string, string>>();
            GapsWithoutAlt = new Dictionary<string, List<string>>();
            var gapIndex = 0;
            foreach (var encodedGap in listOfEncodedGaps)
            {
                // Takes the text after the first "-", e.g. "a-b" gives "b"; a gap without "-"
                // throws IndexOutOfRangeException.
                var plainWord = encodedGap.Split(new[] { "-" }, StringSplitOptions.None)[1];
                var lstWords = fillGapAns.GetWordsFromGap(plainWord);
                var wordsLength = lstWords.Select(x => x.Length).ToList();
                GapsWithoutAlt.Add(encodedGap, lstWords);
                if (fillGapAns.Type == FillGapAnswerType.QMAKE_FILLGAP_TYPE_HIDE)
                {
                    // Max throws InvalidOperationException if a gap yields no words.
                    var maxLength = wordsLength.Max();
                    // Clamped to 10..60 and rounded to tens with banker's rounding: 7 gives 10, 23
                    // gives 20, 25 gives 20, 35 gives 40, 75 gives 60.
                    var hiddenGapSize = (maxLength < 10 ) ? 10 : (maxLength > 60) ? 60 : (int)Math.Round(maxLength / 10.0) * 10;
                    listOfHtmlCodesGap.Add(new Tuple<string, string>(encodedGap, GetHtmlTagForHiddenGap(questNum, gapIndex, hiddenGapSize)));
                }
                else
                {
                    // Options appear in shuffled order, so their position does not reveal the word
                    // order stored in GapsWithoutAlt.
                    var lstShuffled = lstWords.Clone().Shuffle().ToList();
                    listOfHtmlCodesGap.Add(new Tuple<string, string>(encodedGap, GetHtmlTagForSelectGap(lstShuffled, questNum, gapIndex)));
                }
                gapIndex = gapIndex + 1;
            }
            var replaced = text;
            foreach (var gapHtml in listOfHtmlCodesGap)
            {
                var wordId = gapHtml.Item1.Split(new[] { "-" }, StringSplitOptions.None)[1];
                // Each replacement consumes the first remaining [word] marker, so repeated markers
                // are filled in gap order.
                replaced = replaced.ReplaceFirst("[" + wordId + "]", gapHtml.Item2);
            }
            return replaced;
        }

        #endregion
    }
}
