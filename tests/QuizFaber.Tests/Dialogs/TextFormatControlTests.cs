/*
 * Puts a rich text box and its formatting toolbar on a shown form and drives them through
 * selections. Checking the bold box must format the current selection, and UpdateToolbar must set
 * the bold box and font name from the selection's font. A second part makes a selection of two
 * sizes bold and checks that each run keeps its own size.
 */
using System.Drawing;
using System.Windows.Forms;
using Khendys.Controls;
using QuizFaber.Controls;
using QuizFaber.Model.Layouts;
using Xunit;
using static QuizFaber.Tests.Dialogs.DialogDriver;

namespace QuizFaber.Tests.Dialogs
{
    // the text boxes of the main window (ExRichTextBox) and their formatting toolbar (CtrlTextFormat)
    [Collection("QuizFiles")]
    public class TextFormatControlTests
    {
        [Fact]
        public void BoldAppliesToTheSelectionAndTheToolbarShowsTheSelectionsFont()
        {
            using (Form form = new Form())
            {
                ExRichTextBox box = new ExRichTextBox { Text = "un deux trois" };
                CtrlTextFormat toolbar = new CtrlTextFormat { Top = 100 };
                form.Controls.Add(box);
                form.Controls.Add(toolbar);
                // Init ties the toolbar to the box with the RTF format, which the toolbar reports
                // back through TextFormat.
                toolbar.Init(box, QmakeTextFormat.QMAKE_TXT_RTF);
                form.Show();
                // The selection starting at 3 with length 4 covers "deux".
                box.Select(3, 4);
                toolbar.UpdateToolbar();

                // Setting Checked runs the same handler as a user click, so the selection becomes
                // bold.
                Find<CheckBox>(toolbar, "chkBold").Checked = true; // clicked

                Assert.True(box.SelectionFont.Bold);
                box.Select(0, 2);
                toolbar.UpdateToolbar();
                // "un" lies outside the bold run, so the toolbar clears the bold box.
                Assert.False(Find<CheckBox>(toolbar, "chkBold").Checked);
                box.Select(4, 2);
                toolbar.UpdateToolbar();
                // The selection "eu" lies inside "deux", so it reads as bold.
                Assert.True(Find<CheckBox>(toolbar, "chkBold").Checked);
                Assert.Equal(box.SelectionFont.Name, Find<ComboBox>(toolbar, "cbFontName").Text);
                Assert.Equal(QmakeTextFormat.QMAKE_TXT_RTF, toolbar.TextFormat);

                // a selection of two sizes made bold: each character keeps its own size
                box.Select(0, 2); // "un"
                // Only "un" is set to size 20, so the whole text now mixes two sizes.
                box.SelectionFont = new Font(box.Font.FontFamily, 20);
                box.SelectAll();
                toolbar.UpdateToolbar();
                Find<CheckBox>(toolbar, "chkBold").Checked = true; // clicked
                box.Select(0, 1);
                Assert.Equal(20f, box.SelectionFont.SizeInPoints);
                Assert.True(box.SelectionFont.Bold);
                box.Select(12, 1); // the last letter
                // The last letter keeps the box's base size after the bold was applied.
                Assert.Equal(box.Font.SizeInPoints, box.SelectionFont.SizeInPoints);
                Assert.True(box.SelectionFont.Bold);
            }
        }
    }
}
