using System;
using System.IO;
using System.Windows.Forms;

using QuizFaber.Common.Utils;
using QuizFaber.Utils;
using QuizFaber.Utils.Help;

namespace QuizFaber.GUI
{
    /// <summary>
    /// Importazione delle domande di un altro quiz (file, Moodle, database): il quiz importato,
    /// quante domande porta e dove inserirle nel quiz aperto
    /// </summary>
    public partial class ImportQuizDlg : BaseDialog
    {
        private QmakeImpExpOriginDestination origin;
        private QmakeImportExportQuizParams importParams;

        /// <summary>
        /// Costruttore: origin dice da dove si importa (file, Moodle, database)
        /// </summary>
        public ImportQuizDlg(QmakeImpExpOriginDestination origin)
            : base(origin == QmakeImpExpOriginDestination.FILE || origin == QmakeImpExpOriginDestination.MOODLE ? QmakeHelp.TopicId.IDH_IMPORT : QmakeHelp.TopicId.IDH_IMPORT_DB)
        {
            this.origin = origin;
            InitializeComponent();
            if (Utility.IsRunningOnMono())
            {
                RuntimeLocalizer.ChangeCulture(this, QuizFaber.Common.Constants.QUIZFABER_CULTURE);
            }
        }

        /// <summary>
        /// Inizializza il dialogo: i parametri con lo scenario importato e il numero di domande del quiz aperto
        /// </summary>
        public void Init(QmakeImportExportQuizParams importParams, short numOfQuestions)
        {
            base.Init();

            this.importParams = importParams;
            // si inserisce al piu' dall'ultima domanda del quiz aperto
            nudFromQuest.Maximum = Math.Max((short)1, numOfQuestions);
            rbPosition.Enabled = numOfQuestions > 0;
            Write();
        }

        protected override void Read()
        {
            importParams.FromQuest = (int)nudFromQuest.Value;
            importParams.Position = rbBefore.Checked ? QmakeImportPosition.POSITION_BEFORE
                : rbPosition.Checked ? QmakeImportPosition.POSITION : QmakeImportPosition.POSITION_LAST;
        }

        protected override void Write()
        {
            QmakeScenario scenario = importParams.Scenario;
            tbTitle.Text = scenario.Title;
            // il file da cui si importa (il database non ne ha); lo scenario di un file Moodle ha il nome .xqz
            bool hasFile = origin == QmakeImpExpOriginDestination.FILE || origin == QmakeImpExpOriginDestination.MOODLE || origin == QmakeImpExpOriginDestination.OLD_ACCESS_DB;
            tbSource.Text = !hasFile ? "" : origin == QmakeImpExpOriginDestination.MOODLE ? Path.ChangeExtension(scenario.Filename, ".xml") : scenario.Filename;
            tbSource.Enabled = lblSource.Enabled = hasFile;
            tbNumOfQuestions.Text = importParams.NumOfQuestions().ToString();

            nudFromQuest.Value = Math.Max(nudFromQuest.Minimum, Math.Min(nudFromQuest.Maximum, importParams.FromQuest));
            rbBefore.Checked = importParams.Position == QmakeImportPosition.POSITION_BEFORE;
            rbPosition.Checked = rbPosition.Enabled && importParams.Position == QmakeImportPosition.POSITION;
            rbLast.Checked = !rbBefore.Checked && !rbPosition.Checked;
            nudFromQuest.Enabled = rbPosition.Checked;
        }

        #region Event methods

        private void rbPosition_CheckedChanged(object sender, EventArgs e)
        {
            nudFromQuest.Enabled = rbPosition.Checked;
        }

        #endregion

        #region OK/Cancel

        private void btnOK_Click(object sender, EventArgs e)
        {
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
