/*
 * Tests LayoutDlg, which edits the QmakeLayout given to Init in place. On OK the CSS text is
 * checked and stored in InnerCSS only if valid. The format and separator settings made in the
 * dialog are then followed into the layout.css that QmakeQuizGenerator writes. The generated quiz
 * goes into a temporary folder named per test instance.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using QuizFaber.GUI.Layout;
using QuizFaber.Layout;
using QuizFaber.Model.Layouts;
using QuizFaber.Model.Questions;
using Xunit;
using static QuizFaber.Tests.Dialogs.DialogDriver;

namespace QuizFaber.Tests.Dialogs
{
    // Document > Document style: LayoutDlg as GUI_ShowLayout calls it
    [Collection("QuizFiles")]
    public class LayoutDialogTests : IDisposable
    {
        /// <summary>
        /// The folder is not created here; the generator makes it. Dispose checks that it exists
        /// because the CSS test never writes anything.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "qf_layoutdlg_" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(dir))
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void CssWithErrorsIsRefusedAndValidCssAccepted()
        {
            QmakeSettings settings = new QmakeSettings();
            QmakeLayout layout = new QmakeLayout(settings.DefaultFontName);
            using LayoutDlg dlg = new LayoutDlg();
            dlg.Init(layout, settings);
            dlg.Show(); // Mono's PerformClick clicks only a visible button

            // The missing colon after "color" makes the sheet invalid.
            Find<TextBox>(dlg, "tbCSS").Text = ".class_title { color #ff0000; }";
            var messages = WithMessageBoxes(() => Find<Button>(dlg, "btnOK").PerformClick());
            Assert.Contains("La feuille de style contient des erreurs", Assert.Single(messages));
            Assert.NotEqual(DialogResult.OK, dlg.DialogResult);
            // InnerCSS is still empty after the refusal, so the layout receives no CSS before it
            // passes the check.
            Assert.Equal("", layout.InnerCSS);

            Find<TextBox>(dlg, "tbCSS").Text = ".class_title { color: #ff0000; }";
            // The same dialog, now with valid CSS, closes with OK without any message box.
            Assert.Empty(WithMessageBoxes(() => Find<Button>(dlg, "btnOK").PerformClick()));
            Assert.Equal(DialogResult.OK, dlg.DialogResult);
            Assert.Equal(".class_title { color: #ff0000; }", layout.InnerCSS);
        }

        [Fact]
        public void LayoutChangedInTheDialogLandsInTheQuizStyleSheet()
        {
            QmakeSettings settings = new QmakeSettings();
            QmakeScenario scenario = new QmakeScenario(settings);
            scenario.NewLayout();
            scenario.Title = "Quiz de test";
            Question question = scenario.NewQuestion(QuestionType.QMAKE_OPENANS, false);
            question.TextFormat = QmakeTextFormat.QMAKE_TXT_TEXT;
            question.Text = "Decrivez votre ville.";

            // the questions' text in red, a 5 px separator
            using LayoutDlg dlg = new LayoutDlg();
            dlg.Init(scenario.Layout, settings);
            dlg.Show();
            // Format 3 is the one for question text, as the class_qst_format rule checked at the
            // end shows.
            Find<ListBox>(dlg, "lbFormats").SelectedIndex = 3;
            Find<CheckBox>(dlg, "cbDefFkColor").Checked = false;
            // The colour is read from the button's BackColor, so setting it here replaces the
            // colour picker.
            Find<Button>(dlg, "btnFkColor").BackColor = Color.Red;
            Find<CheckBox>(dlg, "cbSeparator").Checked = true;
            Find<NumericUpDown>(dlg, "nudSepHeight").Value = 5;
            Find<Button>(dlg, "btnOK").PerformClick();
            Assert.Equal(DialogResult.OK, dlg.DialogResult);

            // Languages must be loaded into QuizParams, and QuizDir and QuizFileName set, before
            // CreateQuiz can write the quiz.
            Assert.True(new QuizParamsManager(scenario.QuizParams).LoadLanguages(out string langErr), langErr);
            scenario.QuizParams.QuizDir = dir;
            scenario.QuizParams.QuizFileName = "ville";
            QmakeQuizGenerator generator = new QmakeQuizGenerator(scenario, settings);
            Assert.True(generator.CreateQuiz(), generator.ErrorMessage);

            string css = File.ReadAllText(Path.Combine(dir, "styles", "layout.css"));
            // The colour is expected as uppercase hex, #FF0000, and the separator as a height in
            // px on hr.horizontal-bar.
            Assert.Matches(@"\.class_qst_format\s*\{[^}]*color: #FF0000;", css);
            Assert.Matches(@"hr\.horizontal-bar\s*\{[^}]*height: 5px;", css);
        }
    }
}
