using System;
using System.Drawing;
using System.Windows.Forms;
using QuizFaber.GUI;
using QuizFaber.Model.Layouts;
using QuizFaber.Tips;
using Xunit;

namespace QuizFaber.Tests.Dialogs
{
    // passwords of an encrypted quiz, initial/final comment, tip of the day:
    // the dialogs driven as their callers use them, without ShowDialog
    [Collection("QuizFiles")]
    public class PasswordAndInfoDialogsTests
    {
        [Fact]
        public void NewPasswordRefusesMismatchThenAcceptsMatch()
        {
            NewPasswordDlg dlg = new NewPasswordDlg();
            dlg.Init();
            dlg.Show(); // a button clicks only on a shown form
            DialogDriver.Find<TextBox>(dlg, "tbPassword").Text = "segreto";
            DialogDriver.Find<TextBox>(dlg, "tbConfirm").Text = "segreta";
            // The two fields differ in their last letter.
            var messages = DialogDriver.WithMessageBoxes(() => DialogDriver.Find<Button>(dlg, "btnOK").PerformClick());
            Assert.Equal(new[] { DLG.ResourceManager.GetString("ERR_PASSWORD_MISMATCH") }, messages);
            Assert.NotEqual(DialogResult.OK, dlg.DialogResult);
            // A refused password is not kept.
            Assert.Null(dlg.Password);

            DialogDriver.Find<TextBox>(dlg, "tbConfirm").Text = "segreto";
            DialogDriver.Find<Button>(dlg, "btnOK").PerformClick();
            Assert.Equal(DialogResult.OK, dlg.DialogResult);
            Assert.Equal("segreto", dlg.Password);
        }

        [Fact]
        public void PasswordRefusesEmpty()
        {
            // No Init here: the password field stays empty.
            PasswordDlg dlg = new PasswordDlg();
            dlg.Show(); // a button clicks only on a shown form
            var messages = DialogDriver.WithMessageBoxes(() => DialogDriver.Find<Button>(dlg, "btnOK").PerformClick());
            Assert.Equal(new[] { DLG.ResourceManager.GetString("ERR_PWD_NULL") }, messages);
            Assert.NotEqual(DialogResult.OK, dlg.DialogResult);
        }

        // an RTF comment comes back as RTF with its formatting (under Mono it is lost if set before the control's handle)
        [Fact]
        public void TextEditorGivesBackRtfWithItsFormatting()
        {
            TextEditorDlg dlg = new TextEditorDlg(QmakeTextFormat.QMAKE_TXT_RTF);
            // The word "quiz" is bold in this RTF.
            dlg.Init("Introduction", @"{\rtf1\ansi\deff0{\fonttbl{\f0 Arial;}}\f0\fs24 Bienvenue au {\b quiz}.\par}", new QmakeStrFormat("Arial"), Color.Empty);
            dlg.Show();
            DialogDriver.Find<Button>(dlg, "btnOK").PerformClick();
            Assert.Equal(DialogResult.OK, dlg.DialogResult);
            Assert.StartsWith(@"{\rtf", dlg.TextBox);
            // The bold survives as \b ... \b0.
            Assert.Contains(@"\b quiz\b0", dlg.TextBox);
        }

        // next tip and the start-up choice go into the settings (written back to QuizFaber.ini)
        [Fact]
        public void TipOfTheDayNextTipAndStartUpFlagGoToSettings()
        {
            // Starting values chosen so that each change shows.
            QmakeSettings settings = new QmakeSettings { TipCount = 0, ShowTipsOnStartUp = true };
            TipOfTheDay tips = new TipOfTheDay(settings);
            // The tips are read from the test's output folder.
            Assert.True(tips.Init(AppDomain.CurrentDomain.BaseDirectory));
            TipOfTheDayDialog dlg = new TipOfTheDayDialog();
            dlg.Init(tips);
            dlg.Show(); // a button clicks only on a shown form
            Assert.True(dlg.IsInit);

            DialogDriver.Find<Button>(dlg, "btnNext").PerformClick();
            // btnNext moves the counter in the settings at once, not on closing.
            Assert.Equal(1, settings.TipCount);
            Assert.Equal(tips.GetTip().Trim(), DialogDriver.Find<TextBox>(dlg, "tbTip").Text);
            DialogDriver.Find<CheckBox>(dlg, "cbShowOnStartUp").Checked = false;
            // The check box writes to the settings at once.
            Assert.False(settings.ShowTipsOnStartUp);
        }
    }
}
