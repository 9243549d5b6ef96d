using System;
using System.Windows.Forms;

using QuizFaber.Common;
using QuizFaber.Common.Utils;
using QuizFaber.Database;
using QuizFaber.Utils;
using QuizFaber.Utils.Help;
using QuizFaber_Database;

namespace QuizFaber.GUI.Database
{
    /// <summary>
    /// Gestione del database dei quiz: l'elenco dei quiz, nuovo quiz, cancellazione di un quiz
    /// </summary>
    public partial class DbManagerDlg : BaseDialog
    {
        private QmakeDatabaseIO database;
        private ServerDatabaseParameters dbParams;

        /// <summary>
        /// Costruttore
        /// </summary>
        public DbManagerDlg() : base(QmakeHelp.TopicId.IDH_DATABASE_MANAGER)
        {
            InitializeComponent();
            if (Utility.IsRunningOnMono())
            {
                RuntimeLocalizer.ChangeCulture(this, Constants.QUIZFABER_CULTURE);
            }
        }

        /// <summary>
        /// Il database aperto e i suoi parametri (file o server)
        /// </summary>
        public void Init(QmakeDatabaseIO database, ServerDatabaseParameters dbParams)
        {
            base.Init();

            this.database = database;
            this.dbParams = dbParams;
            Write();
        }

        /// <summary>
        /// Il database e l'elenco dei suoi quiz
        /// </summary>
        protected override void Write()
        {
            lblDatabaseName.Text = DbQuizList.Describe(dbParams);
            DbQuizList.Fill(lvQuizzes, database.GetDbQuizzes());
        }

        #region Event methods

        private void btnNew_Click(object sender, EventArgs e)
        {
            Done(database.NewQuiz());
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (lvQuizzes.SelectedItems.Count == 1 && DLG.ShowQueryYesNo(GetString("DLG_CONFIRM_DELETE")) == DialogResult.Yes)
            {
                Done(database.DeleteQuiz((int)lvQuizzes.SelectedItems[0].Tag));
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        /// <summary>
        /// Mostra l'errore del database se l'operazione e' fallita, poi aggiorna l'elenco
        /// </summary>
        private void Done(bool success)
        {
            if (!success)
            {
                DLG.ShowError(GetString("DLG_ERROR"), database.ErrorMessage, database.ErrorDescription);
            }
            Write();
        }
    }
}
