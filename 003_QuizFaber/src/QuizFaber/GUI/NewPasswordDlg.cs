using System;
using System.Windows.Forms;

using QuizFaber.Common;
using QuizFaber.Common.Utils;
using QuizFaber.Utils;
using QuizFaber.Utils.Help;

namespace QuizFaber.GUI
{
    /// <summary>
    /// Nuova password di un quiz da cifrare, immessa due volte
    /// </summary>
    public partial class NewPasswordDlg : BaseDialog
    {
        /// <summary>
        /// Password immessa (dopo OK)
        /// </summary>
        public string Password { get; private set; }

        public NewPasswordDlg() : base(QmakeHelp.TopicId.IDH_ENCRYPT_QUIZ)
        {
            InitializeComponent();
            if (Utility.IsRunningOnMono())
            {
                RuntimeLocalizer.ChangeCulture(this, Constants.QUIZFABER_CULTURE);
            }
        }

        public new void Init()
        {
            base.Init();
            Write();
        }

        protected override void Write()
        {
            tbPassword.Text = "";
            tbConfirm.Text = "";
        }

        protected override void Read()
        {
            Password = tbPassword.Text;
        }

        /// <summary>
        /// OK: la password non puo' essere vuota e le due password devono coincidere
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (tbPassword.Text.Length == 0)
            {
                DLG.ShowWarning(GetString("ERR_PWD_NULL"));
                return;
            }
            if (tbPassword.Text != tbConfirm.Text)
            {
                DLG.ShowWarning(GetString("ERR_PASSWORD_MISMATCH"));
                return;
            }
            Read();
            DialogResult = DialogResult.OK;
        }
    }
}
