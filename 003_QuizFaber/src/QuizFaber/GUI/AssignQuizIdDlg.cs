using System;
using System.Collections.Generic;
using System.Windows.Forms;

using QuizFaber.Common;
using QuizFaber.Common.Utils;
using QuizFaber.LocalServer;
using QuizFaber.Model.Quiz;
using QuizFaber.Utils;
using QuizFaber.Utils.Help;

namespace QuizFaber.GUI
{
    /// <summary>
    /// Assegna al quiz l'ID con cui il server dei risultati lo conosce: i quiz del server (/gettitles),
    /// scelto uno o scritto il numero, OK lo scrive nelle opzioni di salvataggio (il generatore lo mette nel quiz).
    /// </summary>
    public partial class AssignQuizIdDlg : BaseDialog
    {
        private QmakeOptionsSaving saving;

        public AssignQuizIdDlg() : base(QmakeHelp.TopicId.IDH_NODEJS_DEPLOY)
        {
            InitializeComponent();
            if (Utility.IsRunningOnMono())
            {
                RuntimeLocalizer.ChangeCulture(this, Constants.QUIZFABER_CULTURE);
            }
        }

        /// <summary>
        /// Legge i quiz del server all'indirizzo serverUrl (remoto: le opzioni del quiz, locale: le impostazioni del server locale)
        /// </summary>
        public void Init(QmakeNodeJS server, IServerUrl serverUrl, QmakeOptionsSaving saving)
        {
            base.Init();
            this.saving = saving;
            List<QuizOnDb> quizzes;
            if (!server.GetAllQuizNamesAndTitles(serverUrl.GetWebAddress(QmakeNodeJS.PATH_GET_QUIZ_TITLE), out quizzes))
            {
                DLG.ShowError(GetString("DLG_ERROR"), GetString("DLG_ERROR_DURING_CONNECT_WEB_SERVER"), server.ErrorMsg);
            }
            foreach (QuizOnDb quiz in quizzes ?? new List<QuizOnDb>())
            {
                ListViewItem item = new ListViewItem(new[] { quiz.Id.ToString(), quiz.Name, quiz.Title, quiz.DateModified.ToString("g") });
                item.Tag = quiz;
                lvQuizzes.Items.Add(item);
            }
            Write();
        }

        protected override void Write()
        {
            DialogFields.SetNumber(nudQuizId, saving.QuizID);
        }

        protected override void Read()
        {
            saving.QuizID = (int)nudQuizId.Value;
        }

        private void lvQuizzes_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lvQuizzes.SelectedItems.Count > 0)
            {
                DialogFields.SetNumber(nudQuizId, ((QuizOnDb)lvQuizzes.SelectedItems[0].Tag).Id);
            }
        }

        #region OK/Cancel

        private void btnOK_Click(object sender, EventArgs e)
        {
            Read();
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        #endregion
    }
}
