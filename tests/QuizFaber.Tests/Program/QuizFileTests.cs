/*
 * Tests the quiz file round trips of the editor: building a full quiz, saving it, encrypting it,
 * keeping and restoring a backup, and exporting custom question types, options and valuation
 * tables as XML. Each test builds its quiz through NewQuiz, writes it into the test's own
 * temporary folder and reads it back through Open, which uses a fresh QmakeScenario each time so
 * that nothing carries over in memory. The questions are read through a 1-based indexer, so
 * Questions[1] is the first question and Questions[7] the custom one.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using QuizFaber.Common.Utils;
using QuizFaber.Loader;
using QuizFaber.Model.Layouts;
using QuizFaber.Model.Questions;
using QuizFaber.Model.Quiz;
using Xunit;

namespace QuizFaber.Tests
{
    // File > New / Open / Save / Save as, custom question types and the options tables,
    // through QmakeScenario as the main window calls it
    [Collection("QuizFiles")] // the quizzes share the temporary folder of the embedded images
    public class QuizFileTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own uniquely named
        /// folder and saved files never collide between tests.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "qf_file_" + Guid.NewGuid().ToString("N"));

        public QuizFileTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            // Recursive delete, so the saved quizzes, the .qbk backups and the exported XML files
            // all go with the folder.
            Directory.Delete(dir, true);
        }

        // a new quiz with a question of every type, categories, a custom type, slides, an embedded image,
        // options, valuation, filter and layout changed from their defaults
        internal static QmakeScenario NewQuiz()
        {
            QmakeScenario scenario = new QmakeScenario(new QmakeSettings());
            scenario.Title = "Quiz complet";
            scenario.Quiz.IntroTextFormat = QmakeTextFormat.QMAKE_TXT_HTML;
            scenario.IntroText = "<p>Bienvenue</p>";
            // The epilogue is stored as RTF; the round trip test turns it back into plain text and
            // expects "Au revoir" after trimming.
            scenario.EpilogueText = "{\\rtf1\\ansi Au revoir\\par\r\n}";
            scenario.AddCategory(new Category("Geo") { Description = "Geographie", MaxQuestForQuiz = 2, IsRandom = true });

            // The icon bytes, the parameter type and the CSS file name are what the custom type
            // export test checks after import.
            CustomQuestionType slider = new CustomQuestionType { Name = "Slider", IconData = new byte[] { 1, 2, 3 }, HtmlCode = "<div id='s'></div>" };
            slider.Parameters.Add(new CustomParameter("max", CustomParameterType.INTEGER, "10", false));
            slider.CssItems.Items.Add(new CustomHeadTag { FileName = "slider.css", Content = ".s{}", ContentType = HtmlHeadTagType.CSS_TYPE });
            scenario.CustomQst.AddCustomQuestion(slider);

            // Questions are numbered in the order they are added, so this one is Questions[1] and
            // the custom question at the end is Questions[7].
            Question choice = scenario.NewQuestion(QuestionType.QMAKE_MULTIANS, true);
            choice.TextFormat = QmakeTextFormat.QMAKE_TXT_RTF;
            choice.Text = "{\\rtf1\\ansi Capitale de l'{\\b Italie} ?\\par\r\n}";
            choice.CategoryName = "Geo";
            choice.Weight = 3;
            choice.TimeToAnswer = 20;
            ChoiceAnswer ca = (ChoiceAnswer)choice.Answer;
            // The fourth argument is the correct flag and the first number the points in, as the
            // reopened quiz shows: Rome comes back correct with hint "Le Colisee", and for the
            // second question "4" comes back with PointsIn -2.
            ca.NewAnswer(ChoiceAnswerType.QMAKE_ANS_TYPE_RW, "Rome", true, true, 1, 0, "Le Colisee", "Oui", QmakeTextFormat.QMAKE_TXT_TEXT);
            ca.NewAnswer(ChoiceAnswerType.QMAKE_ANS_TYPE_RW, "Milan", true, false, 0, 0, "", "Non", QmakeTextFormat.QMAKE_TXT_TEXT);
            // The 4 by 3 bitmap is written out as a media file; the round trip test reads that
            // file's bytes before saving and compares them with the reopened question's image.
            choice.NewMultimedia(new Bitmap(4, 3));
            choice.QuestionSlides.AddSlide(new Slide { Name = "intro", Text = "Avant", Timeout = 5, Doc = new SlideDoc { LinkName = "doc", DocFileName = "a.pdf" } });

            Question points = scenario.NewQuestion(QuestionType.QMAKE_MULTIANS, false);
            points.Text = "Nombres premiers";
            ChoiceAnswer pa = (ChoiceAnswer)points.Answer;
            pa.NewAnswer(ChoiceAnswerType.QMAKE_ANS_TYPE_PT, "2", false, true, 5, -1, "", "", QmakeTextFormat.QMAKE_TXT_TEXT);
            pa.NewAnswer(ChoiceAnswerType.QMAKE_ANS_TYPE_PT, "4", false, false, -2, 0, "", "", QmakeTextFormat.QMAKE_TXT_TEXT);

            BooleanAnswer ba = (BooleanAnswer)scenario.NewQuestion(QuestionType.QMAKE_BOOLEAN, false).Answer;
            ba.Items().Add(new BooleanItem("Le ciel est bleu", true) { TextFormat = QmakeTextFormat.QMAKE_TXT_TEXT });
            // A sentence of only two spaces must survive saving and opening unchanged, not be
            // trimmed or dropped.
            ba.Items().Add(new BooleanItem("  ", false));

            scenario.NewQuestion(QuestionType.QMAKE_OPENANS, false).Text = "Decrivez votre ville";

            FillGapAnswer fa = (FillGapAnswer)scenario.NewQuestion(QuestionType.QMAKE_FILLGAP, false).Answer;
            fa.Phrase = "Le [chat] mange la [souris,pomme]";
            fa.Type = FillGapAnswerType.QMAKE_FILLGAP_TYPE_OPEN;
            fa.TextFormat = QmakeTextFormat.QMAKE_TXT_TEXT;

            MatchingAnswer ma = (MatchingAnswer)scenario.NewQuestion(QuestionType.QMAKE_MATCHING, false).Answer;
            ma.Items().Add(new PairNames("Italie", "Rome"));
            ma.LeftIsFixed = true;

            Question custom = scenario.NewQuestion(QuestionType.QMAKE_CUSTOMQST, false);
            CustomAnswer cua = (CustomAnswer)custom.Answer;
            cua.Name = "Slider";
            // InitParams must run before SetParamValue so that the "max" parameter of the slider
            // type exists; the reopened answer must give "7", not the type's default "10".
            cua.InitParams(slider);
            cua.SetParamValue("max", "7");
            // An excluded question must stay excluded after reopening.
            custom.Include = false;

            scenario.Options.MaxVoto = 30;
            scenario.Options.RoundVoto = 0.5f;
            scenario.Options.Questions.QuestSlide = true;
            scenario.Options.Saving.PortNum = 3313;
            scenario.Options.Points.CorrectPoints = 1.5m;
            scenario.Options.Valuation.Items.Add(new QmakeMarkRemark { FromMark = 0, ToMark = 5.5f, Rem = "Insuffisant", Link = "http://localhost/" });
            scenario.QuizParams.Filter.Type = QmakeFilterType.QMAKE_FILTER_QST_MIN_MAX;
            scenario.QuizParams.Filter.QstMax = 4;
            scenario.QuizParams.QuizDir = "/tmp/quiz";
            scenario.Layout.PageWidth = 80;
            scenario.Layout.QstFormat.Font.Point = 16;
            scenario.Layout.QstFeedbackTableFormat.BorderWidth = 3;
            scenario.Layout.BKGround.BgData = new byte[] { 9, 8, 7 };
            return scenario;
        }

        internal static QmakeScenario Open(string fileName, string password = null)
        {
            QmakeScenario scenario = new QmakeScenario(new QmakeSettings());
            // No password means an empty string and the second flag false; any password, even an
            // empty one, sets the flag.
            QmakeOpenStoreFileParams fileParams = new QmakeOpenStoreFileParams(password ?? "", password != null) { FileName = fileName };
            scenario.Open(fileParams, null);
            return scenario;
        }

        // the file without its header comments (program version and date)
        private static string Body(string fileName)
        {
            // The non-greedy match removes each comment on its own: for "<!-- v --><a/><!-- d -->"
            // it leaves "<a/>", where a greedy one would drop everything. Without the single-line
            // option "." does not match line breaks, so only comments on one line are removed.
            return Regex.Replace(File.ReadAllText(fileName), "<!--.*?-->", "");
        }

        [Fact]
        public void NewQuizSavesAndOpensBackTheSame()
        {
            QmakeScenario scenario = NewQuiz();
            string file = Path.Combine(dir, "quiz.xqz");
            // The image bytes are taken from the unsaved quiz so they can be compared with the
            // file the reopened quiz points to.
            byte[] image = File.ReadAllBytes(scenario.Questions[1].MediaObjects[0].FileName);
            Assert.True(scenario.SaveAs(file, false), scenario.ErrorMessage);

            QmakeScenario opened = Open(file);

            Assert.True(opened.IsOpened, opened.ErrorMessage);
            Assert.Equal(file, opened.Filename);
            Assert.Equal(new List<QuestionType> { QuestionType.QMAKE_MULTIANS, QuestionType.QMAKE_MULTIANS, QuestionType.QMAKE_BOOLEAN, QuestionType.QMAKE_OPENANS,
                QuestionType.QMAKE_FILLGAP, QuestionType.QMAKE_MATCHING, QuestionType.QMAKE_CUSTOMQST }, opened.Questions.Cast<Question>().Select(q => q.Type).ToList());
            Question choice = opened.Questions[1];
            Assert.Equal(scenario.Questions[1].Text, choice.Text);
            Assert.Equal(new[] { true, false }, choice.Answer.Items().Cast<ChoiceAnswerItem>().Select(a => a.Correct));
            Assert.Equal("Le Colisee", ((ChoiceAnswerItem)choice.Answer.Items()[0]).Hint);
            Assert.Equal(image, File.ReadAllBytes(choice.MediaObjects[0].FileName));
            Assert.Equal(5, choice.QuestionSlides.Find("intro").Timeout);
            Assert.Equal(-2, ((ChoiceAnswerItem)opened.Questions[2].Answer.Items()[1]).PointsIn);
            Assert.Equal("  ", ((BooleanItem)opened.Questions[3].Answer.Items()[1]).Sentence);
            Assert.Equal(FillGapAnswerType.QMAKE_FILLGAP_TYPE_OPEN, ((FillGapAnswer)opened.Questions[5].Answer).Type);
            Assert.Equal("7", ((CustomAnswer)opened.Questions[7].Answer).GetParamValue("max"));
            Assert.False(opened.Questions[7].Include);
            Assert.Equal("Au revoir", Utility.RtfToTextBasic(opened.EpilogueText).Trim());
            // The reopened categories are "Geo" followed by "Standard", in that order.
            Assert.Equal(new[] { "Geo", "Standard" }, opened.Categories.Items.Select(c => c.Name));
            Assert.Equal(".s{}", opened.CustomQst.Find("Slider").CssItems.Items[0].Content);
            Assert.Equal(5.5f, opened.Options.Valuation.Items[0].ToMark);
            Assert.Equal(16, opened.Layout.QstFormat.Font.Point);
            Assert.Equal(QmakeFilterType.QMAKE_FILTER_QST_MIN_MAX, opened.QuizParams.Filter.Type);

            // and everything else: the reopened quiz saves to the same file
            string again = Path.Combine(dir, "again.xqz");
            // Saving the reopened quiz again and comparing the bodies catches any field the
            // asserts above do not check, without depending on the version and date comments.
            Assert.True(opened.SaveAs(again, false));
            Assert.Equal(Body(file), Body(again));
        }

        [Fact]
        public void QuizSavedWithAPasswordIsEncryptedAndOpensWithIt()
        {
            QmakeScenario scenario = NewQuiz();
            scenario.IsCrypted = true;
            scenario.Password = "s3cret";
            string file = Path.Combine(dir, "secret.xqz");
            Assert.True(scenario.SaveAs(file, false), scenario.ErrorMessage);

            // Both checks are needed: the file is seen as encrypted, and the question text does
            // not appear in clear.
            Assert.True(Utility.IsEncrypted(file));
            Assert.DoesNotContain("Capitale", File.ReadAllText(file));

            QmakeScenario opened = Open(file, "s3cret");
            Assert.True(opened.IsOpened, opened.ErrorMessage);
            Assert.True(opened.IsCrypted);
            Assert.Equal("Quiz complet", opened.Title);
            Assert.Equal(7, opened.NumOfQuestions);
        }

        [Fact]
        public void WrongPasswordDoesNotOpenTheQuiz()
        {
            QmakeScenario scenario = NewQuiz();
            scenario.IsCrypted = true;
            scenario.Password = "s3cret";
            string file = Path.Combine(dir, "secret.xqz");
            scenario.SaveAs(file, false);

            // The password differs from the saved one only in the case of its first letter, so the
            // check must be case sensitive.
            QmakeScenario opened = Open(file, "S3cret");

            Assert.False(opened.IsOpened);
            Assert.True(opened.HasError);
            // A failed open leaves the scenario empty rather than partly loaded.
            Assert.Equal(0, opened.NumOfQuestions);
        }

        [Fact]
        public void SavingKeepsABackupThatRestoresTheQuiz()
        {
            QmakeScenario scenario = NewQuiz();
            string file = Path.Combine(dir, "quiz.xqz");
            scenario.SaveAs(file, false);
            scenario.Title = "Modifie";
            // This save follows a first one, and afterwards exactly one "quiz_*.qbk" file exists
            // in the folder; Single fails on none or several.
            Assert.True(scenario.Save(true, false));

            string backup = Directory.GetFiles(dir, "quiz_*.qbk").Single();
            // The backup holds the quiz as it was before the title change, so it still reads "Quiz
            // complet".
            QmakeScenario restored = Open(backup);
            Assert.True(restored.IsBackupFile());
            Assert.Equal("Quiz complet", restored.Title);
            Assert.Equal(Path.Combine(dir, "quiz.xqz"), restored.GetRestoreFileName());

            // Saving the backup in restore mode and opening the file it names again must give back
            // the old title.
            Assert.True(restored.Save(false, true));
            Assert.Equal("Quiz complet", Open(restored.Filename).Title);
        }

        [Fact]
        public void CustomQuestionTypeExportsAndImportsAsXml()
        {
            CustomQuestionType slider = NewQuiz().CustomQst.Find("Slider");
            string file = Path.Combine(dir, "slider.xml");
            Assert.True(new CustomQstLoader(slider).ExportCustomQst(file));

            CustomQuestionType imported = new CustomQuestionType();
            // Importing into an empty CustomQuestionType shows that every checked field comes from
            // the XML and not from the source object.
            Assert.True(new CustomQstLoader(imported).ImportCustomQst(file));

            Assert.Equal("Slider", imported.Name);
            Assert.Equal(new byte[] { 1, 2, 3 }, imported.IconData);
            Assert.Equal(CustomParameterType.INTEGER, imported.Parameters.Single().Type);
            Assert.Equal("slider.css", imported.CssItems.Items.Single().FileName);
        }

        [Fact]
        public void OptionsAndValuationTableExportAndImportAsXml()
        {
            QmakeOptions options = NewQuiz().Options;
            string optionsFile = Path.Combine(dir, "options.xml");
            string valuationFile = Path.Combine(dir, "valuation.xml");
            Assert.True(new OptionsLoader(options).ExportOptions(optionsFile));
            // Options and valuation go to separate files and are imported into separate fresh
            // QmakeOptions, so each file is checked on its own.
            Assert.True(new ValuationLoader(options).ExportValuation(valuationFile));

            QmakeOptions imported = new QmakeOptions();
            Assert.True(new OptionsLoader(imported).ImportOptions(optionsFile));
            Assert.Equal(30, imported.MaxVoto);
            Assert.Equal(3313, imported.Saving.PortNum);
            Assert.Equal(1.5m, imported.Points.CorrectPoints);
            Assert.True(imported.Questions.QuestSlide);

            QmakeOptions other = new QmakeOptions();
            Assert.True(new ValuationLoader(other).ImportValuation(valuationFile));
            // Single also shows that a fresh QmakeOptions starts with no valuation items, or the
            // import would have added to them.
            Assert.Equal("Insuffisant", other.Valuation.Items.Single().Rem);
        }
    }
}
