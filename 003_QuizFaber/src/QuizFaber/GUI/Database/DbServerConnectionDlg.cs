using System;
using System.Windows.Forms;

using QuizFaber.Common;
using QuizFaber.Common.Net;
using QuizFaber.Common.Utils;
using QuizFaber.Utils;
using QuizFaber.Utils.Help;
using QuizFaber_Database;

namespace QuizFaber.GUI.Database
{
    /// <summary>
    /// Connessione al database dei quiz su un server MariaDB/MySQL: indirizzo, porta, utente, password e nome del database.
    /// Il proxy non compare: la connessione (QmakeDatabaseIO.ConnectDB) non lo usa, Proxy restituisce quello ricevuto.
    /// </summary>
    public partial class DbServerConnectionDlg : BaseDialog
    {
        private ServerDatabaseParameters dbParams;
        private ProxySettings proxySettings;

        /// <summary>
        /// Costruttore
        /// </summary>
        public DbServerConnectionDlg() : base(QmakeHelp.TopicId.IDH_DATABASE_CONNECT)
        {
            InitializeComponent();
            if (Utility.IsRunningOnMono())
            {
                RuntimeLocalizer.ChangeCulture(this, Constants.QUIZFABER_CULTURE);
            }
        }

        /// <summary>
        /// Le impostazioni del proxy con cui connettersi (quelle ricevute da Init)
        /// </summary>
        public ProxySettings Proxy
        {
            get { return proxySettings; }
        }

        /// <summary>
        /// Le impostazioni del proxy del programma
        /// </summary>
        public void Init(ProxySettings proxySettings)
        {
            this.proxySettings = proxySettings;
        }

        /// <summary>
        /// I parametri del server, scritti alla conferma
        /// </summary>
        public void Init(ServerDatabaseParameters dbParams)
        {
            base.Init();

            this.dbParams = dbParams;
            Write();
        }

        protected override void Read()
        {
            dbParams.Host = tbHost.Text.Trim();
            dbParams.Port = Convert.ToInt32(tbPort.Text.Trim());
            dbParams.UserName = tbUserName.Text.Trim();
            dbParams.Password = tbPassword.Text;
            dbParams.DbName = tbDbName.Text.Trim();
        }

        protected override void Write()
        {
            tbHost.Text = dbParams.Host;
            tbPort.Text = dbParams.Port.ToString();
            tbUserName.Text = dbParams.UserName;
            tbPassword.Text = dbParams.Password;
            tbDbName.Text = dbParams.DbName;
        }

        #region OK/Cancel

        private void btnOK_Click(object sender, EventArgs e)
        {
            // un campo obbligatorio vuoto: il server o il nome del database
            string emptyField = tbHost.Text.Trim().Length == 0 ? lblHost.Text : tbDbName.Text.Trim().Length == 0 ? lblDbName.Text : null;
            ushort port;
            if (emptyField != null)
            {
                DLG.ShowWarning(String.Format(GetString("ERR_EMPTY_FIELD"), emptyField));
                return;
            }
            if (!ushort.TryParse(tbPort.Text.Trim(), out port))
            {
                DLG.ShowWarning(GetString("ERR_INVALID_PORT"));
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
