/*
 * Shows the program preferences, lets the user edit them, and on OK writes them back into the
 * shared settings object and into the open quiz and its layout. Init keeps the settings, quiz and
 * layout and works on a clone of the browser list. Write then fills the controls. Searching for,
 * adding or removing browsers changes only that clone, and each change rebuilds the lists through
 * FillBrowsers. OK first checks that the working folder exists, then Read copies the controls
 * back. Cancel skips Read, so the settings and the cloned browser edits are left as they were.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using QuizFaber.Common;
using QuizFaber.Common.Utils;
using QuizFaber.Layout;
using QuizFaber.Model.Layouts;
using QuizFaber.Model.Questions;
using QuizFaber.Model.Quiz;
using QuizFaber.Utils;
using QuizFaber.Utils.Help;

namespace QuizFaber.GUI
{
    /// <summary>
    /// Preferenze del programma: cartella di lavoro, avvio, salvataggio dei quiz, valori delle nuove domande,
    /// carattere e charset predefiniti (applicati anche al quiz aperto), browser per lanciare il quiz
    /// </summary>
    public partial class SettingsDlg : BaseDialog
    {
        private QmakeSettings settings;
        private QmakeQuiz quiz;
        private QmakeLayout layout;

        /// <summary>
        /// Copia dei browser modificata dal dialogo, scritta nelle preferenze con OK
        /// </summary>
        private QmakeBrowsers browsers;

        /// <summary>
        /// Costruttore
        /// </summary>
        public SettingsDlg() : base(QmakeHelp.TopicId.IDH_SETTINGS)
        {
            InitializeComponent();
            // The font list is filled only once, here, from the fonts installed on the machine,
            // before Init sets the chosen font's text.
            foreach (FontFamily family in FontFamily.Families)
            {
                cbFont.Items.Add(family.Name);
            }
            if (Utility.IsRunningOnMono())
            {
                RuntimeLocalizer.ChangeCulture(this, Constants.QUIZFABER_CULTURE);
            }
        }

        /// <summary>
        /// Inizializza il dialogo con le preferenze, il quiz aperto e il suo stile
        /// </summary>
        public void Init(QmakeSettings settings, QmakeQuiz quiz, QmakeLayout layout)
        {
            base.Init();

            this.settings = settings;
            this.quiz = quiz;
            this.layout = layout;
            // The dialog works on a clone so that browsers added or removed here are dropped on
            // Cancel; Read puts the clone into the settings.
            this.browsers = (QmakeBrowsers)settings.Browsers.Clone();
            Write();
        }

        /// <summary>
        /// Legge le preferenze dai controlli; carattere e charset vanno anche al quiz aperto
        /// </summary>
        protected override void Read()
        {
            settings.WorkingDir = tbWorkingDir.Text.Trim();
            settings.HideIntroBmp = !cbShowIntro.Checked;
            settings.ShowTipsOnStartUp = cbShowTips.Checked;
            settings.CheckQuestions = cbCheckQuestions.Checked;
            settings.HasQzBackup = cbBackup.Checked;
            settings.HasQzEncrypt = cbEncrypt.Checked;

            // 0: scelta con una sola risposta giusta, 1: scelta multipla, poi i tipi dal vero/falso all'associazione
            int type = cbQuestType.SelectedIndex;
            // Combo entries 0 and 1 both map to QMAKE_MULTIANS and differ only by DefSingleAns.
            // From index 2 on, the index is cast straight to QuestionType, so the combo order must
            // match the enum. For example, index 0 gives QMAKE_MULTIANS with DefSingleAns true,
            // and index 1 gives it with false.
            settings.DefaultTypeOfQuest = type <= 1 ? QuestionType.QMAKE_MULTIANS : (QuestionType)type;
            settings.DefSingleAns = type == 0;
            settings.DefRndAns = cbRndAns.Checked;
            settings.DefTextFormat = (QmakeTextFormat)cbTextFormat.SelectedIndex;
            // An empty font box leaves the old default font in place instead of clearing it.
            if (cbFont.Text.Trim().Length > 0)
            {
                settings.DefaultFontName = cbFont.Text.Trim();
            }
            settings.IsDefCharset = cbUseCharset.Checked;
            settings.Charset = cbCharset.Text.Trim();

            // Entry 0 is the system browser and is stored as an empty name; any other choice is
            // stored by its name.
            browsers.DefBrowserName = cbDefBrowser.SelectedIndex > 0 ? (string)cbDefBrowser.SelectedItem : "";
            settings.Browsers = browsers;

            // The quiz and layout take their values from the settings just written, so the font
            // kept at 386 also reaches the layout.
            quiz.QuizParams.DefCharset = settings.Charset;
            quiz.QuizParams.UseDefCharset = settings.IsDefCharset;
            layout.DefaultFontName = settings.DefaultFontName;
        }

        /// <summary>
        /// Scrive le preferenze nei controlli
        /// </summary>
        protected override void Write()
        {
            tbWorkingDir.Text = settings.WorkingDir;
            cbShowIntro.Checked = !settings.HideIntroBmp;
            cbShowTips.Checked = settings.ShowTipsOnStartUp;
            cbCheckQuestions.Checked = settings.CheckQuestions;
            cbBackup.Checked = settings.HasQzBackup;
            cbEncrypt.Checked = settings.HasQzEncrypt;

            int type = (int)settings.DefaultTypeOfQuest;
            // This reverses the mapping in Read. Any type at or below QMAKE_MULTIANS, or beyond
            // the last combo entry, falls back to entry 0 or 1 according to DefSingleAns. For
            // example, QMAKE_MULTIANS with DefSingleAns false selects entry 1.
            if (type <= (int)QuestionType.QMAKE_MULTIANS || type >= cbQuestType.Items.Count)
            {
                type = settings.DefSingleAns ? 0 : 1;
            }
            cbQuestType.SelectedIndex = type;
            cbRndAns.Checked = settings.DefRndAns;
            cbTextFormat.SelectedIndex = (int)settings.DefTextFormat;
            cbFont.Text = settings.DefaultFontName;
            cbUseCharset.Checked = settings.IsDefCharset;
            cbCharset.Text = settings.Charset;
            // The charset box is enabled only while the use-charset option is ticked; the handler
            // below keeps the two in step.
            cbCharset.Enabled = settings.IsDefCharset;
            FillBrowsers();
        }

        private void cbUseCharset_CheckedChanged(object sender, EventArgs e)
        {
            cbCharset.Enabled = cbUseCharset.Checked;
        }

        private void btnWorkingDir_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dlg = new FolderBrowserDialog())
            {
                dlg.Description = GetString("DLG_CHOOSE_FOLDER");
                dlg.SelectedPath = tbWorkingDir.Text;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    tbWorkingDir.Text = dlg.SelectedPath;
                }
            }
        }

        #region Browser

        /// <summary>
        /// Elenco dei browser e scelta di quello che lancia il quiz (il primo: quello del sistema)
        /// </summary>
        private void FillBrowsers()
        {
            // The current choice is kept across a refresh. A named browser already selected wins;
            // otherwise the saved default name is used. If no browser in the list matches, the
            // selection stays on entry 0.
            string defBrowser = cbDefBrowser.SelectedIndex > 0 ? (string)cbDefBrowser.SelectedItem : browsers.DefBrowserName;
            lvBrowsers.Items.Clear();
            // Every entry except the first, the system browser, is removed before the list is
            // rebuilt.
            while (cbDefBrowser.Items.Count > 1)
            {
                cbDefBrowser.Items.RemoveAt(1);
            }
            cbDefBrowser.SelectedIndex = 0;
            foreach (BrowserItem item in browsers.List)
            {
                lvBrowsers.Items.Add(new ListViewItem(new string[] { item.Name, item.Path }));
                cbDefBrowser.Items.Add(item.Name);
                // If two browsers share a name, the last one that matches is selected.
                if (item.Name == defBrowser)
                {
                    cbDefBrowser.SelectedIndex = cbDefBrowser.Items.Count - 1;
                }
            }
            // Add stays disabled once the list reaches MAX_BROWSERS.
            btnAdd.Enabled = browsers.List.Count < QmakeBrowsers.MAX_BROWSERS;
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            short nFound;
            string errMsg;
            // A failed search shows its error message; a search that works but leaves the list
            // empty shows a notice instead. The lists are rebuilt in both cases.
            if (!browsers.SearchBrowsers(out nFound, out errMsg))
            {
                DLG.ShowError(errMsg);
            }
            else if (browsers.List.Count == 0)
            {
                DLG.ShowInfo(GetString("DLG_BROWSER_NON_TROVATO"));
            }
            FillBrowsers();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            string fileName = DLG.OpenFileName(GetString("DLG_CHOOSE_FILE_EXE"),
                "All files (*.*)|*.*|Executable files (*.exe)|*.exe", settings.WorkingDir);
            if (fileName == null)
            {
                return;
            }
            string name, param, command;
            // A path already in the list and a clashing name give different warnings; in either
            // case the browser is not added.
            if (browsers.ExistPath(fileName))
            {
                DLG.ShowWarning(GetString("ERR_BROWSER_DUPLICATED"));
            }
            else if (!browsers.AddBrowserPath(fileName, out name, out param, out command))
            {
                DLG.ShowWarning(GetString("ERR_BROWSER_NAME_DUPLICATED"));
            }
            FillBrowsers();
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (lvBrowsers.SelectedIndices.Count > 0)
            {
                // Only the first selected row is removed. Its index matches browsers.List because
                // FillBrowsers adds the rows in list order.
                browsers.List.RemoveAt(lvBrowsers.SelectedIndices[0]);
                FillBrowsers();
            }
        }

        #endregion

        #region OK/Cancel

        private void btnOK_Click(object sender, EventArgs e)
        {
            // If the folder is missing, the dialog stays open and nothing is written to the
            // settings, the quiz or the layout.
            if (!Directory.Exists(tbWorkingDir.Text.Trim()))
            {
                DLG.ShowWarning(GetString("DLG_DIR_NOT_FOUND"));
                return;
            }
            Read();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #endregion
    }
}
