/*
 * Builds a choice question with two answers and one slide, clones it, and checks that the copied
 * values match. It then edits the clone's answers and slides and checks that the original keeps
 * its own text, answer count and slide, and that the two do not share a MediaManager.
 */
using QuizFaber.Model.Layouts;
using QuizFaber.Model.Questions;
using Xunit;

namespace QuizFaber.Tests
{
    public class QuestionCloneTests
    {
        [Fact]
        public void Clone_IsADeepCopyOfTheQuestionItsAnswersAndSlides()
        {
            var question = new Question(1) { Text = "Capitale?", TextFormat = QmakeTextFormat.QMAKE_TXT_TEXT };
            var choice = (ChoiceAnswer)question.Answer;
            // The fourth argument is the correct flag, so Roma is the right answer and Parigi is
            // not.
            choice.NewAnswer(ChoiceAnswerType.QMAKE_ANS_TYPE_RW, "Roma", true, true, 1, 0, "", "", QmakeTextFormat.QMAKE_TXT_TEXT);
            choice.NewAnswer(ChoiceAnswerType.QMAKE_ANS_TYPE_RW, "Parigi", true, false, 1, 0, "", "", QmakeTextFormat.QMAKE_TXT_TEXT);
            question.QuestionSlides.AddSlide(new Slide { Name = "intro" });

            var clone = (Question)question.Clone();
            var clonedChoice = (ChoiceAnswer)clone.Answer;
            Assert.Equal("Capitale?", clone.Text);
            Assert.Equal(2, clonedChoice.Num());
            Assert.True(clonedChoice.GetAnswer(1).Correct);
            Assert.Equal("Parigi", clonedChoice.GetAnswer(2).Text);
            Assert.NotNull(clone.QuestionSlides.Find("intro"));

            // changes to the copy leave the original alone
            clonedChoice.GetAnswer(1).Text = "Milano";
            // A new answer added to the clone does not grow the original, which keeps two.
            clonedChoice.NewAnswer();
            clone.QuestionSlides.Find("intro").Text = "changed";
            clone.QuestionSlides.RemoveSlide("intro");
            Assert.Equal("Roma", choice.GetAnswer(1).Text);
            Assert.Equal(2, choice.Num());
            // The original slide's text was empty, and it stays empty after the clone's slide is
            // edited and removed.
            Assert.Equal("", question.QuestionSlides.Find("intro").Text);
            Assert.NotSame(question.MediaManager, clone.MediaManager);
        }
    }
}
