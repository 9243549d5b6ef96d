/*
 * Unit tests for the answer models. They cover fill-gap parsing and the syntax check, the
 * right-answer counts of choice answers and SetCorrect, the single-right-answer flag as seen
 * through a question, and how matching pairs behave under swap, remove and random order.
 */
using System.Linq;
using QuizFaber.Model.Layouts;
using QuizFaber.Model.Questions;
using Xunit;

namespace QuizFaber.Tests
{
    public class FillGapAnswerTests
    {
        /// <summary>
        /// Make builds a fill-gap answer in plain text format from the given phrase.
        /// </summary>
        private static FillGapAnswer Make(string phrase) =>
            new FillGapAnswer { TextFormat = QmakeTextFormat.QMAKE_TXT_TEXT, Phrase = phrase };

        [Fact]
        public void GetGaps_NumbersTheTextOfEachGap()
        {
            var answer = Make("Il [gatto|micio] dorme sul [divano,,letto].");
            // Gaps are numbered from 1 in phrase order as "n-", followed by the gap's inner text
            // unchanged, commas and bars included.
            Assert.Equal(new[] { "1-gatto|micio", "2-divano,,letto" }, answer.GetGaps());
        }

        [Fact]
        public void GetWordsFromGap_SplitsOnCommasKeepsDoubledCommasAndPicksOneAlternative()
        {
            var answer = Make("");
            // Single commas separate words and each word is trimmed, while a doubled comma stands
            // for a literal comma: " uno ,a,,b" gives "uno" and "a,b".
            Assert.Equal(new[] { "uno", "a,b" }, answer.GetWordsFromGap(" uno ,a,,b"));
            // A bar separates alternatives, and exactly one of them is returned.
            Assert.Contains(answer.GetWordsFromGap("gatto|micio").Single(), new[] { "gatto", "micio" });
        }

        [Theory]
        [InlineData("Il [gatto] dorme", true, "")]
        [InlineData("Nessun gap", false, "WARN_FILLGAP_ANSWER_EMPTY")]
        [InlineData("Il [gatto dorme", false, "WARN_FILLGAP_ANSWER_MISMATCH_BRACKET")]
        [InlineData("Il ]gatto[ dorme", false, "WARN_FILLGAP_ANSWER_MISMATCH_BRACKET")]
        public void CheckSyntax_RequiresMatchedBrackets(string phrase, bool ok, string message)
        {
            // A phrase with no brackets is reported as empty, and an unclosed or reversed pair as
            // mismatched. The message is the empty string when the check passes.
            Assert.Equal(ok, Make(phrase).CheckSyntax(out string msg));
            Assert.Equal(message, msg);
        }

    }

    public class ChoiceAnswerTests
    {
        /// <summary>
        /// Make adds one item per flag, each with the text "x" and its correct flag taken from the
        /// argument.
        /// </summary>
        private static ChoiceAnswer Make(params bool[] correct)
        {
            var answer = new ChoiceAnswer();
            foreach (var c in correct)
                answer.NewAnswer(ChoiceAnswerType.QMAKE_ANS_TYPE_RW, "x", false, c, 1, 0, "", "", QmakeTextFormat.QMAKE_TXT_TEXT);
            return answer;
        }

        [Fact]
        public void RightAnswerChecks_CountTheCorrectItems()
        {
            Assert.False(Make(false, false).ExistAtLeastOneRightAnswer());
            Assert.True(Make(false, true).ExistAtLeastOneRightAnswer());
            Assert.True(Make(false, true).ExistOneRightAnswer());
            // ExistOneRightAnswer is true only for exactly one right item, so both two and zero
            // give false.
            Assert.False(Make(true, true).ExistOneRightAnswer());
            Assert.False(Make(false, false).ExistOneRightAnswer());
        }

        [Fact]
        public void SetCorrect_LeavesOnlyTheGivenAnswerRight()
        {
            var answer = Make(true, false, true);
            // Numbers are 1-based, so 2 makes the second item the only right one and clears the
            // other two.
            answer.SetCorrect(2);
            Assert.Equal(new[] { false, true, false }, answer.Items().Cast<ChoiceAnswerItem>().Select(i => i.Correct));
        }

        [Fact]
        public void SingleRightAnswer_IsKeptOnTheChoiceAnswer()
        {
            var question = new Question(1);
            question.SingleRightAnswer = true;
            // A new question carries a ChoiceAnswer, and the question's flag is stored on it.
            Assert.True(((ChoiceAnswer)question.Answer).SingleAns);
            question.Type = QuestionType.QMAKE_BOOLEAN;
            // After the type changes to boolean, the flag reads false.
            Assert.False(question.SingleRightAnswer);
        }
    }

    public class MatchingAnswerTests
    {
        private static MatchingAnswer Make(params string[] pairs)
        {
            var answer = new MatchingAnswer();
            foreach (var pair in pairs)
            {
                answer.NewAnswer();
                // Num() right after NewAnswer is the new pair's number. Each argument is split at
                // '=' into the left and right names.
                answer.SetPairNames(answer.Num(), pair.Split('=')[0], pair.Split('=')[1]);
            }
            return answer;
        }

        [Fact]
        public void Pairs_KeepLeftAndRightTogetherWhenSwappedOrRemoved()
        {
            var answer = Make("Roma=Italia", "Parigi=Francia", "Berlino=Germania");
            answer.SwapAnswer(1, 3);
            answer.RemoveAnswer(2);
            Assert.Equal("Berlino", answer.GetPairNames(1).LeftItem);
            Assert.Equal("Germania", answer.GetPairNames(1).RightItem);
            Assert.Equal("Italia", answer.GetLast().RightItem);
            // Swapping 1 and 3 gives Berlino, Parigi, Roma. Removing 2 leaves Berlino and Roma, so
            // pair 1 is Berlino=Germania, the last pair ends in Italia, and number 3 no longer
            // exists.
            Assert.Null(answer.GetPairNames(3));
        }

        [Fact]
        public void RandomOrder_GivesEveryItemOnce()
        {
            var answer = Make("Roma=Italia", "Parigi=Francia", "Berlino=Germania");
            // Sorting removes the random order, so the check is only that each item comes back
            // exactly once.
            Assert.Equal(new[] { "Berlino", "Parigi", "Roma" }, answer.GetAllLeftItemsRandomly().OrderBy(s => s));
            Assert.Equal(new[] { "Francia", "Germania", "Italia" }, answer.GetAllRightItemsRandomly().OrderBy(s => s));
        }
    }
}
