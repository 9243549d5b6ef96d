using System.Drawing;
using System.Windows.Forms;
using Khendys.Controls;
using QuizFaber.Controls;
using QuizFaber.Model.Layouts;
using Xunit;
using static QuizFaber.Tests.Dialogs.DialogDriver;

namespace QuizFaber.Tests.Dialogs
{
    // the text boxes of the main window (ExRichTextBox) and their formatting toolbar (CtrlTextFormat): J40, J41
    [Collection("QuizFiles")]
    public class TextFormatControlTests
    {
        [Fact]
        public void InsertImagePutsThePictureIntoTheRtfAtTheCaretAndTheRtfRoundTrips()
        {
            using (Form form = new Form())
            using (Bitmap image = new Bitmap(30, 20))
            {
                ExRichTextBox box = new ExRichTextBox();
                form.Controls.Add(box);
                form.Show();
                box.Text = "Avant apres";
                box.Select(6, 0);

                Assert.True(box.InsertImage(image));

                string rtf = box.Rtf;
                int pict = rtf.IndexOf(@"{\pict\pngblip\picw30\pich20");
                Assert.InRange(pict, rtf.IndexOf("Avant"), rtf.IndexOf("apres"));
                Assert.Contains("89504e470d0a1a0a", rtf); // the PNG's data, in hex
                ExRichTextBox copy = new ExRichTextBox();
                copy.Rtf = rtf; // as a question's RTF is saved and shown again
                Assert.Contains(rtf.Substring(pict, rtf.IndexOf('}', pict) + 1 - pict), copy.Rtf);
                Assert.StartsWith(box.Text, copy.Text); // (Mono adds a paragraph)
            }
        }

        [Fact]
        public void BoldAppliesToTheSelectionAndTheToolbarShowsTheSelectionsFont()
        {
            using (Form form = new Form())
            {
                ExRichTextBox box = new ExRichTextBox { Text = "un deux trois" };
                CtrlTextFormat toolbar = new CtrlTextFormat { Top = 100 };
                form.Controls.Add(box);
                form.Controls.Add(toolbar);
                toolbar.Init(box, QmakeTextFormat.QMAKE_TXT_RTF);
                form.Show();
                box.Select(3, 4);
                toolbar.UpdateToolbar();

                Find<CheckBox>(toolbar, "chkBold").Checked = true; // clicked

                Assert.True(box.SelectionFont.Bold);
                box.Select(0, 2);
                toolbar.UpdateToolbar();
                Assert.False(Find<CheckBox>(toolbar, "chkBold").Checked);
                box.Select(4, 2);
                toolbar.UpdateToolbar();
                Assert.True(Find<CheckBox>(toolbar, "chkBold").Checked);
                Assert.Equal(box.SelectionFont.Name, Find<ComboBox>(toolbar, "cbFontName").Text);
                Assert.Equal(QmakeTextFormat.QMAKE_TXT_RTF, toolbar.TextFormat);
            }
        }
    }
}
