/*
 * Drives quiz level jobs of the editor on a small five-question scenario: HTML generation with
 * layout CSS and images, find and replace, saving and opening a layout, question filters and the
 * checks run before generation. NewScenario gives each test the same questions, whose texts are
 * chosen so that "capitale" appears once in each of the five questions, twice in the last matching
 * pair. The French resource table supplies the warning texts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using QuizFaber.Layout;
using QuizFaber.Model.Layouts;
using QuizFaber.Model.Questions;
using QuizFaber.Model.Quiz;
using QuizFaber.Search;
using Xunit;

namespace QuizFaber.Tests
{
    // Quiz > Create quiz in HTML, Edit > Find/Replace, Document > style,
    // through QmakeScenario as the main window calls it; then the rules those jobs rest on
    public class ScenarioTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own temporary folder, removed in Dispose.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "qf_scenario_" + Guid.NewGuid().ToString("N"));

        public ScenarioTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        // File > New: a scenario with the default layout (base.xqs beside the exe) and a question of each type
        private static QmakeScenario NewScenario(QmakeSettings settings = null)
        {
            QmakeScenario scenario = new QmakeScenario(settings ?? new QmakeSettings());
            // NewLayout loads the default layout; the layout test relies on it being named
            // "default", having 8 formats and a 12 point question font.
            scenario.NewLayout();
            scenario.Title = "Quiz de test";

            ChoiceAnswer single = (ChoiceAnswer)Add(scenario, QuestionType.QMAKE_MULTIANS, "Capitale de la France ?").Answer;
            single.NewAnswer(ChoiceAnswerType.QMAKE_ANS_TYPE_RW, "Paris", true, true, 1, 0, "", "", QmakeTextFormat.QMAKE_TXT_TEXT);
            single.NewAnswer(ChoiceAnswerType.QMAKE_ANS_TYPE_RW, "Lyon", true, false, 0, 0, "", "", QmakeTextFormat.QMAKE_TXT_TEXT);
            BooleanAnswer boolean = (BooleanAnswer)Add(scenario, QuestionType.QMAKE_BOOLEAN, "Vrai ou faux ?").Answer;
            boolean.Items().Add(new BooleanItem("La capitale de l'Italie est Rome", true) { TextFormat = QmakeTextFormat.QMAKE_TXT_TEXT });
            Add(scenario, QuestionType.QMAKE_OPENANS, "Decrivez la capitale de votre pays.");
            FillGapAnswer gap = (FillGapAnswer)Add(scenario, QuestionType.QMAKE_FILLGAP, "Completez").Answer;
            gap.Phrase = "La capitale de l'Espagne est [Madrid]";
            gap.TextFormat = QmakeTextFormat.QMAKE_TXT_TEXT;
            MatchingAnswer matching = (MatchingAnswer)Add(scenario, QuestionType.QMAKE_MATCHING, "Associez").Answer;
            matching.Items().Add(new PairNames("Italie", "Rome") { TextFormat = QmakeTextFormat.QMAKE_TXT_TEXT });
            // A pair with "capitale" on both sides gives one find hit but two replacements, which
            // is why Find next yields five hits and Replace all returns 6.
            matching.Items().Add(new PairNames("capitale", "capitale") { TextFormat = QmakeTextFormat.QMAKE_TXT_TEXT });
            return scenario;
        }

        private static Question Add(QmakeScenario scenario, QuestionType type, string text)
        {
            // Only multiple choice questions are created with the second argument true.
            Question q = scenario.NewQuestion(type, type == QuestionType.QMAKE_MULTIANS);
            q.TextFormat = QmakeTextFormat.QMAKE_TXT_TEXT;
            q.Text = text;
            return q;
        }

        [Fact]
        public void QuizGeneratesItsHtmlWithLayoutCssAndImages()
        {
            QmakeSettings settings = new QmakeSettings();
            QmakeScenario scenario = NewScenario(settings);
            string background = Path.Combine(dir, "fond.png");
            // The background image is copied from the images folder beside the program's assembly
            // into the test folder, so generation has to copy it from there into out/media.
            File.WriteAllBytes(background, File.ReadAllBytes(Path.Combine(Path.GetDirectoryName(typeof(QmakeScenario).Assembly.Location), "images", "smile.png")));
            scenario.Layout.BKGround.FileName = background;
            scenario.Layout.InnerCSS = ".class_title { color: #ff0000; }";

            // ShowCreateQuiz: languages, checks, then the options dialog sets the output folder
            Assert.True(new QuizParamsManager(scenario.QuizParams).LoadLanguages(out string langErr), langErr);
            // The default scenario must pass the checks with no warning before generation is run.
            Assert.Empty(scenario.VerifyScenarioForQuiz(true));
            scenario.QuizParams.QuizDir = Path.Combine(dir, "out");
            scenario.QuizParams.QuizFileName = "capitales";

            QmakeQuizGenerator generator = new QmakeQuizGenerator(scenario, settings);
            Assert.True(generator.CreateQuiz(), generator.ErrorMessage);

            List<string> written = scenario.QuizParams.QuizNamesList;
            Assert.All(written, f => Assert.True(File.Exists(f), f));
            Assert.True(File.Exists(scenario.QuizParams.GetMainHTMLFilename()));
            string css = File.ReadAllText(Path.Combine(dir, "out", "styles", "layout.css"));
            Assert.Contains(Path.Combine(dir, "out", "styles", "layout.css"), written);
            // The user's InnerCSS rule for .class_title appears and, by the next check, appears on
            // exactly one line, so it replaced the generated rule instead of being added next to
            // it.
            Assert.Contains(".class_title { color: #ff0000; }", css);           // the user's rule replaces the generated one
            Assert.Single(css.Split('\n'), l => l.TrimStart().StartsWith(".class_title"));
            Assert.Contains(".class_qst_format", css);                         // generated rules the user did not write stay
            Assert.True(File.Exists(Path.Combine(dir, "out", "media", "fond.png")));
            Assert.Contains(Path.Combine(dir, "out", "media", "fond.png"), written);
        }

        [Fact]
        public void FindAndReplaceChangeTheTextsOfQuestionsAndAnswers()
        {
            QmakeScenario scenario = NewScenario();
            QmakeSearchTextParams searchParams = new QmakeSearchTextParams { Mode = QmakeSearchMode.FIND, Scenario = scenario, TextToFind = "CAPITALE" };
            QmakeSearchText search = new QmakeSearchText();

            // Find next: question 1, the true/false sentence of question 2, question 3, the fill-gap phrase of question 4, the pair of question 5
            search.Init(searchParams);
            List<string> found = new List<string>();
            // The limit of ten rounds ends the loop if Search kept returning true, and the assert
            // then fails on more than five hits.
            for (int i = 0; i < 10 && search.Search(); i++)
            {
                found.Add(searchParams.LastQuestNum + ":" + searchParams.LastAnswerNum);
            }
            Assert.Equal(new[] { "1:0", "2:1", "3:0", "4:1", "5:2" }, found);

            // Replace all
            searchParams.Mode = QmakeSearchMode.REPLACE;
            searchParams.TextToReplace = "ville";
            search.Init(searchParams);
            // Six replacements: questions 1 and 3, the true/false sentence, the fill-gap phrase
            // and both sides of the second pair; the replacement text is written as given, so
            // "Capitale" becomes lowercase "ville".
            Assert.Equal(6, search.ReplaceAll());
            Assert.Equal("ville de la France ?", scenario.Questions[1].Text);
            Assert.Equal("La ville de l'Italie est Rome", ((BooleanItem)scenario.Questions[2].Answer.Items()[0]).Sentence);
            Assert.Equal("Decrivez la ville de votre pays.", scenario.Questions[3].Text);
            Assert.Equal("La ville de l'Espagne est [Madrid]", ((FillGapAnswer)scenario.Questions[4].Answer).Phrase);
            PairNames pair = (PairNames)scenario.Questions[5].Answer.Items()[1];
            Assert.Equal("ville", pair.LeftItem);
            Assert.Equal("ville", pair.RightItem);
        }

        [Fact]
        public void LayoutSavesToXqsAndOpensAgain()
        {
            QmakeScenario scenario = NewScenario();
            Assert.Equal("default", scenario.Layout.Name);
            Assert.Equal(8, scenario.Layout.Formats.Count);

            scenario.Layout.Name = "Mon style";
            scenario.Layout.QstFormat.Font.Point = 18;
            scenario.Layout.QstFeedbackTableFormat.BorderWidth = 3;
            scenario.Layout.InnerCSS = "h1 { margin: 0; }";
            string file = Path.Combine(dir, "style.xqs");
            Assert.True(scenario.SaveLayout(file));

            scenario.NewLayout();
            // After NewLayout the question font is back at its default 12 points, so the 18 read
            // next can only come from the file.
            Assert.Equal(12, scenario.Layout.QstFormat.Font.Point);
            Assert.True(scenario.OpenLayout(file));
            Assert.Equal("Mon style", scenario.Layout.Name);
            Assert.Equal(8, scenario.Layout.Formats.Count);
            Assert.Equal(18, scenario.Layout.QstFormat.Font.Point);
            Assert.Equal(3, scenario.Layout.QstFeedbackTableFormat.BorderWidth);
            Assert.Equal("h1 { margin: 0; }", scenario.Layout.InnerCSS);
        }

        [Theory]
        [InlineData(QmakeFilterType.QMAKE_FILTER_QST_NONE, 0, 0, 0, new short[] { 1, 2, 3, 4, 5 })]
        [InlineData(QmakeFilterType.QMAKE_FILTER_QST_ODD, 0, 0, 0, new short[] { 1, 3, 5 })]
        [InlineData(QmakeFilterType.QMAKE_FILTER_QST_EVEN, 0, 0, 0, new short[] { 2, 4 })]
        [InlineData(QmakeFilterType.QMAKE_FILTER_QST_MIN_MAX, 2, 4, 0, new short[] { 2, 3, 4 })]
        public void QuestionFilterKeepsTheChosenQuestions(QmakeFilterType type, int min, int max, int num, short[] expected)
        {
            QmakeScenario scenario = NewScenario();
            scenario.QuizParams.Filter.Type = type;
            scenario.QuizParams.Filter.QstMin = min;
            scenario.QuizParams.Filter.QstMax = max;
            scenario.QuizParams.Filter.QstNum = num;

            scenario.ComputeQuestionsFiltering();

            Assert.Equal(expected, scenario.Questions.Cast<Question>().Where(q => q.IsIncludedByFilter).Select(q => q.Num));
        }

        [Fact]
        public void RandomFilterKeepsThatManyDifferentIncludedQuestions()
        {
            QmakeScenario scenario = NewScenario();
            // The boolean question is excluded, so the subset of 3 must be drawn from the four
            // included questions 1, 3, 4 and 5.
            scenario.Questions[2].Include = false;
            scenario.QuizParams.Filter.Type = QmakeFilterType.QMAKE_FILTER_QST_SUBSET;
            scenario.QuizParams.Filter.QstNum = 3;

            scenario.ComputeQuestionsFiltering();

            List<Question> kept = scenario.Questions.Cast<Question>().Where(q => q.IsIncludedByFilter).ToList();
            Assert.Equal(3, kept.Count);
            Assert.All(kept, q => Assert.True(q.Include));
        }

        [Fact]
        public void ChecksBeforeGenerationReportTheQuestionsToMend()
        {
            QmakeScenario scenario = NewScenario();
            scenario.Title = "";
            ChoiceAnswer noRight = (ChoiceAnswer)Add(scenario, QuestionType.QMAKE_MULTIANS, "Sans bonne reponse").Answer;
            noRight.NewAnswer(ChoiceAnswerType.QMAKE_ANS_TYPE_RW, "A", true, false, 0, 0, "", "", QmakeTextFormat.QMAKE_TXT_TEXT);
            ChoiceAnswer twoRight = (ChoiceAnswer)Add(scenario, QuestionType.QMAKE_MULTIANS, "Deux bonnes reponses").Answer;
            twoRight.NewAnswer(ChoiceAnswerType.QMAKE_ANS_TYPE_RW, "A", true, true, 1, 0, "", "", QmakeTextFormat.QMAKE_TXT_TEXT);
            twoRight.NewAnswer(ChoiceAnswerType.QMAKE_ANS_TYPE_RW, "B", true, true, 1, 0, "", "", QmakeTextFormat.QMAKE_TXT_TEXT);
            Add(scenario, QuestionType.QMAKE_BOOLEAN, "");

            // Each warning is turned into "question:answer:message" so that the whole list, its
            // order included, is compared at once.
            List<string> warnings = scenario.VerifyScenarioForQuiz(true).Select(w => w.question + ":" + w.answer + ":" + w.message).ToList();

            // Question 0 stands for the quiz itself; the three added questions are numbered 6, 7
            // and 8 after the five of NewScenario, and the five well-formed questions raise no
            // warning.
            Assert.Equal(new[] { "0:0:WARN_TITLE_EMPTY", "6:0:WARN_WITHOUT_CORRECT_ANSWER", "7:0:WARN_ONLY_ONE_CORRECT_ANSWER", "8:0:WARN_TEXT_QUEST_EMPTY" }, warnings);
        }

        [Fact]
        public void MessagesComeFromTheFrenchStringTable()
        {
            // The warning text is read by its key from the dialog's resource table, which returns
            // the French string.
            Assert.Equal("Aucune question du fichier ne restera incluse dans le quiz !", GUI.DLG.ResourceManager.GetString("WARN_ALL_QUESTIONS_EXCLUDED"));
        }
    }
}
