using System;
using System.Windows.Forms;

using QuizFaber.Common.Utils;
using QuizFaber.Utils;
using QuizFaber.Utils.Help;

namespace QuizFaber.GUI
{
    /// <summary>
    /// Conferma dell'esportazione del quiz in un file Moodle o nel database dei quiz:
    /// il quiz, le domande incluse che si esportano e il file scelto (Moodle)
    /// </summary>
    public partial class ExportDbQuizDlg : BaseDialog
    {
        private QmakeImpExpOriginDestination destination;
        private QmakeImportExportQuizParams exportParams;

        /// <summary>
        /// Costruttore: destination e' MOODLE (file XML) o DATABASE
        /// </summary>
        public ExportDbQuizDlg(QmakeImpExpOriginDestination destination) : base(QmakeHelp.TopicId.IDH_EXPORT_QUIZ)
        {
            this.destination = destination;
            InitializeComponent();
            if (Utility.IsRunningOnMono())
            {
                RuntimeLocalizer.ChangeCulture(this, QuizFaber.Common.Constants.QUIZFABER_CULTURE);
            }
        }

        /// <summary>
        /// Inizializza il dialogo con i parametri di esportazione (lo scenario e, per Moodle, il file gia' scelto)
        /// </summary>
        public void Init(QmakeImportExportQuizParams exportParams)
        {
            base.Init();

            this.exportParams = exportParams;
            Write();
        }

        protected override void Write()
        {
            bool toFile = destination == QmakeImpExpOriginDestination.MOODLE;
            tbTitle.Text = exportParams.Scenario.Title;
            tbFileName.Text = toFile ? exportParams.FileName : "";
            tbFileName.Enabled = lblFileName.Enabled = toFile;
            tbNumOfQuestions.Text = exportParams.NumOfQuestions().ToString();
        }

        #region OK/Cancel

        private void btnOK_Click(object sender, EventArgs e)
        {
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
