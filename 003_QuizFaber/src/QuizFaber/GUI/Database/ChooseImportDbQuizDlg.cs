/*
 * Shows the database's quizzes in a list and returns the ID of the one the user picks. After
 * construction the caller must call Init with the quiz rows and the database parameters. Init
 * stores them and calls Write, which fills the label and the list, with each item's Tag holding
 * the quiz ID. OK requires a selection; Read then copies that Tag into quizID, which GetQuizID
 * exposes. The protected constructor lets a derived dialog choose its own help topic and override
 * Write.
 */
using System;
using System.Windows.Forms;

using QuizFaber.Common;
using QuizFaber.Common.Utils;
using QuizFaber.Utils;
using QuizFaber.Utils.Help;
using QuizFaber_Database;
using QuizFaber_Database.Dataset;

namespace QuizFaber.GUI.Database
{
    /// <summary>
    /// Scelta del quiz del database da importare
    /// </summary>
    public partial class ChooseImportDbQuizDlg : BaseDialog
    {
        private QuizDB.QuizzesRow[] quizzes;
        private ServerDatabaseParameters dbParams;
        /// <summary>
        /// Stays -1 until OK reads a selection, so a caller can tell that no quiz was chosen.
        /// </summary>
        private int quizID = -1;

        /// <summary>
        /// Costruttore
        /// </summary>
        public ChooseImportDbQuizDlg() : this(QmakeHelp.TopicId.IDH_DATABASE_IMPORT)
        {
        }

        /// <summary>
        /// Passes the help topic to the base dialog, so a subclass can reuse this list with a
        /// different topic.
        /// </summary>
        protected ChooseImportDbQuizDlg(QmakeHelp.TopicId helpTopic) : base(helpTopic)
        {
            InitializeComponent();
            if (Utility.IsRunningOnMono())
            {
                RuntimeLocalizer.ChangeCulture(this, Constants.QUIZFABER_CULTURE);
            }
        }

        /// <summary>
        /// ID del quiz scelto
        /// </summary>
        public int GetQuizID
        {
            get { return quizID; }
        }

        /// <summary>
        /// I quiz del database e i parametri del database (file o server)
        /// </summary>
        public void Init(QuizDB.QuizzesRow[] quizzes, ServerDatabaseParameters dbParams)
        {
            base.Init();

            this.quizzes = quizzes;
            this.dbParams = dbParams;
            Write();
        }

        protected override void Write()
        {
            lblDatabaseName.Text = DbQuizList.Describe(dbParams);
            DbQuizList.Fill(lvQuizzes, quizzes);
        }

        protected override void Read()
        {
            // The Tag is the int set by DbQuizList.Fill, which is the quiz ID; a subclass may add
            // items tagged 0. Index 0 exists because btnOK_Click checks the selection count before
            // calling this.
            quizID = (int)lvQuizzes.SelectedItems[0].Tag;
        }

        #region OK/Cancel

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Without this check, Read would index an empty selection and throw.
            if (lvQuizzes.SelectedItems.Count == 0)
            {
                DLG.ShowWarning(GetString("ERR_NO_QUIZ_SELECTED"));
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
