/*
 * Drives three WinForms dialogs the way the main window uses them. The creation dialog's choices
 * must reach the generated quiz files. The find/replace dialog steps through matches and then
 * replaces them all. The warnings list returns the question and answer of the selected row.
 * NewScenario builds a scenario with one layout and, for each text, a multiple-answer question
 * with two answers; the first answer contains "capitale". Each dialog is shown before its buttons
 * are clicked. DialogDriver.WithMessageBoxes collects the texts of the message boxes a click
 * raises, so they can be compared with resource strings. The class belongs to the QuizFiles xUnit
 * collection, so it does not run in parallel with other classes in that collection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using QuizFaber.GUI;
using QuizFaber.GUI.MakeQuiz;
using QuizFaber.Model.Layouts;
using QuizFaber.Model.Questions;
using QuizFaber.Search;
using Xunit;

namespace QuizFaber.Tests.Dialogs
{
    // Quiz > Create quiz in HTML (warnings list, creation dialog) and Edit > Find/Replace,
    // driven as the main window calls the dialogs
    [Collection("QuizFiles")]
    public class CreateQuizDialogsTests : IDisposable
    {
        /// <summary>
        /// Only the creation test writes here (its quiz goes to the out subfolder), so Dispose
        /// checks that the folder exists before deleting it.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "qf_createdlg_" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(dir))
            {
                Directory.Delete(dir, true);
            }
        }

        private static QmakeScenario NewScenario(params string[] texts)
        {
            QmakeScenario scenario = new QmakeScenario(new QmakeSettings());
            scenario.NewLayout();
            scenario.Title = "Capitales";
            foreach (string text in texts)
            {
                Question q = scenario.NewQuestion(QuestionType.QMAKE_MULTIANS, true);
                q.TextFormat = QmakeTextFormat.QMAKE_TXT_TEXT;
                q.Text = text;
                ChoiceAnswer ans = (ChoiceAnswer)q.Answer;
                // "Paris, capitale" is the answer-level match that the find test expects as 1:1
                // and that replace all rewrites.
                ans.NewAnswer(ChoiceAnswerType.QMAKE_ANS_TYPE_RW, "Paris, capitale", true, true, 1, 0, "", "", QmakeTextFormat.QMAKE_TXT_TEXT);
                ans.NewAnswer(ChoiceAnswerType.QMAKE_ANS_TYPE_RW, "Lyon", true, false, 0, 0, "", "", QmakeTextFormat.QMAKE_TXT_TEXT);
            }
            return scenario;
        }

        [Fact]
        public void CreateQuizDlgChoicesReachTheGeneratedQuiz()
        {
            QmakeSettings settings = new QmakeSettings();
            QmakeScenario scenario = NewScenario("Capitale de la France ?");
            // Languages are loaded first so that the dialog's language list contains "francais" to
            // select.
            Assert.True(new QuizParamsManager(scenario.QuizParams).LoadLanguages(out string langErr), langErr);
            using CreateQuizDlg dlg = new CreateQuizDlg();
            dlg.Init(scenario, settings);
            dlg.Show();     // a button clicks only on a shown form
            DialogDriver.Find<TextBox>(dlg, "tbQuizDir").Text = Path.Combine(dir, "out");
            DialogDriver.Find<TextBox>(dlg, "tbQuizName").Text = "Mes capitales";
            DialogDriver.Find<CheckBox>(dlg, "cbShortcut").Checked = true;
            DialogDriver.Find<ComboBox>(dlg, "cbLanguage").SelectedItem = "francais";
            Button ok = DialogDriver.Find<Button>(dlg, "btnOK");

            // the access page may not be the quiz's own index.html
            DialogDriver.Find<TextBox>(dlg, "tbShortcut").Text = "index.html";
            // The name index.html is refused with exactly one ERR_INVALID_FILENAME message, and
            // DialogResult None keeps the dialog open.
            Assert.Equal(new[] { DLG.ResourceManager.GetString("ERR_INVALID_FILENAME") }, DialogDriver.WithMessageBoxes(ok.PerformClick));
            Assert.Equal(DialogResult.None, dlg.DialogResult);

            DialogDriver.Find<TextBox>(dlg, "tbShortcut").Text = "demarrer";
            // A name without an extension is accepted with no message. The generated file later
            // gets the .html extension, as the path below shows.
            Assert.Empty(DialogDriver.WithMessageBoxes(ok.PerformClick));
            Assert.Equal(DialogResult.OK, dlg.DialogResult);

            QmakeQuizGenerator generator = new QmakeQuizGenerator(scenario, settings);
            // The generator reads the choices the dialog wrote into the scenario's parameters.
            // ErrorMessage becomes the failure text if creation fails.
            Assert.True(generator.CreateQuiz(), generator.ErrorMessage);
            string start = Path.Combine(dir, "out", "demarrer.html");
            Assert.Equal(start, scenario.QuizParams.GetMainHTMLFileToOpen());
            Assert.Contains(start, scenario.QuizParams.QuizNamesList);
            // The shortcut page becomes the file to open and redirects to index.html, whose title
            // is the quiz name typed in the dialog.
            Assert.Contains("url=index.html", File.ReadAllText(start));
            Assert.Contains("<title>Mes capitales</title>", File.ReadAllText(Path.Combine(dir, "out", "index.html")));
        }

        [Fact]
        public void FindReplaceDlgFindsNextThenReplacesAll()
        {
            QmakeScenario scenario = NewScenario("Capitale de la France ?", "Ville du nord ?");
            QmakeSearchTextParams searchParams = new QmakeSearchTextParams { Mode = QmakeSearchMode.REPLACE, Scenario = scenario };

            // Find next twice, each time in a new dialog as Edit > Find opens it: question 1, then its first answer
            List<string> found = new List<string>();
            // Each new dialog continues from the position kept in searchParams, so the second
            // search goes past the first match instead of starting over.
            for (int i = 0; i < 2; i++)
            {
                using FindReplaceDlg dlg = new FindReplaceDlg();
                dlg.Init(searchParams);
                dlg.Show();
                DialogDriver.Find<TextBox>(dlg, "tbFind").Text = "capitale";
                DialogDriver.Find<Button>(dlg, "btnFindNext").PerformClick();
                Assert.Equal(DialogResult.OK, dlg.DialogResult);
                // An answer number of 0 stands for the question text itself, and 1 for its first
                // answer.
                found.Add(dlg.NumOfQuestion + ":" + dlg.NumOfAnswer);
            }
            Assert.Equal(new[] { "1:0", "1:1" }, found);

            using FindReplaceDlg replaceDlg = new FindReplaceDlg();
            replaceDlg.Init(searchParams);
            replaceDlg.Show();
            DialogDriver.Find<TextBox>(replaceDlg, "tbReplace").Text = "ville";
            List<string> messages = DialogDriver.WithMessageBoxes(DialogDriver.Find<Button>(replaceDlg, "btnReplaceAll").PerformClick);
            // Replace all makes three replacements: the first question's text and the "Paris,
            // capitale" answer of both questions. "capitale" also matched "Capitale", so the
            // search ignores case.
            Assert.Equal(new[] { string.Format(DLG.ResourceManager.GetString("DLG_NUM_OF_REPLACEMENT"), 3) }, messages);
            // Questions[1] is the first question. The replacement is written exactly as typed, so
            // "Capitale" becomes lowercase "ville".
            Assert.Equal("ville de la France ?", scenario.Questions[1].Text);
            Assert.Equal("Paris, ville", ((ChoiceAnswerItem)scenario.Questions[2].Answer.Items()[0]).Text);
        }

        [Fact]
        public void WarningsListDlgRowGivesQuestionAndAnswer()
        {
            using WarningsListDlg dlg = new WarningsListDlg(true);
            // The first warning has question number 0. The second refers to question 2 and answer
            // 3.
            dlg.Init(new List<QmakeWarning>
            {
                new QmakeWarning(0, "WARN_TITLE_EMPTY"),
                new QmakeWarning(2, "WARN_TEXT_ANS_EMPTY") { answer = 3 },
            });
            dlg.Show();
            ListView list = DialogDriver.Find<ListView>(dlg, "lvWarnings");
            // Column 2 of a row shows the message text looked up from the warning's resource key.
            Assert.Equal(DLG.ResourceManager.GetString("WARN_TEXT_ANS_EMPTY"), list.Items[1].SubItems[2].Text);

            // Selecting the second row and pressing OK returns its question and answer numbers
            // through NumQuest and NumAnswer.
            list.Items[1].Selected = true;
            DialogDriver.Find<Button>(dlg, "btnOK").PerformClick();

            Assert.Equal(DialogResult.OK, dlg.DialogResult);
            Assert.Equal(2, dlg.NumQuest);
            Assert.Equal(3, dlg.NumAnswer);
        }
    }
}
