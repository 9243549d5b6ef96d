/*
 * Shows the files written by quiz creation and lets the user open the quiz's main page, or the
 * folder holding it, through ProcessHelper. Init must supply both the file list and the main page
 * before the dialog is shown, since Write fills the list from them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using QuizFaber.Common;
using QuizFaber.Common.Processes;
using QuizFaber.Common.Utils;
using QuizFaber.Utils;
using QuizFaber.Utils.Help;

namespace QuizFaber.GUI.MakeQuiz
{
    /// <summary>
    /// File scritti dalla creazione del quiz, con l'apertura della cartella e del quiz.
    /// </summary>
    public partial class FileListDlg : BaseDialog
    {
        private List<string> files;
        private string mainHtml;

        /// <summary>
        /// Costruttore.
        /// </summary>
        public FileListDlg() : base(QmakeHelp.TopicId.IDH_QUIZ)
        {
            InitializeComponent();
            if (Utility.IsRunningOnMono())
            {
                RuntimeLocalizer.ChangeCulture(this, Constants.QUIZFABER_CULTURE);
            }
        }

        /// <summary>
        /// Inizializza con i file scritti e la pagina da aprire.
        /// </summary>
        public void Init(List<string> files, string mainHtml)
        {
            base.Init();
            this.files = files;
            this.mainHtml = mainHtml;
            Write();
        }

        protected override void Write()
        {
            // Items are appended in the given order; the list is not cleared first.
            lbFiles.Items.AddRange(files.ToArray());
        }

        #region Event methods

        private void btnOpenFolder_Click(object sender, EventArgs e)
        {
            // The folder opened is the one containing the main page; a false result from
            // ProcessHelper shows an error.
            if (!ProcessHelper.OpenFolder(Path.GetDirectoryName(mainHtml)))
            {
                DLG.ShowError(GetString("ERR_FOLDER_NOT_OPENED"));
            }
        }

        private void btnOpenQuiz_Click(object sender, EventArgs e)
        {
            // A false result from ProcessHelper shows an error, and the dialog stays open.
            if (!ProcessHelper.OpenDocument(mainHtml))
            {
                DLG.ShowError(GetString("ERR_FILE_NOT_OPENED"));
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        #endregion
    }
}
