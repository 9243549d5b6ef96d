using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using QuizFaber.Common.Utils;
using QuizFaber.GUI;
using Xunit;
using static QuizFaber.Tests.Dialogs.DialogDriver;
using Timer = System.Windows.Forms.Timer;

namespace QuizFaber.Tests.Window
{
    // The file jobs of the main window: new, open (also an encrypted backup), save as, restore, close,
    // the start page with the recent files, exit with the settings written back
    [Collection("QuizFiles")]
    public class FileJobsTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own temporary folder, named with a fresh GUID so that no two
        /// runs share files. Dispose deletes the folder with everything in it.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "qf_window_" + Guid.NewGuid().ToString("N"));
        private readonly MainForm form;

        public FileJobsTests()
        {
            Directory.CreateDirectory(dir);
            form = WindowDriver.Start(out List<string> messages);
            // The tests begin from the start page, so the constructor waits until the start page
            // is visible.
            Pump(() => Find<Control>(form, "frmScenario").Visible);
        }

        public void Dispose()
        {
            form.Dispose();
            Directory.Delete(dir, true);
        }

        // runs the message loop (background workers, timers) until the condition holds; message boxes answered Cancel/No
        private static List<string> Pump(Func<bool> done)
        {
            return WithMessageBoxes(() =>
            {
                // This loop runs at most 500 rounds of 10 ms, about five seconds. It gives up
                // without an error, so a condition that never holds shows up as a failed assertion
                // afterwards.
                for (int i = 0; i < 500 && !done(); i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
            });
        }

        // drives the next modal form that matches (a dialog, Mono's file chooser, a message box) once it is shown
        private static void WhenShown(Func<Form, bool> match, Action<Form> drive)
        {
            // The polling timer runs on the UI thread. Its ticks still fire while a modal form
            // runs its own loop, so it must be armed before the action that shows the form.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form shown = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f));
                if (shown != null)
                {
                    // The timer is disposed before driving the form. Otherwise a tick raised while
                    // drive pumps messages could drive the same form a second time.
                    timer.Dispose();
                    drive(shown);
                }
            };
            timer.Start();
        }

        private static Button ButtonWithText(Control parent, string text)
        {
            // Single throws if there is no button with this text, or more than one.
            return parent.Controls.OfType<Button>().Single(b => b.Text == text);
        }

        // Mono's file chooser: the file name typed into its editable box, then Save/Open
        private static void ChooseFile(string fileName)
        {
            WhenShown(f => f.GetType().Name == "DialogForm", f =>
            {
                // The editable combo box is the only one whose style is DropDown.
                f.Controls.OfType<ComboBox>().Single(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = fileName;
                f.Controls.OfType<Button>().Single(b => b.Text == "Save" || b.Text == "Open").PerformClick();
            });
        }

        private static void Answer(string button)
        {
            WhenShown(f => f.GetType().Name == "MessageBoxForm", f => ButtonWithText(f, button).PerformClick());
        }

        private static void TypePassword(string password)
        {
            WhenShown(f => f is PasswordDlg, f =>
            {
                Find<TextBox>(f, "tbPassword").Text = password;
                Find<Button>(f, "btnOK").PerformClick();
            });
        }

        private void NewQuizFromStartPage(string title)
        {
            Find<Button>(form, "btnNew").PerformClick();
            Find<RichTextBox>(form, "tbTitle").Text = title;
        }

        private void SaveAs(string fileName)
        {
            // The chooser is armed first because the menu click returns only after the modal
            // chooser has closed.
            ChooseFile(fileName);
            WindowDriver.Item(form, "salvaConNomeToolStripMenuItem").PerformClick();
            // Saving is finished once the title starts with the file name and the Cancel item is
            // hidden again.
            Pump(() => form.Text.StartsWith(fileName) && !WindowDriver.Item(form, "btnCancel").Visible);
        }

        private string StatusBar
        {
            get { return WindowDriver.Item(form, "toolStripStatusLabel").Text; }
        }

        // New on a changed quiz, the question answered Cancel: the quiz stays, the status bar is cleared
        [Fact]
        public void NewCancelledKeepsTheQuizAndClearsTheStatusBar()
        {
            NewQuizFromStartPage("Histoire");

            List<string> messages = WithMessageBoxes(() => WindowDriver.Item(form, "nuovoToolStripMenuItem").PerformClick());

            // Exactly one message box appears, and it is the save question.
            Assert.Equal(new[] { DLG.ResourceManager.GetString("DLG_ASK_SAVE_QUIZ") }, messages);
            Assert.Equal("Histoire", Find<RichTextBox>(form, "tbTitle").Text);
            Assert.Equal("", StatusBar);
        }

        // Save as after a New that saved the previous quiz first: the window keeps the quiz just saved
        [Fact]
        public void SaveAsAfterSavingOnNewKeepsTheQuizInTheWindow()
        {
            string first = Path.Combine(dir, "premier.xqz");
            string second = Path.Combine(dir, "second.xqz");
            NewQuizFromStartPage("Premier");
            SaveAs(first);
            Find<RichTextBox>(form, "tbTitle").Text = "Premier quiz";
            // This answer is armed before the click that raises the save question.
            Answer("Yes"); // save the changes, then a new quiz
            WindowDriver.Item(form, "nuovoToolStripMenuItem").PerformClick();
            // A title without a file name means the new, unsaved quiz is shown.
            Pump(() => form.Text == "QuizFaber 4.0 build 20");

            Find<RichTextBox>(form, "tbTitle").Text = "Second";
            SaveAs(second);

            // The title has the form "<full path>  ---  QuizFaber 4.0 build 20".
            Assert.Equal(second + "  ---  QuizFaber 4.0 build 20", form.Text);
            Assert.Equal("Second", Find<RichTextBox>(form, "tbTitle").Text);
            // The edited title is in the first file, which proves that "Yes" saved the change
            // before the new quiz was made.
            Assert.Contains("<title>Premier quiz</title>", File.ReadAllText(first));
            Assert.Contains("<title>Second</title>", File.ReadAllText(second));
        }

        // an encrypted quiz's backup (.qbk, a copy of the encrypted file) opens with its password over a quiz shown at its
        // second question, as it was saved; Save restores it
        [Fact]
        public void EncryptedBackupOpensWithItsPasswordAndSaveRestoresTheQuiz()
        {
            string quiz = Path.Combine(dir, "examen.xqz");
            string backup = Path.Combine(dir, "examen_20260101_101010.qbk");
            QmakeScenario scenario = new QmakeScenario(new QmakeSettings()) { Title = "Examen", IsCrypted = true, Password = "s3cret" };
            scenario.NewQuestion().Text = "Question chiffree";
            // A false result fails the test and reports the scenario's ErrorMessage.
            Assert.True(scenario.SaveAs(backup, false), scenario.ErrorMessage);
            NewQuizFromStartPage("Brouillon");
            Find<NumericUpDown>(form, "nudQuestionNum").Value = 2;
            Find<RichTextBox>(form, "tbQuestion").Text = "Brouillon 2";

            // Three watchers run at the same time. Each one matches only its own form: the save
            // question, then the file chooser, then the password dialog.
            Answer("No"); // the draft is not saved
            ChooseFile(backup);
            TypePassword("s3cret");
            WindowDriver.Item(form, "apriToolStripMenuItem").PerformClick();
            List<string> messages = Pump(() => form.Text.StartsWith(backup));

            // An empty list means the open raised no error box.
            Assert.Empty(messages);
            Assert.Equal("Examen", Find<RichTextBox>(form, "tbTitle").Text);
            Assert.Equal("Question chiffree", Find<RichTextBox>(form, "tbQuestion").Text);

            // Saving a backup asks whether to restore the quiz file; "Yes" writes it to
            // examen.xqz.
            Answer("Yes"); // restore the quiz file from its backup
            WindowDriver.Item(form, "salvaToolStripMenuItem").PerformClick();
            Pump(() => form.Text.StartsWith(quiz));

            // The restored file is still encrypted.
            Assert.True(Utility.IsEncrypted(quiz));
            WithMessageBoxes(() => WindowDriver.Item(form, "chiudiToolStripMenuItem").PerformClick());
            Assert.StartsWith("examen.xqz", Find<Button>(form, "btnRecent0").Text);
            // Only the quiz appears in the recent files, not the backup it was opened from.
            Assert.Single(Find<FlowLayoutPanel>(form, "flpRecentFiles").Controls);
        }

        // Close shows the start page with the quiz on top of the recent files; a click there opens it again
        [Fact]
        public void CloseListsTheQuizOnTheStartPageAndItReopensFromThere()
        {
            string quiz = Path.Combine(dir, "geographie.xqz");
            NewQuizFromStartPage("Geographie");
            SaveAs(quiz);

            WithMessageBoxes(() => WindowDriver.Item(form, "chiudiToolStripMenuItem").PerformClick());
            Assert.True(Find<Control>(form, "frmScenario").Visible);
            Assert.False(Find<Control>(form, "menuStrip").Visible);

            // btnRecent0 is the top entry of the recent files.
            Find<Button>(form, "btnRecent0").PerformClick();
            Pump(() => form.Text.StartsWith(quiz));
            Assert.Equal("Geographie", Find<RichTextBox>(form, "tbTitle").Text);
        }

        // Exit writes the settings (here the tip count, moved on in Help > Tip of the day) back to QuizFaber.ini;
        // the next start reads them and lists the recent files
        [Fact]
        public void ExitWritesTheSettingsAndTheNextStartFindsThemAndTheRecentFiles()
        {
            string quiz = Path.Combine(dir, "sciences.xqz");
            NewQuizFromStartPage("Sciences");
            SaveAs(quiz);
            WhenShown(f => f is Tips.TipOfTheDayDialog, f =>
            {
                // "Next" moves the tip count from 0 to 1.
                Find<Button>(f, "btnNext").PerformClick();
                f.Close();
            });
            WindowDriver.Item(form, "tipOfTheDayToolStripMenuItem").PerformClick();
            // Closing the main window is the exit that writes the settings.
            WithMessageBoxes(() => form.Close());

            // The settings file sits beside the assembly, so every test in this collection uses
            // the same one. xUnit runs the tests of a collection one at a time.
            string ini = File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(MainForm).Assembly.Location), "QuizFaber.ini"));
            Assert.Contains("\"TipCount\": 1", ini);

            // A second window is created and disposed by using. It reads the settings the first
            // window wrote.
            using (MainForm next = new MainForm())
            {
                WithMessageBoxes(() => next.Show());
                Pump(() => Find<Control>(next, "frmScenario").Visible);
                Assert.StartsWith("sciences.xqz", Find<Button>(next, "btnRecent0").Text);
            }
        }
    }
}
