/*
 * Checks that a quiz result written as a log row reads back field by field, including its answers,
 * decimal weights under a comma culture, rejected rows and a URL-encoded HTTP post. Make builds
 * one result with three answers of types 1, 2 and 3. RoundTrip passes it through ExportLog to a
 * temporary file and then through ImportLog on that file's text, and it deletes the file even when
 * an assertion fails.
 */
using System;
using System.Globalization;
using System.IO;
using QuizFaber.Model.Quiz.Results;
using Xunit;

namespace QuizFaber.Tests
{
    public class QuizResultsLogTests
    {
        private static QmakeQuizResults Make()
        {
            var results = new QmakeQuizResults
            {
                UserLogin = "mrossi", UserName = "Mario Rossi",
                DateCompleted = new DateTime(2024, 3, 5, 14, 9, 59),
                HighestMark = 10, ElapsedTime = 125,
                NumCorrectAnswers = 1, NumWrongAnswers = 1, NumNotValutated = 1,
                FinalMark = 6.5, FinalPoints = 2.5,
            };
            results.Header.Name = "geo"; results.Header.Title = "Geografia";
            results.Header.Author = "Prof"; results.Header.Argument = "Capitali";
            results.Header.NumOfQuestions = 3; results.Header.Duration = 30;
            // The answers are chosen so their outcomes differ: response 1/1 with 2 points,
            // response 0/1 with 0.5 points, and a free-text answer with no response.
            results.Answers.Add(new QmakeQuizResultItem { TypeOfQuest = 1, Weight = 2, SelectedAnswers = "1 ; 0", Response = "1/1", Points = 2 });
            results.Answers.Add(new QmakeQuizResultItem { TypeOfQuest = 2, Weight = 1, SelectedAnswers = "0", Response = "0/1", Points = 0.5 });
            results.Answers.Add(new QmakeQuizResultItem { TypeOfQuest = 3, Weight = 1, SelectedAnswers = "testo libero" });
            return results;
        }

        private static QmakeQuizResults RoundTrip(QmakeQuizResults results)
        {
            string file = Path.GetTempFileName();
            try
            {
                Assert.True(results.ExportLog(file));
                var imported = new QmakeQuizResults();
                // ImportLog receives the file's text here, not its path.
                Assert.True(imported.ImportLog(File.ReadAllText(file), "", false));
                return imported;
            }
            finally { File.Delete(file); }
        }

        [Fact]
        public void ExportedLog_ImportsBackTheHeaderAndTheTotals()
        {
            var back = RoundTrip(Make());
            // The header fields are joined with bars, so a single comparison shows any field that
            // went missing or moved.
            Assert.Equal("geo|Geografia|Prof|Capitali|3|30", string.Join("|", back.Header.Name, back.Header.Title,
                back.Header.Author, back.Header.Argument, back.Header.NumOfQuestions, back.Header.Duration));
            Assert.Equal("mrossi", back.UserLogin);
            Assert.Equal("Mario Rossi", back.UserName);
            Assert.Equal(new DateTime(2024, 3, 5, 14, 9, 59), back.DateCompleted);
            Assert.Equal(10, back.HighestMark);
            Assert.Equal(125, back.ElapsedTime);
            Assert.Equal(1, back.NumCorrectAnswers);
            Assert.Equal(1, back.NumWrongAnswers);
            Assert.Equal(1, back.NumNotValutated);
            Assert.Equal(6.5, back.FinalMark);
            Assert.Equal(2.5, back.FinalPoints);
        }

        [Fact]
        public void ExportedLog_ImportsBackTheAnswersAndTheirOutcome()
        {
            var back = RoundTrip(Make());
            Assert.Equal(3, back.Answers.Count);
            var right = back.Answers[0];
            Assert.Equal("1|2|1 ; 0|1/1|2|1", string.Join("|", right.TypeOfQuest, right.Weight, right.SelectedAnswers, right.Response, right.Points, right.Valid));
            // The second answer, with response 0/1, comes back with Valid -1, while the first,
            // with 1/1, comes back with 1.
            Assert.Equal(-1, back.Answers[1].Valid);
            Assert.Equal(0.5, back.Answers[1].Points);
            Assert.Equal("testo libero", back.Answers[2].SelectedAnswers);
            Assert.Equal(2, back.Answers[2].Valid);  // open answer: not valuated
        }

        [Fact]
        public void ExportedLog_KeepsDecimalWeightsOnAComputerWithADecimalComma()
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            // fr-FR writes 1.5 as 1,5, yet the weight must still read back as 1.5. The culture is
            // restored in finally so that later tests keep their own.
            CultureInfo.CurrentCulture = new CultureInfo("fr-FR");
            try
            {
                QmakeQuizResults results = Make();
                results.Answers[1].Weight = 1.5;
                Assert.Equal(1.5, RoundTrip(results).Answers[1].Weight);
            }
            finally { CultureInfo.CurrentCulture = culture; }
        }

        [Fact]
        public void ImportLog_RefusesRowsThatAreTooShortOrTooOld()
        {
            // A row of only three tab-separated fields is refused.
            Assert.False(new QmakeQuizResults().ImportLog("5\t0\tgeo", "", false));
            // The row's first character is swapped for 2, a value that ImportLog must refuse as
            // too old.
            string oldVersion = "2" + Make().GetLogRow().Substring(1);
            Assert.False(new QmakeQuizResults().ImportLog(oldVersion, "", false));
        }

        [Fact]
        public void HttpPost_ImportsTheNamesAndTheAnswersDecoded()
        {
            var results = new QmakeQuizResults();
            // In form encoding, + stands for a space and %27 for an apostrophe; risposta1 fills
            // the first answer.
            Assert.True(results.ImportUrlEncodedParam("title=geo&titleQuiz=Geografia+d%27Europa&user=Mario+Rossi&nQuest=1&mark=6.5&datastore1=3&risposta1=Roma+e+Parigi"));
            Assert.Equal("Geografia d'Europa", results.Header.Title);
            Assert.Equal("Mario Rossi", results.UserName);
            Assert.Equal(6.5, results.FinalMark);
            Assert.Equal("Roma e Parigi", results.Answers[0].SelectedAnswers);
        }
    }
}
