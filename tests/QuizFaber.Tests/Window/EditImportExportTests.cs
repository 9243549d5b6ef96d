/*
 * Drives the main window through its File import and export entries, printing, Find, HTML
 * conversion and the Edit menu, answering each dialog and message box as a user would, then checks
 * both the window's controls and the quiz model behind them. Each test gets a fresh window and its
 * own temporary folder, both removed by Dispose. Open saves a quiz built in memory by Quiz and
 * loads it through the window. Run clicks a menu item while a timer drives each window the click
 * opens. Texts and Answers read the window's private quiz back through reflection, so tests see
 * what was stored.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using QuizFaber.Common.Utils;
using QuizFaber.GUI;
using QuizFaber.Model.Layouts;
using QuizFaber.Model.Questions;
using Xunit;
using static QuizFaber.Tests.Dialogs.DialogDriver;

namespace QuizFaber.Tests.Window
{
    // File > Import, Export to Moodle, Print, the Edit menu run from the main window's
    // menus: the dialogs they open (Mono's file dialogs included) driven as a user does, the window and the quiz after them
    [Collection("QuizFiles")]
    public class EditImportExportTests : IDisposable
    {
        /// <summary>
        /// A GUID-named folder per test instance, so files written by tests in the collection never
        /// share a path; Dispose deletes it with everything in it.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "qf_window_edit_" + Guid.NewGuid().ToString("N"));
        private readonly MainForm form;

        public EditImportExportTests()
        {
            Directory.CreateDirectory(dir);
            List<string> messages;
            form = WindowDriver.Start(out messages);
        }

        public void Dispose()
        {
            form.Dispose();
            Directory.Delete(dir, true);
        }

        private QmakeScenario scenario
        {
            // Read anew on every access rather than cached, so each check sees whatever object the
            // window's private field holds at that moment, for example after LoadQuiz.
            get { return (QmakeScenario)Member("scenario"); }
        }

        private object Member(string name)
        {
            // A wrong field name makes GetField return null, and the GetValue call then throws
            // NullReferenceException, failing the test.
            return typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private object Call(string name, params object[] args)
        {
            // Exceptions thrown by the invoked private method come back wrapped in
            // TargetInvocationException.
            return typeof(MainForm).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
        }

        // clicks a menu item and runs the job it starts in the background to its end; every window it opens goes once
        // to drive, every message box is closed (with the button named answer, else Cancel/No) and its text returned
        private List<string> Run(string menuItem, Action<Form> drive, string answer = null)
        {
            // The main window is put in the set first so it is never handed to drive; HashSet.Add
            // returns false for a form already present, so each other window is handled only on
            // the first tick it is visible.
            HashSet<Form> seen = new HashSet<Form> { form };
            List<string> texts = new List<string>();
            // A Windows Forms timer ticks on the UI thread only while messages are pumped, either
            // by the DoEvents loop in RunToEnd or by the modal loop of a dialog the click has
            // shown; that is how dialogs get driven while PerformClick is still blocked.
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // ToList takes a snapshot first, because driving or closing a form changes
                    // Application.OpenForms while the loop would still be walking it.
                    foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f.Visible && seen.Add(f)).ToList())
                    {
                        if (open.GetType().Name == "MessageBoxForm")
                        {
                            // The box's text is read from its private msgbox_text field before the
                            // box is answered, so tests can compare it with the resource strings.
                            texts.Add((string)open.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(open));
                            // With answer left null, no button text matches, so the box is closed.
                            Button button = open.Controls.OfType<Button>().FirstOrDefault(b => b.Text == answer);
                            if (button != null)
                                button.PerformClick();
                            else
                                open.Close();
                        }
                        else
                        {
                            drive(open);
                        }
                    }
                };
                timer.Start();
                // The timer is disposed when this block ends, after the background job has
                // finished, so no tick reaches windows opened later in the test.
                RunToEnd(() => WindowDriver.Item(form, menuItem).PerformClick());
            }
            return texts;
        }

        private void RunToEnd(Action start)
        {
            start();
            // The click has returned, including any modal dialogs it showed, but the job it
            // started may still run; messages are pumped between polls so its completion and any
            // message boxes it raises are processed. The loop has no time limit.
            while ((bool)Call("RunningSomeThread"))
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        // Mono's open/save file dialog: the file name typed, then Open/Save
        private static bool FileDialog(Form dlg, string fileName)
        {
            // Matched by full type name, the nested DialogForm of Mono's CommonDialog; any other
            // form returns false so the caller can drive it as a program dialog.
            if (dlg.GetType().FullName != "System.Windows.Forms.CommonDialog+DialogForm")
                return false;
            // The last direct child whose type is exactly ComboBox, subclasses excluded, gets the
            // full path.
            dlg.Controls.OfType<ComboBox>().Last(c => c.GetType() == typeof(ComboBox)).Text = fileName;
            dlg.Controls.OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
            return true;
        }

        private static void Click(Form dlg, string button)
        {
            Find<Button>(dlg, button).PerformClick();
        }

        private string[] Texts()
        {
            // Question texts in quiz order, read from the model; text still in the editor counts
            // only after StoreCurrentQuestion has run.
            return scenario.Questions.Cast<Question>().Select(q => q.Text).ToArray();
        }

        private string[] Answers(int num)
        {
            // Questions are indexed from 1: Answers(1) is the first question. The cast throws if
            // its answer items are not choice items.
            return scenario.Questions[(short)num].Answer.Items().Cast<ChoiceAnswerItem>().Select(a => a.Text).ToArray();
        }

        private static QmakeScenario Quiz(params string[] texts)
        {
            // Each text becomes a plain-text multiple-answer question with two answers, text + "
            // A" and text + " B"; "Premiere" gives "Premiere A" and "Premiere B".
            QmakeScenario quiz = new QmakeScenario(new QmakeSettings());
            quiz.Title = "Quiz de test";
            foreach (string text in texts)
            {
                Question qst = quiz.NewQuestion(QuestionType.QMAKE_MULTIANS, false);
                qst.TextFormat = QmakeTextFormat.QMAKE_TXT_TEXT;
                qst.Text = text;
                ChoiceAnswer ans = (ChoiceAnswer)qst.Answer;
                ans.NewAnswer(ChoiceAnswerType.QMAKE_ANS_TYPE_RW, text + " A", false, true, 1, 0, "", "", QmakeTextFormat.QMAKE_TXT_TEXT);
                ans.NewAnswer(ChoiceAnswerType.QMAKE_ANS_TYPE_RW, text + " B", false, false, 0, 0, "", "", QmakeTextFormat.QMAKE_TXT_TEXT);
            }
            return quiz;
        }

        // the window shows the quiz, opened from a file
        private void Open(QmakeScenario quiz)
        {
            string file = Path.Combine(dir, "ouvert.xqz");
            Assert.True(quiz.SaveAs(file, false), quiz.ErrorMessage);
            // LoadQuiz is called directly, and RunToEnd waits for its background work; checking
            // Filename afterwards confirms the window holds the file.
            WithMessageBoxes(() => RunToEnd(() => Call("LoadQuiz", file)));
            Assert.Equal(file, scenario.Filename);
        }

        [Fact]
        public void TextFileQuestionsGoWhereChosenAndTheWindowCountsThem()
        {
            Open(Quiz("Premiere", "Seconde"));
            Find<NumericUpDown>(form, "nudAnswerNum").Value = 2; // the window shows the second answer
            string file = Path.Combine(dir, "patente.txt");
            // Two question lines, the first with two sentence lines under it and the second with
            // one, so 2 + 1 = 3 questions are expected, each taking the text after the closing
            // parenthesis with its leading space.
            File.WriteAllLines(file, new[] { "00001) Le ciel", "V01) est bleu", "F02) est vert", "00002) La mer", "V01) est salee" });

            List<string> messages = Run("importOtherFormatToolStripMenuItem", dlg =>
            {
                // The file dialog comes first; any other window is taken as the import options
                // dialog, set to insert from position 2.
                if (!FileDialog(dlg, file))
                {
                    Find<RadioButton>(dlg, "rbPosition").Checked = true;
                    Find<NumericUpDown>(dlg, "nudFromQuest").Value = 2;
                    Click(dlg, "btnOK");
                }
            });

            // one question a sentence, after the first question
            Assert.Equal(new[] { string.Format(DLG.ResourceManager.GetString("DLG_IMPORTED_NUM_QST"), 3) }, messages);
            // From position 2, the three imported questions sit between the first and second
            // question, so Seconde moves from 2 to 5.
            Assert.Equal(new[] { "Premiere", " Le ciel", " Le ciel", " La mer", "Seconde" }, Texts());
            Assert.Equal("5", Find<Label>(form, "lbNumOfQst").Text);
            Assert.Equal(5, Find<TreeView>(form, "tvQuestionsTree").Nodes.Count);
            // Storing what the window shows after the import must leave question 1's answers as
            // they were.
            Call("StoreCurrentQuestion");
            Assert.Equal(new[] { "Premiere A", "Premiere B" }, Answers(1));
        }

        [Fact]
        public void AccessQuestionBankEndsInTheProgramsErrorMessageUnderMono()
        {
            Open(Quiz("Premiere"));
            string file = Path.Combine(dir, "vieux.mdb");
            File.WriteAllBytes(file, new byte[64]);

            // Only the file dialog is driven; the job's outcome arrives as one message box.
            List<string> messages = Run("importAccessToolStripMenuItem", dlg => FileDialog(dlg, file));
            GC.Collect();
            GC.WaitForPendingFinalizers(); // no half-built connection is left to throw from its finalizer

            Assert.StartsWith(DLG.ResourceManager.GetString("ERR_ACCESS_WINDOWS_ONLY"), messages.Single());
            Assert.Equal(new[] { "Premiere" }, Texts());
        }

        [Fact]
        public void MoodleExportListsTheQuestionsItCannotWrite()
        {
            QmakeScenario quiz = Quiz("Premiere");
            // A true/false question with two sentences, numbered 2 after the multiple-answer one.
            BooleanAnswer sentences = (BooleanAnswer)quiz.NewQuestion(QuestionType.QMAKE_BOOLEAN, false).Answer;
            sentences.Items().Add(new BooleanItem("Le ciel est bleu", true));
            sentences.Items().Add(new BooleanItem("La mer est verte", false));
            Open(quiz);
            string file = Path.Combine(dir, "moodle.xml");
            string[] listed = null;

            // Windows are told apart by type: the warnings list is read and cancelled, the file
            // dialog gets the path, and any other window is confirmed with btnOK.
            List<string> messages = Run("exportMoodleToolStripMenuItem", dlg =>
            {
                if (dlg is WarningsListDlg)
                {
                    listed = Find<ListView>(dlg, "lvWarnings").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
                    Click(dlg, "btnCancel");
                }
                else if (!FileDialog(dlg, file))
                {
                    Click(dlg, "btnOK");
                }
            });

            // Only question 2 is listed as not written; one question is exported, and the file has
            // exactly one multichoice element.
            Assert.Equal(new[] { "2" }, listed);
            Assert.Equal(new[] { string.Format(DLG.ResourceManager.GetString("DLG_EXPORTED_NUM_QST"), 1) }, messages);
            Assert.Single(System.Xml.Linq.XDocument.Load(file).Root.Elements("question").Where(q => (string)q.Attribute("type") == "multichoice"));
        }

        [Fact]
        public void PrintingWithoutAPrinterSaysSo()
        {
            Open(Quiz("Premiere"));
            bool asked = false;

            List<string> messages = Run("stampaToolStripMenuItem", dlg =>
            {
                // Overwritten for each window driven, so it holds the result for the last one;
                // every window is closed without printing.
                asked = dlg is PrintQuizDlg;
                dlg.Close();
            });

            // The expected outcome depends on whether the machine running the tests has printers.
            if (Utility.ExistPrinters())
            {
                Assert.True(asked); // what to print, then which printer
                Assert.Empty(messages);
            }
            else
            {
                Assert.False(asked);
                Assert.Equal(new[] { DLG.ResourceManager.GetString("DLG_PRINTERS_NOT_FOUND") }, messages);
            }
        }

        [Fact]
        public void EditMenuCutsPastesDeletesAndUndoesInTheTextBoxInUse()
        {
            Open(Quiz("Premiere"));
            RichTextBox question = Find<RichTextBox>(form, "tbQuestion");
            RichTextBox answer = Find<RichTextBox>(form, "tbAnswer");

            // The Edit menu acts on the form's ActiveControl, so it is set before the menu clicks
            // to pick the text box.
            form.ActiveControl = question;
            WindowDriver.Item(form, "selezionaTuttoToolStripMenuItem").PerformClick();
            // Select all, then cut, empties the question box and leaves "Premiere" on the
            // clipboard for the paste below.
            WindowDriver.Item(form, "tagliaToolStripMenuItem").PerformClick();
            Assert.Equal("", question.Text);

            form.ActiveControl = answer;
            // Caret at the end of "Premiere A", so the paste gives "Premiere APremiere".
            answer.Select(answer.TextLength, 0);
            WindowDriver.Item(form, "incollaToolStripMenuItem").PerformClick();
            Assert.Equal("Premiere APremiere", answer.Text);

            form.ActiveControl = question;
            // Undo in the question box brings back the cut text despite the paste made since in
            // the answer box.
            WindowDriver.Item(form, "annullaToolStripMenuItem").PerformClick();
            Assert.Equal("Premiere", question.Text);

            // Storing writes both boxes into question 1: the restored question and the pasted
            // answer.
            Call("StoreCurrentQuestion");
            Assert.Equal(new[] { "Premiere" }, Texts());
            Assert.Equal(new[] { "Premiere APremiere", "Premiere B" }, Answers(1));

            form.ActiveControl = answer;
            WindowDriver.Item(form, "selezionaTuttoToolStripMenuItem").PerformClick();
            WindowDriver.Item(form, "eliminaToolStripMenuItem").PerformClick();
            Assert.Equal("", answer.Text);

            // Ctrl+V in the answer box: the window pastes, and the box's own paste does not follow it
            Clipboard.SetText("Collee");
            KeyEventArgs ctrlV = new KeyEventArgs(Keys.Control | Keys.V);
            // The private KeyDown handler is called directly; with the answer box empty, the paste
            // yields only the clipboard text, and Handled set to true keeps the box's own paste
            // from running as well.
            Call("tbAnswer_KeyDown", answer, ctrlV);
            Assert.Equal("Collee", answer.Text);
            Assert.True(ctrlV.Handled);
        }

        [Fact]
        public void ConvertingToHtmlTakesTheTextBeingTypedAndShowsItsHtml()
        {
            Open(Quiz("Premiere", "Seconde"));
            // Typed but not stored, so the conversion must take it from the box, escaping < as
            // &lt;.
            Find<RichTextBox>(form, "tbQuestion").Text = "Tapee < ici";

            // No window is driven; the confirmation box is answered with its Yes button.
            List<string> messages = Run("convertToHtmlToolStripMenuItem", dlg => { }, "Yes");

            Assert.Equal(new[] { DLG.ResourceManager.GetString("WARN_CONVERT_TO_HTML") }, messages);
            Question[] qst = scenario.Questions.Cast<Question>().ToArray();
            Assert.All(qst, q => Assert.Equal(QmakeTextFormat.QMAKE_TXT_HTML, q.TextFormat));
            Assert.Contains("Tapee &lt; ici", qst[0].Text);
            Assert.Equal(qst[0].Text, Find<RichTextBox>(form, "tbQuestion").Text);
        }

        [Fact]
        public void FindJumpsToTheQuestionAndAnswerFoundAndLeavesTheOthersAlone()
        {
            QmakeScenario quiz = Quiz("Premiere", "Seconde", "Troisieme");
            // Index 1 is the first question; its flag must not be carried into question 3 when the
            // find moves the window there.
            quiz.Questions[1].SingleRightAnswer = true;
            Open(quiz);
            Find<NumericUpDown>(form, "nudAnswerNum").Value = 2; // the window shows the second answer of the first question

            Run("trovaToolStripMenuItem", dlg =>
            {
                Find<TextBox>(dlg, "tbFind").Text = "Troisieme B";
                Click(dlg, "btnFindNext");
            });

            // the window is on the question and the answer found
            Assert.Equal(3, scenario.Num);
            Assert.Equal(3, Find<NumericUpDown>(form, "nudQuestionNum").Value);
            Assert.Equal(2, Find<NumericUpDown>(form, "nudAnswerNum").Value);
            Assert.Equal("Troisieme", Find<RichTextBox>(form, "tbQuestion").Text);
            Assert.Equal("Troisieme B", Find<RichTextBox>(form, "tbAnswer").Text);
            TreeNode node = Find<TreeView>(form, "tvQuestionsTree").SelectedNode;
            // Tree node labels as the window formats them, spacing included.
            Assert.Equal(new[] { "Questions :3", "Réponses :  2" }, new[] { node.Parent.Text, node.Text });

            // and what it shows goes into no other question or answer
            Call("StoreCurrentQuestion");
            Assert.Equal(new[] { "Premiere", "Seconde", "Troisieme" }, Texts());
            Assert.Equal(new[] { "Premiere A", "Premiere B" }, Answers(1));
            Assert.Equal(new[] { "Troisieme A", "Troisieme B" }, Answers(3));
            Assert.Equal(new[] { true, false }, new[] { scenario.Questions[1].SingleRightAnswer, scenario.Questions[3].SingleRightAnswer });
        }
    }
}
