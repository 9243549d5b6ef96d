using System;
using System.Windows.Forms;

using QuizFaber.Common;
using QuizFaber.Common.Utils;
using QuizFaber.LocalServer;
using QuizFaber.Utils;
using QuizFaber.Utils.Help;

namespace QuizFaber.GUI
{
    /// <summary>
    /// Server locale dei risultati (Node.js + MariaDB): porta, accesso alla base di dati, configurazione
    /// (file del server, pacchetti npm, base di dati e db.conf), avvio, arresto e stato.
    /// Configura e Avvia usano i valori immessi e li lasciano nelle impostazioni anche con Annulla.
    /// </summary>
    public partial class LocalServerStartStopDlg : BaseDialog
    {
        private QmakeLocalServerSettings settings;
        private QmakeNodeJS server;

        public LocalServerStartStopDlg() : base(QmakeHelp.TopicId.IDH_NODEJS_MANAGE)
        {
            InitializeComponent();
            if (Utility.IsRunningOnMono())
            {
                RuntimeLocalizer.ChangeCulture(this, Constants.QUIZFABER_CULTURE);
            }
        }

        /// <summary>
        /// Inizializza il dialogo con le impostazioni del server locale e il server
        /// </summary>
        public void Init(QmakeLocalServerSettings settings, QmakeNodeJS server)
        {
            base.Init();
            this.settings = settings;
            this.server = server;
            Write();
        }

        protected override void Write()
        {
            DialogFields.SetNumber(nudPort, settings.ServerInfo.Port);
            tbDbHost.Text = settings.DbInfo.DbHostName;
            tbDbUser.Text = settings.DbInfo.DbUserName;
            tbDbPassword.Text = settings.DbInfo.DbPassword;
            tbDbName.Text = settings.DbInfo.DbName;
            // A missing Node.js version (null) is shown as "-".
            lblNodeVersion.Text = server.GetNodeJSVersion(null)?.Trim() ?? "-";
            string dbVersion = settings.MySQLInfo.GetMySQLVersion();
            lblDbVersion.Text = dbVersion == "" ? "-" : dbVersion;
            lblDbState.Text = GetString(settings.MySQLInfo.GetMySQLDaemonInfo() ? "STATUS_DB_SERVICE_RUNNING" : "STATUS_DB_SERVICE_STOPPED");
            WriteState(null, EventArgs.Empty);
        }

        protected override void Read()
        {
            settings.ServerInfo.Port = (int)nudPort.Value;
            settings.DbInfo.DbHostName = tbDbHost.Text.Trim();
            settings.DbInfo.DbUserName = tbDbUser.Text.Trim();
            // The password is kept as typed, without trimming, so leading or trailing spaces
            // remain part of it.
            settings.DbInfo.DbPassword = tbDbPassword.Text;
            settings.DbInfo.DbName = tbDbName.Text.Trim();
        }

        /// <summary>
        /// Stato del server (come il semaforo della barra di stato); i comandi secondo lo stato
        /// </summary>
        private void WriteState(object sender, EventArgs e)
        {
            bool running = server.IsRunning;
            lblState.Text = GetString(running ? "STATUS_HTTPD_SERVER_RUNNING" : "STATUS_HTTPD_SERVER_STOPPED");
            btnStart.Enabled = !running;
            btnStop.Enabled = running;
            // While the server runs, configuring and changing the port are blocked, because the
            // port is only used at start.
            btnConfigure.Enabled = !running;
            nudPort.Enabled = !running;
        }

        #region Comandi del server

        /// <summary>
        /// Configura: copia i file del server e installa i pacchetti npm, poi crea la base di dati e scrive db.conf
        /// </summary>
        private void btnConfigure_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(server.GetNodeJSVersion(null)))
            {
                DLG.ShowError(GetString("ERR_NODEJS_NOT_INSTALLED"));
                return;
            }
            // The entered values are written to the settings before configuring, so the database
            // and db.conf use them. They stay in the settings even if the dialog is later
            // cancelled.
            Read();
            Cursor.Current = Cursors.WaitCursor;
            string stdError = "";
            // Both the call's result and IsConfigured must hold. The database step runs only when
            // the Node.js part succeeded, so stdError stays empty otherwise and only the Node.js
            // error is shown.
            bool nodeOk = server.Configure() && server.IsConfigured;
            bool dbOk = nodeOk && settings.ConfigureMariaDb(out stdError);
            Cursor.Current = Cursors.Default;
            if (!nodeOk)
            {
                DLG.ShowError(GetString("DLG_ERROR"), GetString("ERR_NODEJS_NOT_CONFIGURED"), server.ErrorMsg);
            }
            else if (!dbOk)
            {
                DLG.ShowError(GetString("DLG_ERROR"), GetString("ERR_MARIADB_NOT_CONFIGURATED"), stdError);
            }
            else
            {
                DLG.ShowInfo(GetString("DLG_NODEJS_CONFIGURE_SUCCESS") + Environment.NewLine + GetString("DLG_DB_CONFIGURE_SUCCESS"));
            }
            // The buttons are refreshed after every command, also after a failure, so they match
            // the real server state.
            WriteState(null, EventArgs.Empty);
        }

        /// <summary>
        /// Avvia il server sulla porta indicata, se libera e se Node.js e la base di dati sono configurati
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {
            int port = (int)nudPort.Value;
            if (!server.IsPortAvailable(port))
            {
                DLG.ShowError(GetString("ERR_PORT_ALREADY_USED"));
                return;
            }
            if (string.IsNullOrEmpty(server.GetNodeJSVersion(null)))
            {
                DLG.ShowError(GetString("ERR_NODEJS_NOT_INSTALLED"));
                return;
            }
            if (!server.IsConfigured)
            {
                DLG.ShowError(GetString("ERR_NODEJS_NOT_CONFIGURED"));
                return;
            }
            if (!settings.IsDBConfigured)
            {
                DLG.ShowError(GetString("ERR_MARIADB_NOT_CONFIGURATED"));
                return;
            }
            // Read only after every check has passed, so a refused start leaves the settings
            // unchanged. The port is taken straight from the control above for the same reason.
            Read();
            if (!server.Start(port))
            {
                DLG.ShowError(GetString("ERR_HTTPD_NOT_STARTED") + " : " + server.ErrorMsg);
            }
            WriteState(null, EventArgs.Empty);
        }

        /// <summary>
        /// Arresta il server
        /// </summary>
        private void btnStop_Click(object sender, EventArgs e)
        {
            if (!server.Exit())
            {
                DLG.ShowError(GetString("ERR_HTTPD_NOT_CLOSED"));
            }
            WriteState(null, EventArgs.Empty);
        }

        #endregion

        #region OK/Cancel

        private void btnOK_Click(object sender, EventArgs e)
        {
            Read();
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Read is not called here, but values already used by Configure or Start remain in the
            // settings.
            DialogResult = DialogResult.Cancel;
        }

        #endregion
    }
}
