/*
 * Drives the settings, question, answer, category and slide property dialogs as the main window
 * would. Each test builds its model objects, calls Init, shows the form, sets named controls
 * through Find and clicks OK, then checks what the dialog wrote back into those same objects.
 * Clicks that can raise a message box go through WithMessageBoxes, which returns the texts that
 * were shown, so a refused OK can be checked by its message. A per-test temporary folder serves as
 * the working directory and holds the saved quiz. Dispose removes that folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using QuizFaber.GUI;
using QuizFaber.GUI.LocalProperty;
using QuizFaber.Model.Layouts;
using QuizFaber.Model.Questions;
using Xunit;
using static QuizFaber.Tests.Dialogs.DialogDriver;

namespace QuizFaber.Tests.Dialogs
{
    // Tools > Options, question and answer properties, categories and slides:
    // the dialogs driven as the main window calls them
    [Collection("QuizFiles")] // a quiz is saved
    public class PropertyDialogsTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own folder under a
        /// fresh GUID name.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "qf_dlg_" + Guid.NewGuid().ToString("N"));

        public PropertyDialogsTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            // The delete is recursive, so it also removes the quiz file saved by the category
            // test.
            Directory.Delete(dir, true);
        }

        [Fact]
        public void SettingsRefuseAMissingFolderThenWriteBackAndGiveTheCharsetToTheQuiz()
        {
            QmakeSettings settings = new QmakeSettings();
            // There are two browsers and Firefox is the default, so removing the second one later
            // removes the default browser.
            settings.Browsers.Add("Chromium", "/usr/bin/chromium", "", "");
            settings.Browsers.Add("Firefox", "/usr/bin/firefox", "", "");
            settings.Browsers.DefBrowserName = "Firefox";
            QmakeScenario scenario = new QmakeScenario(settings);
            SettingsDlg dlg = new SettingsDlg();
            // The quiz and layout come from the scenario, so the charset chosen below lands in the
            // scenario's quiz parameters rather than in the settings.
            dlg.Init(settings, scenario.Quiz, scenario.Layout);
            dlg.Show(); // a button clicks only on a shown form

            Find<TextBox>(dlg, "tbWorkingDir").Text = Path.Combine(dir, "missing");
            // A folder that does not exist shows exactly one message box with the
            // DLG_DIR_NOT_FOUND text, and the dialog is not closed with OK.
            Assert.Equal(DLG.ResourceManager.GetString("DLG_DIR_NOT_FOUND"), Assert.Single(WithMessageBoxes(() => Find<Button>(dlg, "btnOK").PerformClick())));
            Assert.NotEqual(DialogResult.OK, dlg.DialogResult);

            Find<TextBox>(dlg, "tbWorkingDir").Text = dir;
            Find<ComboBox>(dlg, "cbQuestType").SelectedIndex = 0; // a single right answer
            Find<ComboBox>(dlg, "cbCharset").Text = "utf-8";
            Find<TabControl>(dlg, "tabControl").SelectedIndex = 2; // the browsers
            // Items follow the order they were added in, so index 1 is Firefox.
            Find<ListView>(dlg, "lvBrowsers").Items[1].Selected = true;
            Find<Button>(dlg, "btnRemove").PerformClick();
            Find<Button>(dlg, "btnOK").PerformClick();

            Assert.Equal(DialogResult.OK, dlg.DialogResult);
            Assert.Equal(dir, settings.WorkingDir);
            // The first entry of the question type list is stored as the multiple answer type with
            // DefSingleAns set, not as a type of its own.
            Assert.Equal(QuestionType.QMAKE_MULTIANS, settings.DefaultTypeOfQuest);
            Assert.True(settings.DefSingleAns);
            Assert.Equal("Chromium", Assert.Single(settings.Browsers.List).Name);
            Assert.Equal("", settings.Browsers.DefBrowserName); // the removed one launched the quiz: now the system's
            Assert.Equal("utf-8", scenario.Quiz.QuizParams.DefCharset);
        }

        [Fact]
        public void QuestionPropertiesChangeCategoryAndConvertTheTexts()
        {
            Categories categories = new Categories();
            categories.AddCategory(new Category("Geo"));
            // The remark is HTML, so switching the format to plain text has markup to strip.
            Question question = new Question(1) { TextFormat = QmakeTextFormat.QMAKE_TXT_HTML, Remark = "<b>Bravo</b>" };
            QuestPropertyDlg dlg = new QuestPropertyDlg(true, false);
            dlg.Init(question, new QuizFaber.Layout.QmakeLayout("DejaVu Sans"), categories);
            dlg.Show(); // a button clicks only on a shown form

            // The category combo holds the category names, so selecting by the string works.
            Find<ComboBox>(dlg, "cbCategory").SelectedItem = "Geo";
            Find<NumericUpDown>(dlg, "nudWeight").Value = 3;
            Find<ComboBox>(dlg, "cbFormat").SelectedIndex = (int)QmakeTextFormat.QMAKE_TXT_TEXT;
            Find<Button>(dlg, "btnOK").PerformClick();

            Assert.Equal(DialogResult.OK, dlg.DialogResult);
            Assert.Equal("Geo", question.CategoryName);
            Assert.Equal(3, question.Weight);
            Assert.Equal(QmakeTextFormat.QMAKE_TXT_TEXT, question.TextFormat);
            // Converting from HTML to text drops the tags, and Trim tolerates whitespace the
            // conversion leaves around the text.
            Assert.Equal("Bravo", question.Remark.Trim());
        }

        [Fact]
        public void AnswerPropertiesByPointsConvertTheText()
        {
            ChoiceAnswerItem answer = new ChoiceAnswerItem("<b>Paris</b>", "", "", 1, 0, false, QmakeTextFormat.QMAKE_TXT_HTML);
            AnsPropertyDlg dlg = new AnsPropertyDlg(true);
            dlg.Init(answer, new QuizFaber.Layout.QmakeLayout("DejaVu Sans"));
            dlg.Show(); // a button clicks only on a shown form

            // When the dialog is built with true, the Correct check box is disabled and only the
            // points can be edited.
            Assert.False(Find<CheckBox>(dlg, "cbCorrect").Enabled);
            Find<NumericUpDown>(dlg, "nudPointsOut").Value = -2;
            Find<TextBox>(dlg, "tbRemark").Text = "Capitale";
            Find<ComboBox>(dlg, "cbFormat").SelectedIndex = (int)QmakeTextFormat.QMAKE_TXT_TEXT;
            Find<Button>(dlg, "btnOK").PerformClick();

            Assert.Equal(-2, answer.PointsOut);
            Assert.Equal("Capitale", answer.Remark);
            Assert.Equal(QmakeTextFormat.QMAKE_TXT_TEXT, answer.TextFormat);
            // The item's own text is converted together with its format, so the bold tags are
            // removed.
            Assert.Equal("Paris", answer.Text.Trim());
        }

        [Fact]
        public void NewCategoryNeedsANameAndAnEditedOneReachesTheSavedQuiz()
        {
            CategoryDlg dlg = new CategoryDlg();
            dlg.Init(new Category());
            dlg.Show(); // a button clicks only on a shown form
            // A category with no name gets exactly one message box on OK and the dialog stays
            // open.
            Assert.Single(WithMessageBoxes(() => Find<Button>(dlg, "btnOK").PerformClick()));
            Assert.NotEqual(DialogResult.OK, dlg.DialogResult);
            // The dialog is closed before the variable is reused, so the first form does not
            // linger while the second is driven.
            dlg.Close();

            QmakeScenario scenario = new QmakeScenario(new QmakeSettings());
            scenario.AddCategory(new Category("Geo"));
            dlg = new CategoryDlg();
            // FindCategory returns the scenario's own category object, so edits made by the dialog
            // reach the quiz that is saved below.
            dlg.Init(scenario.FindCategory("Geo"));
            dlg.Show(); // a button clicks only on a shown form
            Assert.True(Find<TextBox>(dlg, "tbName").ReadOnly); // the questions name their category
            Find<TextBox>(dlg, "tbDescription").Text = "Capitales";
            Find<NumericUpDown>(dlg, "nudMaxQuest").Value = 2;
            Find<CheckBox>(dlg, "cbRandom").Checked = true;
            Find<Button>(dlg, "btnOK").PerformClick();
            string file = Path.Combine(dir, "cat.xqz");
            // On failure, ErrorMessage becomes the assertion message.
            Assert.True(scenario.SaveAs(file, false), scenario.ErrorMessage);

            // Reopening the file checks that the description, the limit and the random flag
            // survive saving and loading.
            Category saved = QuizFileTests.Open(file).FindCategory("Geo");
            Assert.Equal("Capitales", saved.Description);
            Assert.Equal(2, saved.MaxQuestForQuiz);
            Assert.True(saved.IsRandom);
        }

        [Fact]
        public void SlideNameTakenElsewhereIsRefused()
        {
            Slide slide = new Slide { Name = "Intro" };
            SlideDlg dlg = new SlideDlg();
            // The list of names includes the slide's own name, Intro, along with Carte.
            dlg.Init(new QmakeSettings(), slide, 3, new List<string> { "Intro", "Carte" }, 1);
            dlg.Show(); // a button clicks only on a shown form

            Find<TextBox>(dlg, "tbName").Text = "carte";
            // The comparison ignores case, so "carte" clashes with "Carte". The refusal shows one
            // message and leaves the slide's name unchanged.
            Assert.Equal(DLG.ResourceManager.GetString("ERR_SLIDE_ALREADY_EXIST"), Assert.Single(WithMessageBoxes(() => Find<Button>(dlg, "btnOK").PerformClick())));
            Assert.Equal("Intro", slide.Name);

            Find<TextBox>(dlg, "tbName").Text = "Suite";
            Find<NumericUpDown>(dlg, "nudQuestion").Value = 3;
            Find<Button>(dlg, "btnOK").PerformClick();
            Assert.Equal(DialogResult.OK, dlg.DialogResult);
            Assert.Equal("Suite", slide.Name);
            // The question number chosen in the dialog is exposed through QstNum rather than
            // written into the slide.
            Assert.Equal(3, dlg.QstNum);
        }
    }
}
