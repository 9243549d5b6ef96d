using System;
using System.Windows.Forms;

using QuizFaber.Common;
using QuizFaber.Common.Utils;
using QuizFaber.Utils;
using QuizFaber.Utils.Help;

namespace QuizFaber.GUI
{
    /// <summary>
    /// Richiesta della password di un quiz cifrato o di un file di log protetto
    /// </summary>
    public partial class PasswordDlg : BaseDialog
    {
        /// <summary>
        /// Password immessa (dopo OK)
        /// </summary>
        public string Password { get; private set; }

        public PasswordDlg() : base(QmakeHelp.TopicId.IDH_ENCRYPT_QUIZ)
        {
            InitializeComponent();
            if (Utility.IsRunningOnMono())
            {
                RuntimeLocalizer.ChangeCulture(this, Constants.QUIZFABER_CULTURE);
            }
        }

        protected override void Read()
        {
            Password = tbPassword.Text;
        }

        /// <summary>
        /// OK: una password vuota e' rifiutata
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (tbPassword.Text.Length == 0)
            {
                DLG.ShowWarning(GetString("ERR_PWD_NULL"));
                return;
            }
            Read();
            DialogResult = DialogResult.OK;
        }
    }
}
