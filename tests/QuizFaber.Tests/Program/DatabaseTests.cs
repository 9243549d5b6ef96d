using System;
using System.IO;
using System.Linq;
using QuizFaber.Database;
using QuizFaber.Model.Questions;
using QuizFaber.Model.Quiz.Results;
using QuizFaber_Database;
using Xunit;

namespace QuizFaber.Tests
{
    // the quiz database (results saved to it) through QmakeDatabaseIO as the main window calls it,
    // on the MariaDB that .ci/run starts (database quizfaber_test, user quizfaber)
    [Collection("QuizFiles")]
    public class DatabaseTests : IDisposable
    {
        /// <summary>
        /// A unique folder per test instance, removed with its files in Dispose.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "qf_db_" + Guid.NewGuid().ToString("N"));
        private readonly QmakeDatabaseIO database = new QmakeDatabaseIO();

        public DatabaseTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            // Runs also for tests that never connected.
            database.DisconnectDB();
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// The test server's account; another password gives the failed login of
        /// WrongPasswordGivesTheManagersError.
        /// </summary>
        internal static ServerDatabaseParameters Server(string password = "quizfaber")
        {
            return new ServerDatabaseParameters { IsFile = false, Host = "localhost", UserName = "quizfaber", Password = password, DbName = "quizfaber_test" };
        }

        // the quiz as plain text (questions and answers), through the program's own export
        private string AsText(QmakeScenario scenario, string name)
        {
            QmakeImportExportQuizParams p = new QmakeImportExportQuizParams { Scenario = scenario, FileName = Path.Combine(dir, name + ".txt") };
            scenario.Export(p);
            return File.ReadAllText(p.FileName);
        }

        private int Export(QmakeScenario scenario, int quizID)
        {
            // ID 0 creates a new quiz; a known ID writes over that quiz.
            Assert.True(database.ExportDB(quizID, new QmakeImportExportQuizParams { Scenario = scenario }), database.ErrorDescription);
            // The new ID is looked up by title, the last match taken; the random title keeps the
            // match unique.
            return database.GetDbQuizzes().Last(q => q.Title == scenario.Title).QZ_ID;
        }

        private QmakeScenario Import(int quizID)
        {
            QmakeScenario imported = new QmakeScenario(new QmakeSettings());
            Assert.True(database.ImportDB(quizID, imported), database.ErrorDescription);
            return imported;
        }

        [Fact]
        public void QuizExportsToTheDatabaseImportsBackAndIsDeleted()
        {
            Assert.True(database.ConnectDB(Server(), null), database.ErrorDescription);
            QmakeScenario scenario = QuizFileTests.NewQuiz();
            // A random title so the lookup by title finds only this run's quiz.
            scenario.Title = "Quiz " + Guid.NewGuid().ToString("N");
            Question custom = scenario.Questions.Cast<Question>().Single(q => q.Type == QuestionType.QMAKE_CUSTOMQST);
            // Included so its parameter value also goes through the database.
            custom.Include = true;

            int quizID = Export(scenario, 0);
            QmakeScenario imported = Import(quizID);

            string text = AsText(scenario, "original");
            Assert.Contains("Italie", text);
            Assert.Equal(text, AsText(imported, "imported"));
            Assert.Equal(scenario.NumOfQuestions, imported.NumOfQuestions);
            Category geo = imported.Categories.Items.Cast<Category>().Single(c => c.Name == "Geo");
            Assert.Equal(new object[] { "Geographie", 2, true }, new object[] { geo.Description, geo.MaxQuestForQuiz, geo.IsRandom });
            CustomQuestionType slider = imported.CustomQst.Find("Slider");
            Assert.Equal("10", slider.Parameters.Single().DefValue);
            Assert.Equal(".s{}", slider.CssItems.Items.Single().Content);
            Assert.Equal("7", ((CustomAnswer)imported.Questions[custom.Num].Answer).Params.Cast<CustomAnswerItem>().Single().ParamValue);
            Slide slide = imported.Questions[1].QuestionSlides.Find("intro");
            Assert.Equal(new object[] { "Avant", 5, "a.pdf" }, new object[] { slide.Text, slide.Timeout, slide.Doc.DocFileName });

            // exported again over itself: the same quiz, one question less
            scenario.RemoveQuestion(scenario.NumOfQuestions);
            // Writing over an existing quiz keeps its ID.
            Assert.Equal(quizID, Export(scenario, quizID));
            Assert.Equal(AsText(scenario, "changed"), AsText(Import(quizID), "reimported"));
            Assert.Equal(new[] { "intro" }, Import(quizID).Questions[1].QuestionSlides.Items.Select(s => s.Name)); // the first question's slides kept

            // and again with a question left out: the question over the new count leaves the database
            scenario.Questions[2].Include = false;
            Assert.Equal(quizID, Export(scenario, quizID));
            // NumOfQuestions still counts the excluded question, but only included questions are
            // stored, so one fewer comes back.
            Assert.Equal(scenario.NumOfQuestions - 1, Import(quizID).NumOfQuestions);

            Assert.True(database.DeleteQuiz(quizID), database.ErrorDescription);
            // Deleted quizzes leave the list as well.
            Assert.DoesNotContain(database.GetDbQuizzes(), q => q.QZ_ID == quizID);
        }

        [Fact]
        public void ResultsSavedTwiceAreCountedAsDuplicates()
        {
            Assert.True(database.ConnectDB(Server(), null), database.ErrorDescription);
            // One completion time shared by both results, so the second save matches both rows.
            DateTime completed = DateTime.Now;
            var results = Enumerable.Range(0, 2).Select(i => new QmakeQuizResults
            {
                UserName = "Eleve " + Guid.NewGuid().ToString("N"), UserLogin = "e" + i, DateCompleted = completed, FinalMark = 7.5
            }).ToList();

            int duplicated;
            Assert.True(database.ExportQuizResults(results, out duplicated), database.ErrorDescription);
            Assert.Equal(0, duplicated);
            Assert.True(database.ExportQuizResults(results, out duplicated), database.ErrorDescription);
            // Saving the same results again stores none and counts both as duplicates.
            Assert.Equal(2, duplicated);
        }

        [Fact]
        public void WrongPasswordGivesTheManagersError()
        {
            Assert.False(database.ConnectDB(Server("wrong"), null));
            Assert.True(database.HasError);
            // The message carries the server's own error text.
            Assert.Contains("Access denied", database.ErrorMessage);
            // A failed connect leaves no database open.
            Assert.False(database.IsDBOpened());
        }
    }
}
