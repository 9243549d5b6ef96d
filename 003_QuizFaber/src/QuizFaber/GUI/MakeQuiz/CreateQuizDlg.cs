/*
 * Edits a scenario's quiz creation parameters and the default browser in the settings. Init stores
 * both, and Write fills the controls, clamping the stored filter numbers to the scenario's
 * question count. OK runs Verify, which may create the quiz folder, and only then does Read write
 * the controls back. The filter type decides which number boxes are enabled, both when the dialog
 * opens and whenever the type changes.
 */
using System;
using System.IO;
using System.Windows.Forms;

using QuizFaber.Common;
using QuizFaber.Common.Utils;
using QuizFaber.Model.Quiz;
using QuizFaber.Utils;
using QuizFaber.Utils.Help;

namespace QuizFaber.GUI.MakeQuiz
{
    /// <summary>
    /// Creazione del quiz in HTML: cartella e nome del quiz, pagina d'accesso, lingua,
    /// browser, filtro delle domande e azioni dopo la creazione.
    /// </summary>
    public partial class CreateQuizDlg : BaseDialog
    {
        private QmakeScenario scenario;
        private QmakeSettings settings;

        /// <summary>
        /// Costruttore.
        /// </summary>
        public CreateQuizDlg() : base(QmakeHelp.TopicId.IDH_QUIZ)
        {
            InitializeComponent();
            if (Utility.IsRunningOnMono())
            {
                RuntimeLocalizer.ChangeCulture(this, Constants.QUIZFABER_CULTURE);
            }
        }

        /// <summary>
        /// Inizializza il dialogo con il quiz (le lingue sono gia' caricate) e le impostazioni (browser).
        /// </summary>
        public void Init(QmakeScenario scenario, QmakeSettings settings)
        {
            base.Init();
            this.scenario = scenario;
            this.settings = settings;
            Write();
        }

        #region Read / Write

        protected override void Write()
        {
            QmakeQuizParams p = scenario.QuizParams;
            string name = p.QuizFileName;
            // With no stored quiz name, the scenario's file name without its extension is used, so
            // a scenario file C:\quiz\math.ext gives math. If both are empty, the name stays empty
            // or null.
            if (String.IsNullOrEmpty(name) && !String.IsNullOrEmpty(scenario.Filename))
            {
                name = Path.GetFileNameWithoutExtension(scenario.Filename);
            }
            tbQuizName.Text = name;
            // With no stored folder, the default is the working folder plus the quiz name. A null
            // name is turned into an empty string because Path.Combine throws on null.
            tbQuizDir.Text = String.IsNullOrEmpty(p.QuizDir) ? Path.Combine(settings.WorkingDir, name ?? "") : p.QuizDir;
            cbShortcut.Checked = p.UseShortcut;
            tbShortcut.Text = p.ShortcutFileName;
            tbShortcut.Enabled = p.UseShortcut;

            foreach (QmakeLanguage lang in p.Languages)
            {
                cbLanguage.Items.Add(lang.Name);
            }
            // Languages are matched ignoring case. With no match the index is -1, nothing is
            // selected, and Verify later refuses OK.
            cbLanguage.SelectedIndex = p.Languages.FindIndex(l => l.Name.ToLower() == p.DefLanguageName.ToLower());

            foreach (BrowserItem browser in settings.Browsers.List)
            {
                cbBrowser.Items.Add(browser.Name);
            }
            // An unknown default browser name gives -1, which Max turns into the first entry.
            cbBrowser.SelectedIndex = Math.Max(0, cbBrowser.Items.IndexOf(settings.Browsers.DefBrowserName));

            // The upper limit is the question count but never less than 1, so a quiz with no
            // questions still gets a valid 1..1 range.
            decimal max = Math.Max(1, (int)scenario.NumOfQuestions);
            foreach (NumericUpDown nud in new[] { nudMin, nudMax, nudNum })
            {
                // Maximum is set before any Value, so assigning the clamped values cannot fall
                // outside the range.
                nud.Maximum = max;
            }
            // Each stored number is clamped into 1..max: with 20 questions, a stored QstMax of 50
            // shows as 20 and 0 shows as 1.
            nudMin.Value = Math.Min(max, Math.Max(1, p.Filter.QstMin));
            nudMax.Value = Math.Min(max, Math.Max(1, p.Filter.QstMax));
            nudNum.Value = Math.Min(max, Math.Max(1, p.Filter.QstNum));
            cbFilter.SelectedIndex = (int)p.Filter.Type;
            // Called directly so that the number boxes' enabled state matches the stored filter
            // type, whether or not the event fired.
            cbFilter_SelectedIndexChanged(null, null);

            cbRunAfterMake.Checked = p.RunAfterMake;
            cbOpenFolder.Checked = p.OpenFolderAfterMake;
        }

        protected override void Read()
        {
            QmakeQuizParams p = scenario.QuizParams;
            p.QuizFileName = tbQuizName.Text.Trim();
            p.QuizDir = tbQuizDir.Text.Trim();
            p.UseShortcut = cbShortcut.Checked;
            p.ShortcutFileName = tbShortcut.Text.Trim();
            // The index is valid here because Verify rejects -1 before Read runs.
            p.DefLanguageName = p.Languages[cbLanguage.SelectedIndex].Name;
            // The first browser entry is stored as an empty name; any other entry is stored by its
            // name.
            settings.Browsers.DefBrowserName = cbBrowser.SelectedIndex > 0 ? (string)cbBrowser.SelectedItem : "";
            p.Filter.Type = (QmakeFilterType)cbFilter.SelectedIndex;
            p.Filter.QstMin = (int)nudMin.Value;
            p.Filter.QstMax = (int)nudMax.Value;
            p.Filter.QstNum = (int)nudNum.Value;
            p.RunAfterMake = cbRunAfterMake.Checked;
            p.OpenFolderAfterMake = cbOpenFolder.Checked;
        }

        #endregion

        #region OK/Cancel

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Read runs only after Verify passes, so invalid input leaves the scenario unchanged
            // and the dialog open.
            if (Verify())
            {
                Read();
                DialogResult = DialogResult.OK;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Cartella valida (creata se manca), pagina d'accesso diversa dalla pagina principale, lingua scelta.
        /// </summary>
        private bool Verify()
        {
            string dir = tbQuizDir.Text.Trim();
            // The folder must be non-empty, free of invalid path characters and absolute, so a
            // relative entry such as quiz is refused.
            if (dir.Length == 0 || dir.IndexOfAny(Path.GetInvalidPathChars()) >= 0 || !Path.IsPathRooted(dir))
            {
                DLG.ShowWarning(GetString("ERR_HTML_NO_VALID_NAME"));
                return false;
            }
            if (cbShortcut.Checked)
            {
                string file = tbShortcut.Text.Trim();
                // A temporary parameter object holding only the folder and the access page name
                // yields both HTML paths for the comparison.
                QmakeQuizParams names = new QmakeQuizParams { QuizDir = dir, ShortcutFileName = file };
                if (file.Length == 0 || file.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 ||
                    String.Equals(names.GetShortcutHTMLFilename(), names.GetMainHTMLFilename(), StringComparison.OrdinalIgnoreCase))
                {
                    // Reached when the access page name is empty, holds invalid file name
                    // characters, or gives the same path as the main page, ignoring case.
                    DLG.ShowWarning(GetString("ERR_INVALID_FILENAME"));
                    return false;
                }
            }
            if (cbLanguage.SelectedIndex < 0)
            {
                DLG.ShowWarning(GetString("ERR_LANGUAGE_NOT_SET"));
                return false;
            }
            // The folder is created only after every other check passes, so a refused dialog
            // creates nothing. A creation error is shown and keeps the dialog open.
            if (!Directory.Exists(dir))
            {
                try
                {
                    Directory.CreateDirectory(dir);
                }
                catch (Exception ex)
                {
                    DLG.ShowError(GetString("ERR_DIR_CREATE"), ex);
                    return false;
                }
            }
            return true;
        }

        #endregion

        #region Event methods

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dlg = new FolderBrowserDialog())
            {
                dlg.Description = GetString("DLG_CHOOSE_QUIZ_FOLDER");
                // The folder browser opens at the folder currently typed in.
                dlg.SelectedPath = tbQuizDir.Text;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    tbQuizDir.Text = dlg.SelectedPath;
                }
            }
        }

        private void cbShortcut_CheckedChanged(object sender, EventArgs e)
        {
            tbShortcut.Enabled = cbShortcut.Checked;
        }

        private void cbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Min and max are enabled only for the min/max filter, and the count only for the
            // subset filter; any other type disables all three.
            nudMin.Enabled = nudMax.Enabled = cbFilter.SelectedIndex == (int)QmakeFilterType.QMAKE_FILTER_QST_MIN_MAX;
            nudNum.Enabled = cbFilter.SelectedIndex == (int)QmakeFilterType.QMAKE_FILTER_QST_SUBSET;
        }

        #endregion
    }
}
