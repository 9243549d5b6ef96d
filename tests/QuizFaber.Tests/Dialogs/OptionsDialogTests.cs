/*
 * Tests OptionsDlg, which copies its controls into the QmakeOptions passed to Init only on OK. A
 * refused value leaves the options as they were, and an imported valuation table stays in the
 * dialog's grid until OK. Open gives each test a shown dialog with fresh quiz parameters and a
 * QmakeNodeJS built from the settings' local-server info. One test follows the chosen options into
 * definitions.js and page_results.js written by QmakeQuizGenerator. Another answers Mono's file
 * chooser through WithFileChosen.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using QuizFaber.GUI;
using QuizFaber.GUI.QuizOptions;
using QuizFaber.Loader;
using QuizFaber.LocalServer;
using QuizFaber.Model.Layouts;
using QuizFaber.Model.Questions;
using QuizFaber.Model.Quiz;
using Xunit;
using static QuizFaber.Tests.Dialogs.DialogDriver;

namespace QuizFaber.Tests.Dialogs
{
    // Quiz > Quiz properties: the options dialog as GUI_ShowOptions opens it
    [Collection("QuizFiles")]
    public class OptionsDialogTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "qf_options_" + Guid.NewGuid().ToString("N"));
        private readonly QmakeSettings settings = new QmakeSettings();

        public OptionsDialogTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        private OptionsDlg Open(QmakeOptions options)
        {
            OptionsDlg dlg = new OptionsDlg();
            // A new QmakeQuizParams means these tests depend on no quiz file.
            dlg.Init(options, settings, new QmakeQuizParams(), new QmakeNodeJS(settings.LocalServerSettings.ServerInfo));
            dlg.Show(); // a button clicks only on a shown form
            return dlg;
        }

        [Fact]
        public void OptionsSetInTheDialogReachTheGeneratedQuiz()
        {
            QmakeScenario scenario = new QmakeScenario(settings);
            scenario.NewLayout();
            scenario.Title = "Quiz de test";
            Question question = scenario.NewQuestion(QuestionType.QMAKE_OPENANS, false);
            question.TextFormat = QmakeTextFormat.QMAKE_TXT_TEXT;
            question.Text = "Decrivez votre ville.";

            OptionsDlg dlg = Open(scenario.Options);
            Find<NumericUpDown>(dlg, "nudMaxVoto").Value = 20;
            Find<CheckBox>(dlg, "cbRandQuest").Checked = true;
            // NodeJS sending is the saving level under which address and port are combined into
            // the saveQuizUrl checked below.
            Find<ComboBox>(dlg, "cbSaveLevel").SelectedIndex = (int)QmakeSavingLevel.QMAKE_SEND_NODEJS;
            Find<TextBox>(dlg, "tbWebAddress").Text = "127.0.0.1";
            Find<TextBox>(dlg, "tbPortNum").Text = "3313";
            // One valuation row from 0 to 20 with remark "Bravo" covers the whole range set by the
            // maximum of 20.
            Find<DataGridView>(dlg, "dgvValuation").Rows.Add(0f, 20f, "Remplace la note", "Bravo", "");
            Find<Button>(dlg, "btnOK").PerformClick();
            Assert.Equal(DialogResult.OK, dlg.DialogResult);

            Assert.True(new QuizParamsManager(scenario.QuizParams).LoadLanguages(out string langErr), langErr);
            scenario.QuizParams.QuizDir = dir;
            scenario.QuizParams.QuizFileName = "options";
            QmakeQuizGenerator generator = new QmakeQuizGenerator(scenario, settings);
            Assert.True(generator.CreateQuiz(), generator.ErrorMessage);
            string definitions = File.ReadAllText(Path.Combine(dir, "scripts", "definitions.js"));
            // Each option is expected as a "key: value," entry of the script's definitions.
            Assert.Contains("maxMark: 20,", definitions);
            Assert.Contains("questRandom: true,", definitions);
            Assert.Contains("saveQuizUrl: \"http://127.0.0.1:3313\",", definitions);
            string results = File.ReadAllText(Path.Combine(dir, "scripts", "page_results.js"));
            Assert.Contains("return \"Bravo\"", results);
            // a single row takes its upper bound too (the full mark)
            Assert.Contains("if ((aMark>=0)&&(aMark<=20)) return QMAKE_", results);
        }

        [Fact]
        public void MarkRangeAndPortAreRefused()
        {
            QmakeOptions options = new QmakeOptions();
            OptionsDlg dlg = Open(options);
            // A minimum of 10 against the default maximum must be refused with ERR_MIN_MAX_VOTO.
            Find<NumericUpDown>(dlg, "nudMinVoto").Value = 10;
            Assert.Equal(new[] { DLG.ResourceManager.GetString("ERR_MIN_MAX_VOTO") }, WithMessageBoxes(() => Find<Button>(dlg, "btnOK").PerformClick()));

            Find<NumericUpDown>(dlg, "nudMinVoto").Value = 0;
            // With the minimum back at 0, only the port is wrong: 70000 is above 65535, the
            // highest TCP port.
            Find<TextBox>(dlg, "tbPortNum").Text = "70000";
            Assert.Equal(new[] { DLG.ResourceManager.GetString("ERR_INVALID_PORT") }, WithMessageBoxes(() => Find<Button>(dlg, "btnOK").PerformClick()));
            Assert.NotEqual(DialogResult.OK, dlg.DialogResult);
            // After both refusals the options keep their initial values, MinVoto 0 and no port.
            Assert.Equal(0, options.MinVoto);
            Assert.Null(options.Saving.PortNum);
        }

        [Fact]
        public void ValuationTableImportedReachesTheOptionsOnOk()
        {
            QmakeOptions table = new QmakeOptions();
            table.Valuation.Items.Add(new QmakeMarkRemark { FromMark = 0, ToMark = 6, Rem = "Insuffisant", TypeOfSubstitution = QmakeValuationType.QMAKE_VALUATION_NEAR_TO_MARK });
            string file = Path.Combine(dir, "valuation.xml");
            // The table is exported to a file first so the dialog has something to import.
            Assert.True(new ValuationLoader(table).ExportValuation(file));

            QmakeOptions options = new QmakeOptions();
            OptionsDlg dlg = Open(options);
            // Selecting the mark tab makes the import button visible, which PerformClick needs.
            Find<TabControl>(dlg, "tabControl").SelectedTab = Find<TabPage>(dlg, "tpMark");
            WithFileChosen(file, () => Find<Button>(dlg, "btnImportValuation").PerformClick());
            Assert.Empty(options.Valuation.Items);                // the table is in the dialog only
            // OK copies the imported grid into options, one row with its remark, upper mark and
            // substitution type.
            Find<Button>(dlg, "btnOK").PerformClick();

            QmakeMarkRemark item = options.Valuation.Items.Single();
            Assert.Equal("Insuffisant", item.Rem);
            Assert.Equal(6, item.ToMark);
            Assert.Equal(QmakeValuationType.QMAKE_VALUATION_NEAR_TO_MARK, item.TypeOfSubstitution);
        }

        // answers the file chooser that the action opens (Mono's FileDialog form) with the given file
        private static void WithFileChosen(string file, Action action)
        {
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // DialogForm is the form Mono shows for a FileDialog. Its private owner field
                    // leads to the FileDialog, whose private file-name box and open button are
                    // filled and clicked by reflection.
                    Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DialogForm");
                    if (form == null) return;
                    // The timer stops as soon as the chooser is found, so it is answered only
                    // once.
                    timer.Stop();
                    object chooser = form.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                    Func<string, object> field = name => typeof(FileDialog).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(chooser);
                    ((ComboBox)field("fileNameComboBox")).Text = file;
                    ((Button)field("openSaveButton")).PerformClick();
                };
                timer.Start();
                action();
            }
        }
    }
}
