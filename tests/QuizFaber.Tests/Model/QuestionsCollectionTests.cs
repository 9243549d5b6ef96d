/*
 * Tests how a questions collection inserts, swaps, removes, copies and pastes while keeping the
 * numbers 1..n in order. Texts renders each question as "num:text", so one string shows both its
 * numbering and its order. The last tests check the quiz counts when a question is excluded, and
 * moving an answer inside a question.
 */
using System.Linq;
using QuizFaber.Model.Layouts;
using QuizFaber.Model.Questions;
using QuizFaber.Model.Quiz;
using Xunit;

namespace QuizFaber.Tests
{
    public class QuestionsCollectionTests
    {
        // a collection of questions 1..n whose texts are "q1".."qn"
        private static QuestionsCollection Make(int n)
        {
            var questions = new QuestionsCollection();
            for (short i = 1; i <= n; i++)
                questions.InsertQuestion(new Question(i) { Text = "q" + i });
            return questions;
        }

        private static string Texts(QuestionsCollection questions) =>
            string.Join(",", questions.Cast<Question>().Select(q => q.Num + ":" + q.Text));

        [Fact]
        public void New_InsertsAnEmptyQuestionAndShiftsTheFollowingOnes()
        {
            var questions = Make(3);
            // New(2) puts an empty question at 2, and the old questions 2 and 3 become 3 and 4.
            Assert.True(questions.New(2));
            Assert.Equal("1:q1,2:,3:q2,4:q3", Texts(questions));
        }

        [Fact]
        public void Swap_MovesAQuestionToAnotherPlace()
        {
            var questions = Make(3);
            // Questions 1 and 3 exchange places while question 2 stays put.
            questions.Swap(1, 3);
            Assert.Equal("1:q3,2:q2,3:q1", Texts(questions));
        }

        [Fact]
        public void RemoveQuestion_RenumbersTheFollowingOnes()
        {
            var questions = Make(4);
            // After removing question 2, q3 and q4 are renumbered 2 and 3.
            questions.RemoveQuestion(2);
            Assert.Equal("1:q1,2:q3,3:q4", Texts(questions));
        }

        [Fact]
        public void CopyPaste_InsertsAnIndependentCopyOnce()
        {
            var questions = Make(2);
            questions.Copy(1);
            // Pasting at 3, one past the last number, appends the copy as a separate object.
            Assert.True(questions.Paste(3));
            Assert.Equal("1:q1,2:q2,3:q1", Texts(questions));
            Assert.NotSame(questions[1], questions[3]);
            // The copy can be pasted only once, so a second paste returns false.
            Assert.False(questions.Paste(1));
        }

        [Fact]
        public void ExcludedQuestions_AreNotCountedAsIncluded()
        {
            var quiz = new QmakeQuiz(QmakeTextFormat.QMAKE_TXT_TEXT, false);
            for (short i = 1; i <= 3; i++)
                quiz.Questions.New(i);
            // The indexer takes the question number, starting at 1.
            quiz.Questions[2].Include = false;
            Assert.Equal(2, quiz.NumOfIncludedQuestions);
            // The excluded question is counted neither as included nor as visible.
            Assert.Equal(2, quiz.NumOfVisibleQuestions);
        }

        [Fact]
        public void Question_MoveTo_MovesAnAnswer()
        {
            var question = new Question(1);
            var choice = (ChoiceAnswer)question.Answer;
            foreach (var text in new[] { "a", "b", "c" })
                ((ChoiceAnswerItem)choice.NewAnswer()).Text = text;
            // Moving answer 1 to place 3 shifts b and c up by one, which gives "bca".
            question.MoveTo(1, 3);
            Assert.Equal("bca", string.Concat(choice.Items().Cast<ChoiceAnswerItem>().Select(i => i.Text)));
        }
    }
}
