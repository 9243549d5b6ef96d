/*
 * Edits questions through the main window's own controls and handlers, such as spinners, text
 * boxes, combo boxes, trees and dialogs, then reads the quiz back from the window's private
 * scenario field to see what was stored. Each test starts on a new quiz made through the File menu
 * and ends with the change flag cleared, so closing the window asks nothing. Handlers that
 * clicking cannot reach, such as drag-and-drop, key presses, mouse double clicks and context menu
 * opening, are invoked by reflection with built event arguments. WhenShown fills a modal dialog
 * while the action that shows it is still blocked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using QuizFaber.GUI;
using QuizFaber.GUI.LocalProperty;
using QuizFaber.Model.Layouts;
using QuizFaber.Model.Questions;
using QuizFaber.Model.Quiz;
using Xunit;
using static QuizFaber.Tests.Dialogs.DialogDriver;

namespace QuizFaber.Tests.Window
{
    // Editing questions in the main window and the formatting toolbars: the questions tree, the question and
    // answer editor, their properties, media, categories and slides, driven as a user does
    [Collection("QuizFiles")]
    public class QuestionEditingTests : IDisposable
    {
        /// <summary>
        /// Private instance members, used both for the window's fields and handlers and for the
        /// protected On methods of Control.
        /// </summary>
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        private readonly string dir = Path.Combine(Path.GetTempPath(), "qf_edit_" + Guid.NewGuid().ToString("N"));
        private readonly MainForm form;

        // the window as started (the start page), then File > New
        public QuestionEditingTests()
        {
            Directory.CreateDirectory(dir);
            form = WindowDriver.Start(out List<string> messages);
            WindowDriver.Item(form, "nuovoToolStripMenuItem").PerformClick();
        }

        // closed without the question to save the quiz
        public void Dispose()
        {
            // Cleared so Close does not ask whether to save; the temporary folder is deleted
            // afterwards.
            Scenario.HasChanges = false;
            WithMessageBoxes(() => form.Close());
            Directory.Delete(dir, true);
        }

        private T Field<T>(string name)
        {
            return (T)typeof(MainForm).GetField(name, Private).GetValue(form);
        }

        /// <summary>
        /// Read anew on each use through the window's private scenario field.
        /// </summary>
        private QmakeScenario Scenario => Field<QmakeScenario>("scenario");

        private T Control<T>(string name) where T : Control
        {
            return Find<T>(form, name);
        }

        // fills the dialog T as soon as the action shows it (modal), e.g. to press its OK button
        private static void WhenShown<T>(Action<T> fill, Action action) where T : Form
        {
            // The timer is started before the action because the action blocks in ShowDialog until
            // the dialog closes; the dialog's modal loop delivers the ticks.
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                    if (dialog != null)
                    {
                        // Stopped before filling so fill runs once even if the dialog stays
                        // visible across ticks; if no T shows, the timer is disposed once the
                        // action returns.
                        timer.Stop();
                        fill(dialog);
                    }
                };
                timer.Start();
                action();
            }
        }

        // a node of a tree dropped on another, where the mouse lets it go
        private void Drop(TreeView tree, TreeNode node, TreeNode on, string handler)
        {
            Rectangle bounds = on.Bounds;
            // Centre of the target node, converted to screen coordinates as DragEventArgs carries
            // them; for bounds at (20, 36) sized 60 by 16, the client point is (50, 44).
            Point point = tree.PointToScreen(new Point(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2));
            // The dragged TreeNode itself is the data, with Move both allowed and chosen.
            DragEventArgs e = new DragEventArgs(new DataObject(node), 0, point.X, point.Y, DragDropEffects.Move, DragDropEffects.Move);
            typeof(MainForm).GetMethod(handler, Private).Invoke(form, new object[] { tree, e });
        }

        // the spinner's arrow: the shown question is stored, the next one shown (and made if missing)
        private void GoToQuestion(int num)
        {
            Control<NumericUpDown>("nudQuestionNum").Value = num;
        }

        [Fact]
        public void QuestionDraggedInTheTreeMovesWithWhatIsShownAndTheKeysStepThroughTheQuestions()
        {
            RichTextBox text = Control<RichTextBox>("tbQuestion");
            TreeView tree = Control<TreeView>("tvQuestionsTree");
            text.Text = "A";
            GoToQuestion(2);
            text.Text = "B";
            GoToQuestion(3);
            text.Text = "C";
            GoToQuestion(2);
            text.Text = "B2"; // shown, not yet stored

            // The third node, C, is dropped on the first: B2 is stored along the way, and the
            // window follows to question 1, which now holds C.
            Drop(tree, tree.Nodes[2], tree.Nodes[0], "tvQuestionsTree_DragDrop");

            Assert.Equal(new[] { "C", "A", "B2" }, Scenario.Questions.Cast<Question>().Select(q => q.Text));
            Assert.Equal(3, tree.Nodes.Count);
            Assert.Equal(1, Scenario.Num);
            Assert.Equal("C", text.Text);
            // " and ! (next, previous) from the tree, where the focus stays
            MethodInfo keyPress = typeof(Control).GetMethod("OnKeyPress", Private);
            // From question 1: next, next, then previous, ending on question 2, which now holds A.
            keyPress.Invoke(tree, new object[] { new KeyPressEventArgs('"') });
            keyPress.Invoke(tree, new object[] { new KeyPressEventArgs('"') });
            keyPress.Invoke(tree, new object[] { new KeyPressEventArgs('!') });
            Assert.Equal(2, Scenario.Num);
            Assert.Equal("A", text.Text);

            // an answer dropped on an answer of another question moves nothing, in the quiz or in the tree
            Control<RichTextBox>("tbAnswer").Text = "A1";
            GoToQuestion(1);
            tree.ExpandAll();
            // The first answer of question 1 is dropped on the first answer of question 2; each
            // question keeps its one answer, and only question 2 has the typed A1.
            Drop(tree, tree.Nodes[0].Nodes[0], tree.Nodes[1].Nodes[0], "tvQuestionsTree_DragDrop");
            Assert.Equal(new[] { 1, 1, 1 }, tree.Nodes.Cast<TreeNode>().Select(n => n.Nodes.Count));
            Assert.Equal(new[] { "", "A1", "" }, Scenario.Questions.Cast<Question>()
                .SelectMany(q => ((ChoiceAnswer)q.Answer).Items().Cast<ChoiceAnswerItem>()).Select(a => a.Text));
        }

        [Fact]
        public void AnswersTypedStayWhenSingleAndMultipleAnswersAreSwitchedAndAreSaved()
        {
            RichTextBox answer = Control<RichTextBox>("tbAnswer");
            Control<RichTextBox>("tbQuestion").Text = "Nombres";
            answer.Text = "Un";
            Control<NumericUpDown>("nudAnswerNum").Value = 2;
            answer.Text = "Deux";

            // Switching the type must keep the second answer in the box and the first one already
            // stored.
            Control<ComboBox>("cbTypeOfQuestion").SelectedIndex = 0; // a single right answer

            Assert.Equal("Deux", answer.Text);
            // Moving on stores question 1 before the quiz is saved and read back from the file.
            GoToQuestion(2);
            string file = Path.Combine(dir, "quiz.xqz");
            Assert.True(Scenario.SaveAs(file, false), Scenario.ErrorMessage);
            ChoiceAnswer saved = (ChoiceAnswer)QuizFileTests.Open(file).Questions[1].Answer;
            Assert.True(saved.SingleAns);
            Assert.Equal(new[] { "Un", "Deux" }, saved.Items().Cast<ChoiceAnswerItem>().Select(a => a.Text));
        }

        [Fact]
        public void MovingToAnotherQuestionFromALaterAnswerLeavesItsAnswersAsTheyWere()
        {
            TextBox left = Control<TextBox>("tbLeftText");
            TextBox right = Control<TextBox>("tbRightText");
            NumericUpDown answerNum = Control<NumericUpDown>("nudAnswerNum");
            // Questions 1 and 2 each get two pairs, and the window is left on pair 2 before it
            // moves.
            foreach (int num in new[] { 1, 2 })
            {
                GoToQuestion(num);
                Control<ComboBox>("cbTypeOfQuestion").SelectedIndex = 5; // matching
                left.Text = "Italie" + num;
                right.Text = "Rome" + num;
                answerNum.Value = 2;
                left.Text = "Espagne" + num;
                right.Text = "Madrid" + num;
            }
            // Back on question 1 at pair 2, then on to question 2: the pair being shown must not
            // overwrite pair 1 of either question.
            GoToQuestion(1);
            answerNum.Value = 2;

            GoToQuestion(2);

            Assert.Equal(new[] { "Italie1", "Espagne1", "Italie2", "Espagne2" }, Scenario.Questions.Cast<Question>()
                .SelectMany(q => ((MatchingAnswer)q.Answer).Items().Cast<PairNames>()).Select(p => p.LeftItem));
        }

        [Fact]
        public void MediaInsertedFromTheAnswerListGoesIntoColumnAOfAMatchingPair()
        {
            Control<ComboBox>("cbTypeOfQuestion").SelectedIndex = 5; // matching
            Control<ComboBox>("cbSubType").SelectedIndex = 1;        // column A with pictures and media
            Question question = Scenario.Questions[1];
            // The media object must exist on the answer for the media list to offer it.
            question.Answer.MediaObjects.Add(new QmakeMultimedia { Name = "drapeau" });
            RichTextBox left = Control<RichTextBox>("tbLeft");
            left.Text = "Bleu blanc rouge ";
            // Caret at the end, where the tag is inserted.
            left.Select(left.TextLength, 0);

            WhenShown<MediaListDlg>(dlg =>
            {
                Find<ListView>(dlg, "lvMedia").Items[0].Selected = true;
                Find<Button>(dlg, "btnInsert").PerformClick();
            }, () => Control<Button>("btnAnsMedia").PerformClick());

            // The tag is the media name in capitals between double brackets.
            Assert.Equal("Bleu blanc rouge [[DRAPEAU]]", left.Text);
            // Moving to pair 2 stores pair 1, whose left item now holds the tag.
            Control<NumericUpDown>("nudAnswerNum").Value = 2;
            Assert.Equal("Bleu blanc rouge [[DRAPEAU]]", ((MatchingAnswer)question.Answer).GetPairNames(1).LeftItem);
        }

        [Fact]
        public void DoubleClickOnAMediaTagOpensItsDialog()
        {
            Scenario.Questions[1].MediaObjects.Add(new QmakeMultimedia { Name = "drapeau" });
            RichTextBox text = Control<RichTextBox>("tbQuestion");
            text.Text = "[[DRAPEAU]]Vrai ou faux ?";
            // A caret placed inside the tag selects the whole tag.
            text.SelectionStart = 4; // a click in the tag selects it
            Assert.Equal("[[DRAPEAU]]", text.SelectedText);
            Point point = text.GetPositionFromCharIndex(4);
            string name = null;

            WhenShown<MediaObjectDlg>(dlg =>
            {
                name = Find<TextBox>(dlg, "tbName").Text;
                Find<Button>(dlg, "btnCancel").PerformClick();
            }, () =>
            {
                // The protected Control methods raise the events the window listens to: a left
                // mouse down with two clicks at the tag, then the double click.
                typeof(Control).GetMethod("OnMouseDown", Private).Invoke(text, new object[] { new MouseEventArgs(MouseButtons.Left, 2, point.X, point.Y, 0) });
                typeof(Control).GetMethod("OnDoubleClick", Private).Invoke(text, new object[] { EventArgs.Empty });
            });

            // The dialog shows the media object's own name, not the capitalised tag.
            Assert.Equal("drapeau", name);
        }

        [Fact]
        public void RightAnswerSetInTheAnswerPropertiesIsKept()
        {
            Control<ComboBox>("cbTypeOfQuestion").SelectedIndex = 0; // a single right answer
            Control<RichTextBox>("tbAnswer").Text = "Rome";

            WhenShown<AnsPropertyDlg>(dlg =>
            {
                Find<CheckBox>(dlg, "cbCorrect").Checked = true;
                Find<Button>(dlg, "btnOK").PerformClick();
            }, () => Control<Button>("btnAnsProperty").PerformClick());

            // The correct flag set in the dialog must show in the window's check box and reach the
            // model once the answer is stored.
            Assert.True(Control<CheckBox>("cbRightAns").Checked);
            Control<NumericUpDown>("nudAnswerNum").Value = 2; // the answer shown is stored
            ChoiceAnswer answer = (ChoiceAnswer)Scenario.Questions[1].Answer;
            Assert.True(answer.GetAnswer(1).Correct);
            Assert.Equal("Rome", answer.GetAnswer(1).Text);
        }

        [Fact]
        public void NewCategoryTakesAQuestionDraggedIntoIt()
        {
            GoToQuestion(2);
            TreeView tree = Control<TreeView>("tvCategoriesTree");
            // The navigation tab at index 1 shows the categories tree.
            Control<TabControl>("tabControlNavigation").SelectedIndex = 1;

            WhenShown<CategoryDlg>(dlg =>
            {
                Find<TextBox>(dlg, "tbName").Text = "Geo";
                Find<Button>(dlg, "btnOK").PerformClick();
            }, () => WindowDriver.Item(form, "toolStripBtnNewCategory").PerformClick());
            // The new category sits beside the existing Standard one.
            Assert.Equal(new[] { "Geo", "Standard" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
            tree.ExpandAll();
            // Question 2 is the second child of Standard and is dropped on the Geo node.
            Drop(tree, tree.Nodes[1].Nodes[1], tree.Nodes[0], "tvCategoriesTree_DragDrop");

            Assert.Equal("Geo", Scenario.Questions[2].CategoryName);
            Assert.Equal("Standard", Scenario.Questions[1].CategoryName);
            Assert.Single(tree.Nodes[0].Nodes);
        }

        [Fact]
        public void SlidesContextMenuEnablesTheSlideItems()
        {
            // the slides tab is taken away at start: its tree and menu as the tab would show them
            Scenario.Questions[1].QuestionSlides.AddSlide(new Slide { Name = "intro" });
            // Called directly to build the slides tree from the quiz.
            typeof(MainForm).GetMethod("InitSlidesTree", Private).Invoke(form, null);
            string[] slideItems = { "newSlideMenuItem", "editSlideMenuItem", "deleteSlideMenuItem" };
            string[] categoryItems = { "newCategoryMenuItem", "editCategoryMenuItem", "deleteCategoryMenuItem" };
            foreach (string item in slideItems.Concat(categoryItems))
            {
                // All six items start disabled, so any item found enabled afterwards was enabled
                // by the Opening handler.
                Field<ToolStripMenuItem>(item).Enabled = false;
            }

            // Called with a null sender and a fresh CancelEventArgs; it must select the slide node
            // and enable only the slide items.
            typeof(MainForm).GetMethod("contextMenuStripForSlideTree_Opening", Private).Invoke(form, new object[] { null, new CancelEventArgs() });

            Assert.Equal("intro", Field<TreeView>("tvSlidesTree").SelectedNode.Text);
            Assert.All(slideItems, item => Assert.True(Field<ToolStripMenuItem>(item).Enabled));
            Assert.All(categoryItems, item => Assert.False(Field<ToolStripMenuItem>(item).Enabled));
        }

        [Fact]
        public void RtfTextKeepsItsBoldAndColourWhenShownAgain()
        {
            // Visiting question 2 creates it; back on question 1, question 2 is then set to RTF
            // directly in the model.
            GoToQuestion(2);
            GoToQuestion(1);
            Question question = Scenario.Questions[2]; // as a quiz opened gives it
            question.TextFormat = QmakeTextFormat.QMAKE_TXT_RTF;
            question.Text = @"{\rtf1\ansi{\colortbl ;\red255\green0\blue0;}Capitale de l'{\b\cf1 Italie} ?\par}";

            GoToQuestion(2); // shown, then stored again when moving
            GoToQuestion(1);

            // The colour index is matched as any number, since the text box may renumber the
            // colour table it writes back; the red entry itself must stay in the table.
            Assert.Matches(@"\\b\\cf\d+ Italie\\b0", question.Text); // bold and coloured, as the colour table says
            Assert.Contains(@"\red255\green0\blue0", question.Text);
        }
    }
}
