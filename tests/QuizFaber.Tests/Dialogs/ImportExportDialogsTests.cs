/*
 * Tests the File > Import and File > Export dialogs: each only fills a
 * QmakeImportExportQuizParams, and the scenario then runs Export or Import with it, as the main
 * window does after OK. Each test instance works in its own temporary folder, created in the
 * constructor and deleted with its contents in Dispose. Quiz builds a scenario of open-answer
 * questions with the given texts. It serves both as the quiz being edited and as the quiz to
 * import.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using QuizFaber.GUI;
using QuizFaber.Model.Questions;
using Xunit;
using static QuizFaber.Tests.Dialogs.DialogDriver;

namespace QuizFaber.Tests.Dialogs
{
    // File > Import and File > Export: the dialogs as the main window calls them, then the job it runs
    [Collection("QuizFiles")]
    public class ImportExportDialogsTests : IDisposable
    {
        /// <summary>
        /// The GUID in "N" format, 32 hex digits without dashes, gives every test instance a folder
        /// name of its own.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "qf_impexpdlg_" + Guid.NewGuid().ToString("N"));

        public ImportExportDialogsTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        private static QmakeScenario Quiz(params string[] texts)
        {
            QmakeScenario scenario = new QmakeScenario(new QmakeSettings());
            scenario.Title = "Quiz de test";
            foreach (string text in texts)
            {
                scenario.NewQuestion(QuestionType.QMAKE_OPENANS, false).Text = text;
            }
            return scenario;
        }

        [Fact]
        public void ExportQuizDlgRefusesAnEmptyFileNameThenExportsInTheChosenFormat()
        {
            QmakeScenario scenario = Quiz("Premiere", "Seconde");
            QmakeImportExportQuizParams p = new QmakeImportExportQuizParams { Scenario = scenario };
            // The starting name takes the parameters' own extension, so the dialog opens on a name
            // that matches its default format.
            p.FileName = Path.Combine(dir, "quiz." + p.GetExtension());
            ExportQuizDlg dlg = new ExportQuizDlg();
            dlg.Init(p, new QmakeSettings { WorkingDir = dir });
            dlg.Show(); // a button clicks only on a shown form

            TextBox fileName = Find<TextBox>(dlg, "tbFileName");
            // A single space must count as no name: the dialog refuses it with the
            // DLG_EMPTY_FILENAME text and stays open.
            fileName.Text = " ";
            List<string> messages = WithMessageBoxes(() => Find<Button>(dlg, "btnOK").PerformClick());
            Assert.Equal(new[] { DLG.ResourceManager.GetString("DLG_EMPTY_FILENAME") }, messages);
            Assert.NotEqual(DialogResult.OK, dlg.DialogResult);

            fileName.Text = Path.Combine(dir, "examen.txt");
            // RTF is chosen after a .txt name has been typed, and the export below expects
            // examen.rtf, so the format choice must rewrite the extension.
            Find<ComboBox>(dlg, "cbFormat").SelectedIndex = (int)QmakeExportFormat.RTF; // the extension follows
            Find<Button>(dlg, "btnOK").PerformClick();
            Assert.Equal(DialogResult.OK, dlg.DialogResult);

            // The dialog has only set the parameters; the export itself runs here, as the caller
            // runs it after OK.
            scenario.Export(p);
            Assert.False(scenario.Exporter.HasError(), scenario.Exporter.ErrorDescription);
            Assert.Equal(Path.Combine(dir, "examen.rtf"), scenario.Exporter.FileName);
            // An RTF document begins with "{\rtf", which shows the file was written in the chosen
            // format.
            Assert.StartsWith(@"{\rtf", File.ReadAllText(p.FileName));
        }

        [Fact]
        public void ImportQuizDlgPutsTheQuestionsFromTheChosenQuestion()
        {
            QmakeScenario scenario = Quiz("Q1", "Q2", "Q3");
            // FromQuest starts at 9, beyond the three questions of the quiz being edited.
            QmakeImportExportQuizParams p = new QmakeImportExportQuizParams { Scenario = Quiz("I1", "I2"), FromQuest = 9 };
            ImportQuizDlg dlg = new ImportQuizDlg(QmakeImpExpOriginDestination.FILE);
            // The edited quiz's question count, 3, bounds the insertion position. The count shown,
            // 2, belongs to the quiz being imported.
            dlg.Init(p, scenario.NumOfQuestions);
            dlg.Show();

            Assert.Equal("2", Find<TextBox>(dlg, "tbNumOfQuestions").Text);
            NumericUpDown fromQuest = Find<NumericUpDown>(dlg, "nudFromQuest");
            // The out-of-range 9 is expected to be clamped to 3.
            Assert.Equal(3, fromQuest.Value); // no further than the quiz's last question
            Find<RadioButton>(dlg, "rbPosition").Checked = true;
            // With position chosen, 2 inserts the imported questions from position 2. Q1 stays
            // first, I1 and I2 take 2 and 3, and Q2 and Q3 move to 4 and 5.
            fromQuest.Value = 2;
            Find<Button>(dlg, "btnOK").PerformClick();
            Assert.Equal(DialogResult.OK, dlg.DialogResult);

            // Import returns how many questions it inserted. The questions are then read by short
            // keys 1 to 5.
            Assert.Equal(2, scenario.Import(p));
            Assert.Equal(new[] { "Q1", "I1", "I2", "Q2", "Q3" }, Enumerable.Range(1, 5).Select(n => scenario.Questions[(short)n].Text));
        }
    }
}
