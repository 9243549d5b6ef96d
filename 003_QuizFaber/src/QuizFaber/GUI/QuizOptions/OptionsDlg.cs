/*
 * Edits all quiz options in one tabbed dialog. Init keeps the options, the settings and the local
 * server, and Write shows them through WriteFrom plus a line with the server address and state. OK
 * runs Verify, then Read copies the controls into the options through ReadInto. Importing options
 * fills a clone and only refreshes the controls. Exporting reads the controls into a clone and
 * saves that. The valuation table is imported and exported through a fresh QmakeOptions used only
 * as a holder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using QuizFaber.Common.Utils;
using QuizFaber.LocalServer;
using QuizFaber.Loader;
using QuizFaber.Model.Layouts;
using QuizFaber.Model.Quiz;
using QuizFaber.Model.Quiz.Options;
using QuizFaber.Utils;
using QuizFaber.Utils.Help;

namespace QuizFaber.GUI.QuizOptions
{
    /// <summary>
    /// Proprieta' del quiz: le opzioni di QmakeOptions, una scheda per gruppo; importazione ed
    /// esportazione delle opzioni e della tabella di valutazione (file XML)
    /// </summary>
    public partial class OptionsDlg : BaseDialog
    {
        /// <summary>
        /// File filter shared by the four import and export dialogs.
        /// </summary>
        private const string XML_FILTER = "XML (*.xml)|*.xml";

        private QmakeOptions options;
        private QmakeSettings settings;
        /// <summary>
        /// Used only to show whether the local server is running; the state is read once in Write
        /// and not refreshed while the dialog is open.
        /// </summary>
        private QmakeNodeJS server;

        // campi di registrazione in modifica: passano alle opzioni solo con OK
        private BindingList<QmakeOptionsCustomerDataItem> inFields;

        /// <summary>
        /// Constructor.
        /// </summary>
        public OptionsDlg() : base(QmakeHelp.TopicId.IDH_PROPERTIES_MAIN)
        {
            InitializeComponent();
            if (Utility.IsRunningOnMono())
            {
                RuntimeLocalizer.ChangeCulture(this, QuizFaber.Common.Constants.QUIZFABER_CULTURE);
            }
        }

        /// <summary>
        /// Init the dialog with the options of the quiz (changed only by OK), the settings
        /// (working folder, local server address) and the local server (its state).
        /// </summary>
        public void Init(QmakeOptions options, QmakeSettings settings, QmakeQuizParams quizParams, QmakeNodeJS server)
        {
            // The base class is initialised before the fields are stored and Write fills the
            // controls from them.
            base.Init();

            this.options = options;
            this.settings = settings;
            this.server = server;
            Write();
        }

        #region Read/Write

        /// <summary>
        /// Read the controls into the options.
        /// </summary>
        protected override void Read()
        {
            ReadInto(options);
        }

        /// <summary>
        /// Write the options into the controls.
        /// </summary>
        protected override void Write()
        {
            WriteFrom(options);
            // Shows the address from the settings joined with a running or stopped status text
            // chosen from server.IsRunning.
            lblLocalServer.Text = settings.LocalServerSettings.GetWebAddress() + " - "
                + GetString(server.IsRunning ? "STATUS_HTTPD_SERVER_RUNNING" : "STATUS_HTTPD_SERVER_STOPPED");
        }

        /// <summary>
        /// Takes the options as a parameter so imported options can be shown without touching the
        /// quiz's own options.
        /// </summary>
        private void WriteFrom(QmakeOptions o)
        {
            // Général
            SetNum(nudDuration, o.Duration);
            cbSilentAns.Checked = o.SilentAns;
            cbQuizRetire.Checked = o.QuizRetire;
            cbRandQuest.Checked = o.RandQuest;
            cbRandAnswers.Checked = o.RandAnswers;
            cbAllowChangeChoice.Checked = o.AllowChangeTheChoiceAlways;
            cbHideTitleBar.Checked = o.HideTitleBar;
            cbHideStatusBar.Checked = o.HideStatusBar;
            cbUseInternalLibrary.Checked = o.UseInternalLibrary;

            // Note
            SetNum(nudMinVoto, o.MinVoto);
            SetNum(nudMaxVoto, o.MaxVoto);
            // RoundVoto is a float, so it is widened to decimal for SetNum.
            SetNum(nudRoundVoto, (decimal)o.RoundVoto);
            tbComputeMarkFunction.Text = o.Report.ComputeMarkFunction;
            // Uses the enum value directly as the list index; ReadInto casts the index back, so
            // the list items must stay in enum order.
            cbComputeMark.SelectedIndex = (int)o.Report.ComputeMarkFunctionType;
            // Called directly so the formula box gets the right enabled state even when the index
            // did not change and no event fired.
            cbComputeMark_SelectedIndexChanged(null, null);
            SetValuation(o.Valuation.Items);

            // Questions
            QmakeOptionsQuestions q = o.Questions;
            cbQuestSlide.Checked = q.QuestSlide;
            cbConfirmEachQst.Checked = q.ConfirmEachQst;
            cbUniqueButtonPos.SelectedIndex = (int)q.UniqueButtonPosition;
            cbNoButtonConfirm.Checked = q.NoButtonConfirm;
            cbNeedAnswer.Checked = q.NeedAnswer;
            cbLockRightAns.Checked = q.LockRightAns;
            cbLockMatchingLeftCol.Checked = q.LockMatchingLeftCol;
            tbVerifyButtonText.Text = q.VerifyButtonText;
            tbVerifyLabel.Text = q.VerifyLabel;
            SetNum(nudNumOfRowsOpenAnswer, q.NumOfRowsOpenAnswer);

            // Rapport
            QmakeOptionsReport r = o.Report;
            cbValutaQuiz.Checked = r.ValutaQuiz;
            tbFinalRemark.Text = r.FinalRemark;
            cbFinalRemFormat.SelectedIndex = (int)r.FinalRemFormat;
            cbShowReport.Checked = r.ShowReport;
            SetNum(nudNumReportCols, r.NumReportCols);
            // Only QMAKE_REPNOT_PT maps to the first item; any other value shows as the second and
            // is read back as QMAKE_REPNOT_SIMPLE.
            cbReportNotation.SelectedIndex = r.ReportNotation == QmakeReportNotationType.QMAKE_REPNOT_PT ? 0 : 1;
            cbFullQstText.Checked = r.FullQstText;
            cbAnsReportAlways.Checked = r.AnsReportAlways;
            cbRemReportAlways.Checked = r.RemReportAlways;
            cbShowMark.Checked = r.ShowMark;
            cbShowMarkPercentage.Checked = r.ShowMarkPercentage;
            cbShowPoints.Checked = r.ShowPoints;
            cbValuateOnRetire.Checked = r.ValuateOnRetire;
            cbIndicateOnlySelected.Checked = r.IndicateOnlySelectedAnswer;
            cbHideRowNotValuated.Checked = r.HideRowQuestionsNotValuated;
            // Any value other than the alternative icons leaves the box unchecked and is read back
            // as the traditional icons.
            cbAlternativeIcons.Checked = r.TypeOfIcons == QmakeReportIconGroupType.QMAKE_REP_ALTERNATIVE_ICONS;

            // Fin du quiz
            QmakeOptionsFinalActions f = o.FinalAction;
            cbReviewQuiz.Checked = f.ReviewQuiz;
            cbAskPrintQuiz.Checked = f.AskPrintQuiz;
            cbIncludePrintBtn.Checked = f.IncludePrintBtn;
            // The box means "show the link back", the inverse of NoLinkback; ReadInto inverts it
            // again.
            cbLinkBack.Checked = !f.NoLinkback;
            tbLinkName.Text = f.LinkName;
            tbLinkBack.Text = f.LinkBack;
            cbOpenNewWin.Checked = f.OpenNewWin;
            cbRepeatMode.SelectedIndex = (int)f.RepeatMode;
            SetNum(nudMinRepeatMark, f.MinRepeatMark);
            SetNum(nudMaxRepeatTimes, f.MaxRepeatTimes);

            // Participant (QMAKE_ENROLLED = 3 e' la terza voce)
            cbAskName.SelectedIndex = Math.Min((int)o.Customer.AskName, 2);
            // Each registration field is cloned into the list bound to the grid, so editing in the
            // grid changes only copies until OK.
            inFields = new BindingList<QmakeOptionsCustomerDataItem>(o.Customer.InFields.Select(i => (QmakeOptionsCustomerDataItem)i.Clone()).ToList());
            dgvInFields.DataSource = inFields;

            // Profil
            cbProfileInclude.Checked = o.Profile.Include;
            tbAuthor.Text = o.Profile.Author;
            tbArgument.Text = o.Profile.Argument;
            tbCorporation.Text = o.Profile.Corporation;
            tbYear.Text = o.Profile.Year;

            // Sons
            cbExcludeAllSounds.Checked = o.Sounds.ExcludeAllSounds;
            tbOkSound.Text = o.Sounds.OkSound;
            tbErrSound.Text = o.Sounds.ErrSound;
            tbWarnSound.Text = o.Sounds.WarnSound;
            tbBackgroundSound.Text = o.Sounds.BackgroundSound;

            // Résultats
            cbSaveLevel.SelectedIndex = (int)o.Saving.SaveLevel;
            tbWebAddress.Text = o.Saving.WebAddress;
            // An empty box stands for no port; ReadInto turns empty text back into null.
            tbPortNum.Text = o.Saving.PortNum.HasValue ? o.Saving.PortNum.ToString() : "";
            tbWebAppURL.Text = o.Saving.WebAppURL;
        }

        private void ReadInto(QmakeOptions o)
        {
            // Général
            o.Duration = (int)nudDuration.Value;
            o.SilentAns = cbSilentAns.Checked;
            o.QuizRetire = cbQuizRetire.Checked;
            o.RandQuest = cbRandQuest.Checked;
            o.RandAnswers = cbRandAnswers.Checked;
            o.AllowChangeTheChoiceAlways = cbAllowChangeChoice.Checked;
            o.HideTitleBar = cbHideTitleBar.Checked;
            o.HideStatusBar = cbHideStatusBar.Checked;
            o.UseInternalLibrary = cbUseInternalLibrary.Checked;

            // Note
            o.MinVoto = (int)nudMinVoto.Value;
            o.MaxVoto = (int)nudMaxVoto.Value;
            o.RoundVoto = (float)nudRoundVoto.Value;
            o.Report.ComputeMarkFunctionType = (QmakeComputeMarkFunctionType)cbComputeMark.SelectedIndex;
            o.Report.ComputeMarkFunction = tbComputeMarkFunction.Text;
            // The table is rebuilt from the grid, so rows deleted in the grid are dropped from the
            // options.
            o.Valuation.Items.Clear();
            o.Valuation.Items.AddRange(GetValuation());

            // Questions
            QmakeOptionsQuestions q = o.Questions;
            q.QuestSlide = cbQuestSlide.Checked;
            q.ConfirmEachQst = cbConfirmEachQst.Checked;
            q.UniqueButtonPosition = (QmakePositionType)cbUniqueButtonPos.SelectedIndex;
            q.NoButtonConfirm = cbNoButtonConfirm.Checked;
            q.NeedAnswer = cbNeedAnswer.Checked;
            q.LockRightAns = cbLockRightAns.Checked;
            q.LockMatchingLeftCol = cbLockMatchingLeftCol.Checked;
            q.VerifyButtonText = tbVerifyButtonText.Text;
            q.VerifyLabel = tbVerifyLabel.Text;
            q.NumOfRowsOpenAnswer = (int)nudNumOfRowsOpenAnswer.Value;

            // Rapport
            QmakeOptionsReport r = o.Report;
            r.ValutaQuiz = cbValutaQuiz.Checked;
            r.FinalRemark = tbFinalRemark.Text;
            r.FinalRemFormat = (QmakeTextFormat)cbFinalRemFormat.SelectedIndex;
            r.ShowReport = cbShowReport.Checked;
            r.NumReportCols = (int)nudNumReportCols.Value;
            // Index 0 maps to QMAKE_REPNOT_PT and any other index to QMAKE_REPNOT_SIMPLE.
            r.ReportNotation = cbReportNotation.SelectedIndex == 0 ? QmakeReportNotationType.QMAKE_REPNOT_PT : QmakeReportNotationType.QMAKE_REPNOT_SIMPLE;
            r.FullQstText = cbFullQstText.Checked;
            r.AnsReportAlways = cbAnsReportAlways.Checked;
            r.RemReportAlways = cbRemReportAlways.Checked;
            r.ShowMark = cbShowMark.Checked;
            r.ShowMarkPercentage = cbShowMarkPercentage.Checked;
            r.ShowPoints = cbShowPoints.Checked;
            r.ValuateOnRetire = cbValuateOnRetire.Checked;
            r.IndicateOnlySelectedAnswer = cbIndicateOnlySelected.Checked;
            r.HideRowQuestionsNotValuated = cbHideRowNotValuated.Checked;
            r.TypeOfIcons = cbAlternativeIcons.Checked ? QmakeReportIconGroupType.QMAKE_REP_ALTERNATIVE_ICONS : QmakeReportIconGroupType.QMAKE_REP_TRADITIONAL_ICONS;

            // Fin du quiz
            QmakeOptionsFinalActions f = o.FinalAction;
            f.ReviewQuiz = cbReviewQuiz.Checked;
            f.AskPrintQuiz = cbAskPrintQuiz.Checked;
            f.IncludePrintBtn = cbIncludePrintBtn.Checked;
            f.NoLinkback = !cbLinkBack.Checked;
            f.LinkName = tbLinkName.Text;
            f.LinkBack = tbLinkBack.Text;
            f.OpenNewWin = cbOpenNewWin.Checked;
            f.RepeatMode = (QmakeQuizRepeatMode)cbRepeatMode.SelectedIndex;
            f.MinRepeatMark = (int)nudMinRepeatMark.Value;
            f.MaxRepeatTimes = (int)nudMaxRepeatTimes.Value;

            // Participant
            o.Customer.AskName = cbAskName.SelectedIndex == 2 ? QmakeAskToCustomerType.QMAKE_ENROLLED : (QmakeAskToCustomerType)cbAskName.SelectedIndex;
            // Just above, index 2 of the name box becomes QMAKE_ENROLLED and indexes 0 and 1 are
            // cast directly. Here the grid items are cloned again, so later grid edits cannot
            // reach the stored options.
            o.Customer.InFields = inFields.Select(i => (QmakeOptionsCustomerDataItem)i.Clone()).ToList();

            // Profil
            o.Profile.Include = cbProfileInclude.Checked;
            o.Profile.Author = tbAuthor.Text;
            o.Profile.Argument = tbArgument.Text;
            o.Profile.Corporation = tbCorporation.Text;
            o.Profile.Year = tbYear.Text;

            // Sons
            o.Sounds.ExcludeAllSounds = cbExcludeAllSounds.Checked;
            o.Sounds.OkSound = tbOkSound.Text;
            o.Sounds.ErrSound = tbErrSound.Text;
            o.Sounds.WarnSound = tbWarnSound.Text;
            o.Sounds.BackgroundSound = tbBackgroundSound.Text;

            // Résultats
            o.Saving.SaveLevel = (QmakeSavingLevel)cbSaveLevel.SelectedIndex;
            o.Saving.WebAddress = tbWebAddress.Text.Trim();
            // In this file ReadInto runs only after Verify, which accepts empty text or a number
            // from 1 to 65535, so Parse gets a valid number here.
            o.Saving.PortNum = tbPortNum.Text.Trim().Length == 0 ? (int?)null : int.Parse(tbPortNum.Text.Trim());
            o.Saving.WebAppURL = tbWebAppURL.Text.Trim();
        }

        /// <summary>
        /// Clamps into the control's range because NumericUpDown throws on values outside it; with
        /// Maximum 100, a value of 150 shows as 100.
        /// </summary>
        private static void SetNum(NumericUpDown nud, decimal value)
        {
            nud.Value = Math.Max(nud.Minimum, Math.Min(nud.Maximum, value));
        }

        /// <summary>
        /// Rows of the valuation table: from, to, type (text of the list), remark, link; the item in the Tag
        /// </summary>
        private void SetValuation(IEnumerable<QmakeMarkRemark> items)
        {
            dgvValuation.Rows.Clear();
            foreach (QmakeMarkRemark v in items)
            {
                // The type column shows the item of colValType at the enum's index. The row keeps
                // the original item in its Tag so GetValuation can carry over properties not shown
                // in the grid.
                int i = dgvValuation.Rows.Add(v.FromMark, v.ToMark, colValType.Items[(int)v.TypeOfSubstitution], v.Rem, v.Link);
                dgvValuation.Rows[i].Tag = v;
            }
        }

        private List<QmakeMarkRemark> GetValuation()
        {
            List<QmakeMarkRemark> items = new List<QmakeMarkRemark>();
            foreach (DataGridViewRow row in dgvValuation.Rows)
            {
                // Skips the empty row the grid keeps at the bottom for adding entries.
                if (!row.IsNewRow)
                {
                    // Rows that came from SetValuation copy their Tag item, so the original items
                    // are not changed before OK. Rows added by the user start from a new
                    // QmakeMarkRemark.
                    QmakeMarkRemark v = row.Tag == null ? new QmakeMarkRemark() : (QmakeMarkRemark)((QmakeMarkRemark)row.Tag).Clone();
                    // Convert.ToSingle turns an empty (null) cell into 0.
                    v.FromMark = Convert.ToSingle(row.Cells[0].Value);
                    v.ToMark = Convert.ToSingle(row.Cells[1].Value);
                    // Text not found in the type list gives -1, which Math.Max turns into 0, the
                    // first type.
                    v.TypeOfSubstitution = (QmakeValuationType)Math.Max(0, colValType.Items.IndexOf(row.Cells[2].Value));
                    // Convert.ToString turns a null cell into an empty string.
                    v.Rem = Convert.ToString(row.Cells[3].Value);
                    v.Link = Convert.ToString(row.Cells[4].Value);
                    items.Add(v);
                }
            }
            return items;
        }

        #endregion

        #region OK/Cancel/Help

        /// <summary>
        /// OK button clicked: the options take the values of the controls.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (Verify())
            {
                Read();
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            ShowHelp();
        }

        /// <summary>
        /// Checks of the values: mark range, port and address of the results server.
        /// </summary>
        private bool Verify()
        {
            // Commits any cell still being edited, so the values just typed reach GetValuation and
            // the registration list.
            dgvValuation.EndEdit();
            dgvInFields.EndEdit();
            // The lowest mark must be strictly below the highest; equal values, such as 10 and 10,
            // are refused.
            if (nudMinVoto.Value >= nudMaxVoto.Value)
            {
                return Refuse(tpMark, "ERR_MIN_MAX_VOTO");
            }
            int port;
            string portText = tbPortNum.Text.Trim();
            // An empty port is allowed. Otherwise only whole numbers from 1 to 65535 pass, so "0",
            // "70000" or "abc" are refused.
            if (portText.Length > 0 && !(int.TryParse(portText, out port) && port > 0 && port <= 65535))
            {
                return Refuse(tpSaving, "ERR_INVALID_PORT");
            }
            QmakeSavingLevel level = (QmakeSavingLevel)cbSaveLevel.SelectedIndex;
            // Each address is checked only when the chosen saving level uses it; other levels skip
            // both checks.
            if ((level == QmakeSavingLevel.QMAKE_SEND_NODEJS && !NetUtility.IsValidURL(tbWebAddress.Text.Trim()))
                || (level == QmakeSavingLevel.QMAKE_SEND_WEBAPP && !NetUtility.IsValidURL(tbWebAppURL.Text.Trim())))
            {
                return Refuse(tpSaving, "ERR_INVALID_URL");
            }
            return true;
        }

        /// <summary>
        /// Switches to the tab holding the bad value, shows the warning and returns false so
        /// callers can return its result directly.
        /// </summary>
        private bool Refuse(TabPage page, string key)
        {
            tabControl.SelectedTab = page;
            DLG.ShowWarning(GetString(key));
            return false;
        }

        #endregion

        #region Import/Export

        private void btnImportOptions_Click(object sender, EventArgs e)
        {
            string file = DLG.OpenFileName(GetString("DLG_IMPORT"), XML_FILTER, settings.WorkingDir);
            if (file == null)
            {
                return;
            }
            // le opzioni lette passano nei controlli; alle opzioni del quiz solo con OK
            QmakeOptions imported = (QmakeOptions)options.Clone();
            // The loader fills the clone. On success only the controls show the imported values,
            // and the quiz options change only if OK is pressed.
            OptionsLoader loader = new OptionsLoader(imported);
            if (loader.ImportOptions(file))
            {
                WriteFrom(imported);
            }
            else
            {
                // Shows a title, a message and the loader's own error text.
                DLG.ShowError(GetString("DLG_ERROR"), GetString("DLG_IMPORT_ERROR"), loader.ErrorMessage);
            }
        }

        private void btnExportOptions_Click(object sender, EventArgs e)
        {
            string file;
            // Verify runs first, so ReadInto can parse the port; Cancel in the save dialog returns
            // null and ends here too.
            if (!Verify() || (file = DLG.SaveFileName(GetString("DLG_EXPORT"), XML_FILTER, settings.WorkingDir, "options.xml")) == null)
            {
                return;
            }
            // Reading into a clone means the file holds the values on screen while the quiz
            // options stay unchanged.
            QmakeOptions exported = (QmakeOptions)options.Clone();
            ReadInto(exported);
            OptionsLoader loader = new OptionsLoader(exported);
            if (!loader.ExportOptions(file))
            {
                DLG.ShowError(GetString("DLG_ERROR"), String.Format(GetString("DLG_EXPORT_ERROR"), loader.ErrorMessage));
            }
        }

        private void btnImportValuation_Click(object sender, EventArgs e)
        {
            string file = DLG.OpenFileName(GetString("DLG_IMPORT"), XML_FILTER, settings.WorkingDir);
            if (file == null)
            {
                return;
            }
            // A fresh options object serves only as a holder for the table the loader reads.
            QmakeOptions table = new QmakeOptions();
            ValuationLoader loader = new ValuationLoader(table);
            if (loader.ImportValuation(file))
            {
                SetValuation(table.Valuation.Items);
            }
            else
            {
                DLG.ShowError(GetString("DLG_ERROR"), GetString("DLG_IMPORT_ERROR"), loader.ErrorMessage);
            }
        }

        private void btnExportValuation_Click(object sender, EventArgs e)
        {
            // This export does not run Verify, so the pending cell edit is committed here.
            dgvValuation.EndEdit();
            string file = DLG.SaveFileName(GetString("DLG_EXPORT"), XML_FILTER, settings.WorkingDir, "valuation.xml");
            if (file == null)
            {
                return;
            }
            QmakeOptions table = new QmakeOptions();
            table.Valuation.Items.AddRange(GetValuation());
            ValuationLoader loader = new ValuationLoader(table);
            if (!loader.ExportValuation(file))
            {
                DLG.ShowError(GetString("DLG_ERROR"), String.Format(GetString("DLG_EXPORT_ERROR"), loader.ErrorMessage));
            }
        }

        #endregion

        #region Event methods

        private void cbComputeMark_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The formula text is editable only when the custom mark function is selected.
            tbComputeMarkFunction.Enabled = cbComputeMark.SelectedIndex == (int)QmakeComputeMarkFunctionType.QMAKE_COMPUTE_MARK_CUSTOM;
        }

        private void cbSaveLevel_SelectedIndexChanged(object sender, EventArgs e)
        {
            QmakeSavingLevel level = (QmakeSavingLevel)cbSaveLevel.SelectedIndex;
            // Address and port apply only to sending to the Node.js server, the URL only to the
            // web application; any other level disables all three.
            tbWebAddress.Enabled = tbPortNum.Enabled = level == QmakeSavingLevel.QMAKE_SEND_NODEJS;
            tbWebAppURL.Enabled = level == QmakeSavingLevel.QMAKE_SEND_WEBAPP;
        }

        /// <summary>
        /// Choose the sound file of the text box in the button's Tag.
        /// </summary>
        private void btnSound_Click(object sender, EventArgs e)
        {
            // Every sound button shares this handler; the button's Tag holds the text box that
            // receives the chosen file.
            string file = DLG.OpenFileName(GetString("DLG_CHOOSE_FILENAME"), "mp3, wav, ogg|*.mp3;*.wav;*.ogg", settings.WorkingDir);
            if (file != null)
            {
                ((TextBox)((Button)sender).Tag).Text = file;
            }
        }

        #endregion
    }
}
