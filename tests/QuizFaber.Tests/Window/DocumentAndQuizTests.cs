/*
 * Drives the Document and Quiz menus of a main window started fresh for each test with a new quiz,
 * and checks what the handlers leave in the window's private scenario and settings. Click presses
 * a menu item while a UI-thread timer hands each shown form to the first Drive that accepts its
 * type, answers message boxes with a fixed result and records their texts, and closes any other
 * form as a failure. Each Drive fills a dialog and presses a button; the test then reads the quiz
 * model through reflection. Dispose closes the window and deletes the test's temporary folder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using QuizFaber.GUI;
using QuizFaber.GUI.Layout;
using QuizFaber.GUI.MakeQuiz;
using QuizFaber.GUI.QuizOptions;
using QuizFaber.Model.Questions;
using Xunit;
using static QuizFaber.Tests.Dialogs.DialogDriver;

namespace QuizFaber.Tests.Window
{
    // Document and Quiz menus of the main window: what the window's handlers do with the
    // dialogs they open, driven as the user drives them
    [Collection("QuizFiles")]
    public class DocumentAndQuizTests : IDisposable
    {
        /// <summary>
        /// A GUID names a folder for each instance, and xUnit builds one instance per test, so
        /// tests do not share files.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "qf_docquiz_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The window starts in the field initializer; the constructor then opens a new quiz with
        /// any message boxes closed.
        /// </summary>
        private readonly MainForm form = WindowDriver.Start(out _);

        public DocumentAndQuizTests()
        {
            WithMessageBoxes(WindowDriver.Item(form, "nuovoToolStripMenuItem").PerformClick);
        }

        public void Dispose()
        {
            form.Dispose();
            // Only the test that builds a quiz writes into the folder; the check keeps
            // Directory.Delete from throwing for the others.
            if (Directory.Exists(dir))
            {
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// Read on each access, so a test sees the scenario the window holds at that moment, even
        /// if a handler replaced it.
        /// </summary>
        private QmakeScenario Scenario => (QmakeScenario)typeof(MainForm).GetField("scenario", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

        private QmakeSettings Settings => (QmakeSettings)typeof(MainForm).GetField("settings", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

        // drives a dialog of type T with fill; false for a form of another type
        private static Func<Form, bool> Drive<T>(Action<T> fill) where T : Form
        {
            // Click tries the drives in order: the first whose type matches fills the dialog and
            // returns true, which ends the search.
            return f =>
            {
                if (!(f is T dialog))
                {
                    return false;
                }
                fill(dialog);
                return true;
            };
        }

        // clicks the menu item; each form it opens (modal) goes to the first of drives that takes it as soon as it is
        // shown, a message box is answered with answer and its text returned, any other form is closed and makes the
        // test fail; then the events are pumped until done() (a background task)
        private List<string> Click(string item, DialogResult answer, params Func<Form, bool>[] drives)
        {
            // With done always true the wait loop ends at its first check, so only the modal work
            // finished inside PerformClick is waited for.
            return Click(item, answer, () => true, drives);
        }

        private List<string> Click(string item, DialogResult answer, Func<bool> done, params Func<Form, bool>[] drives)
        {
            List<string> texts = new List<string>();
            List<string> unexpected = new List<string>();
            // driven.Add in the filter both tests and marks, so each form is handled once even if
            // it stays visible across ticks.
            HashSet<Form> driven = new HashSet<Form>();
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // The main window is left out, and ToList copies the forms because handling
                    // them closes some.
                    foreach (Form shown in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f != form && driven.Add(f)).ToList())
                    {
                        // Message boxes are known by the type name MessageBoxForm and their text
                        // is read from the private msgbox_text field; setting DialogResult closes
                        // the modal box with that answer.
                        if (shown.GetType().Name == "MessageBoxForm")
                        {
                            texts.Add((string)shown.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(shown));
                            shown.DialogResult = answer;
                        }
                        else if (!drives.Any(drive => drive(shown)))
                        {
                            // An unknown form is closed so the modal call returns, and its type
                            // name is kept for the assertion after the wait.
                            unexpected.Add(shown.GetType().Name);
                            shown.Close();
                        }
                    }
                };
                timer.Start();
                // PerformClick returns only once the modal dialogs it opens are closed, which the
                // timer does.
                WindowDriver.Item(form, item).PerformClick();
                Stopwatch watch = Stopwatch.StartNew();
                // The wait is capped at 60 seconds; a done that never turns true shows up as a
                // failing assertion later.
                while (!done() && watch.Elapsed < TimeSpan.FromSeconds(60))
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
            }
            Assert.Empty(unexpected);
            return texts;
        }

        private void Press(Form dialog, string button)
        {
            Find<Button>(dialog, button).PerformClick();
        }

        // a quiz written in the editor as the user writes it: title, question, one right answer
        private void WriteQuestion(string text, string answer)
        {
            // Title, question text and one answer marked right give the quiz its first question.
            Find<RichTextBox>(form, "tbTitle").Text = "Capitales";
            Find<RichTextBox>(form, "tbQuestion").Text = text;
            Find<RichTextBox>(form, "tbAnswer").Text = answer;
            Find<CheckBox>(form, "cbRightAns").Checked = true;
        }

        [Fact]
        public void DocumentStyleIsKeptOnOkRestoredOnCancelAndNewStyleResetsIt()
        {
            // No message box is expected, so the Cancel answer goes unused; the layout dialog is
            // filled and confirmed.
            Click("stileDocumentoToolStripMenuItem", DialogResult.Cancel, Drive<LayoutDlg>(dlg =>
            {
                Find<TextBox>(dlg, "tbCSS").Text = "h1 { color: #a00000; }";
                Find<TextBox>(dlg, "tbName").Text = "monstyle";
                Press(dlg, "btnOK");
            }));
            // OK copies both the name and the CSS into the scenario's layout.
            Assert.Equal("monstyle", Scenario.Layout.Name);
            Assert.Equal("h1 { color: #a00000; }", Scenario.Layout.InnerCSS);

            Click("stileDocumentoToolStripMenuItem", DialogResult.Cancel, Drive<LayoutDlg>(dlg =>
            {
                Find<TextBox>(dlg, "tbName").Text = "autre";
                Press(dlg, "btnCancel");
            }));
            // Cancel leaves the name from the first dialog.
            Assert.Equal("monstyle", Scenario.Layout.Name);

            // Document > New style, confirmed: the default layout beside the program, a change of the quiz
            Scenario.HasChanges = false;
            // New style asks one question, answered Yes; HasChanges was cleared first so that the
            // reset it makes is seen to mark the quiz changed.
            List<string> asked = Click("nuovoStileToolStripMenuItem", DialogResult.Yes);
            Assert.Single(asked);
            Assert.Equal("default", Scenario.Layout.Name);
            Assert.Equal("", Scenario.Layout.InnerCSS);
            Assert.True(Scenario.HasChanges);
        }

        [Fact]
        public void InitialCommentWrittenInTheEditorGoesIntoTheQuizFinalCommentCancelledDoesNot()
        {
            // The epilogue is saved first, since the cancelled edit must leave it unchanged.
            string epilogue = Scenario.EpilogueText;
            // Clearing HasChanges shows that OK in the editor sets it.
            Scenario.HasChanges = false;
            Click("commentoInizialeToolStripMenuItem", DialogResult.Cancel, Drive<TextEditorDlg>(dlg =>
            {
                Find<RichTextBox>(dlg, "rtbText").Text = "Bienvenue dans le quiz";
                Press(dlg, "btnOK");
            }));
            Assert.Equal("Bienvenue dans le quiz", Scenario.IntroText);
            Assert.True(Scenario.HasChanges);

            Click("commentoFinaleToolStripMenuItem", DialogResult.Cancel, Drive<TextEditorDlg>(dlg =>
            {
                Find<RichTextBox>(dlg, "rtbText").Text = "Au revoir";
                Press(dlg, "btnCancel");
            }));
            Assert.Equal(epilogue, Scenario.EpilogueText);
        }

        [Fact]
        public void WarningChosenInTheListJumpsToItsQuestionAndAnswer()
        {
            WriteQuestion("Capitale de la France ?", "Paris");
            NumericUpDown nudQuestion = Find<NumericUpDown>(form, "nudQuestionNum");
            nudQuestion.Value = 2;      // the spinner adds question 2, left empty
            nudQuestion.Value = 1;

            // Making the HTML quiz finds the empty question 2 and shows the warnings list; picking
            // the warning for question 2, answer 1, and pressing OK moves the editor's spinners
            // there.
            Click("creaQuizInHTMLToolStripMenuItem", DialogResult.Cancel, Drive<WarningsListDlg>(dlg =>
            {
                ListView list = Find<ListView>(dlg, "lvWarnings");
                list.SelectedItems.Clear();
                list.Items.Cast<ListViewItem>().First(i => i.Text == "2" && i.SubItems[1].Text == "1").Selected = true;
                Press(dlg, "btnOK");
            }));
            Assert.Equal(2, nudQuestion.Value);
            Assert.Equal(1, Find<NumericUpDown>(form, "nudAnswerNum").Value);
            // No generator means the quiz was not built.
            Assert.Null(Scenario.QuizGenerator);
        }

        [Fact]
        public void RunBeforeCreatingCreatesTheQuizInTheChosenFolderAndListsItsFiles()
        {
            WriteQuestion("Capitale de la France ?", "Paris");
            string quizDir = Path.Combine(dir, "quiz");
            List<string> listed = null;
            // Running before any build asks whether to build first, answered Yes; done waits until
            // the build has left a generator.
            List<string> asked = Click("eseguiQuizToolStripMenuItem", DialogResult.Yes, () => Scenario.QuizGenerator != null,
                Drive<CreateQuizDlg>(dlg =>
                {
                    Find<TextBox>(dlg, "tbQuizName").Text = "capitales";
                    Find<TextBox>(dlg, "tbQuizDir").Text = quizDir;
                    Find<CheckBox>(dlg, "cbRunAfterMake").Checked = false;   // no browser in a test
                    Find<CheckBox>(dlg, "cbOpenFolder").Checked = false;
                    Press(dlg, "btnOK");
                }),
                Drive<FileListDlg>(dlg =>
                {
                    // The file list is read while its dialog is open, before OK closes it.
                    listed = Find<ListBox>(dlg, "lbFiles").Items.Cast<string>().ToList();
                    Press(dlg, "btnOK");
                }));

            // The only message box is the question about making the quiz first.
            Assert.Equal(new[] { DLG.ResourceManager.GetString("DLG_NEED_MAKE_FIRST") }, asked);
            Assert.NotNull(Scenario.QuizGenerator);
            Assert.False(Scenario.QuizGenerator.HasError, Scenario.QuizGenerator.ErrorMessage);
            Assert.Contains(Path.Combine(quizDir, "index.html"), listed);
            Assert.True(File.Exists(Path.Combine(quizDir, "index.html")));
            // The question text ends up in the first page file under pages.
            Assert.Contains("Capitale de la France ?", File.ReadAllText(Path.Combine(quizDir, "pages", "page_00001.html")));
        }

        [Fact]
        public void PublishBeforeCreatingAsksToCreateFirstAndOpensNoLogin()
        {
            // Answering No leaves the quiz unbuilt and must open no other form: a login dialog
            // would be closed by Click and fail the test.
            List<string> asked = Click("pubblicaQuizToolStripMenuItem", DialogResult.No);
            Assert.Equal(new[] { DLG.ResourceManager.GetString("DLG_NEED_MAKE_FIRST") }, asked);
            Assert.Null(Scenario.QuizGenerator);
        }

        [Fact]
        public void CustomTypesDeletedInTheListGoOnlyOnOk()
        {
            // A custom type is added straight to the model, so the list dialog has one item to
            // delete.
            Scenario.CustomQst.Items.Add(new CustomQuestionType { Name = "couleur" });
            // Builds a drive that deletes couleur in the dialog and then closes it with the named
            // button.
            Func<Form, bool> deleteCouleur(string close) => Drive<CustomQstListDlg>(dlg =>
            {
                Find<ListView>(dlg, "lvTypes").Items.Cast<ListViewItem>().Single(i => i.Text == "couleur").Selected = true;
                Press(dlg, "btnDelete");
                Press(dlg, close);
            });

            Click("manageCustomQstToolStripMenuItem", DialogResult.Cancel, deleteCouleur("btnCancel"));
            // Cancel discards the deletion made inside the dialog.
            Assert.Equal(new[] { "couleur" }, Scenario.CustomQst.Items.Select(t => t.Name));

            Click("manageCustomQstToolStripMenuItem", DialogResult.Cancel, deleteCouleur("btnOK"));
            Assert.Empty(Scenario.CustomQst.Items);
        }

        [Fact]
        public void QuizPropertiesAreRestoredOnCancelKeptOnOk()
        {
            int duration = Scenario.Options.Duration;
            Scenario.HasChanges = false;
            // The duration is raised by 7 in both runs: Cancel must restore it and leave
            // HasChanges false, while OK must keep it and set HasChanges.
            Click("propertiesQuizToolStripMenuItem", DialogResult.Cancel, Drive<OptionsDlg>(dlg =>
            {
                Find<NumericUpDown>(dlg, "nudDuration").Value = duration + 7;
                Press(dlg, "btnCancel");
            }));
            Assert.Equal(duration, Scenario.Options.Duration);
            Assert.False(Scenario.HasChanges);

            Click("propertiesQuizToolStripMenuItem", DialogResult.Cancel, Drive<OptionsDlg>(dlg =>
            {
                Find<NumericUpDown>(dlg, "nudDuration").Value = duration + 7;
                Press(dlg, "btnOK");
            }));
            Assert.Equal(duration + 7, Scenario.Options.Duration);
            Assert.True(Scenario.HasChanges);
        }

        [Fact]
        public void LanguageItemsTranslateTheMenusAndKeepTheChoiceInTheSettings()
        {
            // The UI culture is saved here and restored in finally so the tests that follow run in
            // it again.
            CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
            try
            {
                // Expected texts come from the window's own resources for each culture, so no
                // translation is written into the test.
                ComponentResourceManager resources = new ComponentResourceManager(typeof(MainForm));
                ToolStripItem file = WindowDriver.Item(form, "fileToolStripMenuItem");
                string french = file.Text;

                // English translates the File menu, stores en in the settings and checks the
                // English item.
                WindowDriver.Item(form, "englishToolStripMenuItem").PerformClick();
                Assert.Equal(resources.GetString("fileToolStripMenuItem.Text", new CultureInfo("en")), file.Text);
                Assert.NotEqual(french, file.Text);
                Assert.Equal("en", Settings.LocalLanguage);
                Assert.True(((ToolStripMenuItem)WindowDriver.Item(form, "englishToolStripMenuItem")).Checked);

                // Portuguese replaces the choice, so English is no longer checked.
                WindowDriver.Item(form, "portuguêsToolStripMenuItem").PerformClick();
                Assert.Equal(resources.GetString("fileToolStripMenuItem.Text", new CultureInfo("pt-BR")), file.Text);
                Assert.Equal("pt-BR", Settings.LocalLanguage);
                Assert.False(((ToolStripMenuItem)WindowDriver.Item(form, "englishToolStripMenuItem")).Checked);

                // the next start shows the menus in the language chosen
                WithMessageBoxes(() => form.Close());
                // The thread culture is reset before the second window is created, so the
                // Portuguese it shows comes from the settings.
                Thread.CurrentThread.CurrentUICulture = culture;
                // A second window, built as the program builds it, must open with its File menu
                // already in Portuguese.
                using (MainForm next = new MainForm())
                {
                    WindowDriver.Show(next);
                    Assert.Equal(resources.GetString("fileToolStripMenuItem.Text", new CultureInfo("pt-BR")), WindowDriver.Item(next, "fileToolStripMenuItem").Text);
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = culture;
            }
        }
    }
}
