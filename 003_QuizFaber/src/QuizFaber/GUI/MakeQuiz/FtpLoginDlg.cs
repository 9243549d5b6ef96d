using System;
using System.Collections.Generic;
using System.Windows.Forms;

using QuizFaber.Common;
using QuizFaber.Common.FTP;
using QuizFaber.Common.Net;
using QuizFaber.Common.Utils;
using QuizFaber.Publish;
using QuizFaber.Utils;
using QuizFaber.Utils.Help;

namespace QuizFaber.GUI.MakeQuiz
{
    /// <summary>
    /// FTP login dialog: server, account, remote directory and proxy used to publish the quiz.
    /// </summary>
    public partial class FtpLoginDlg : BaseDialog
    {
        private FtpSettings ftpSettings;
        private ProxySettings proxySettings;

        /// <summary>
        /// Constructor.
        /// </summary>
        public FtpLoginDlg() : base(QmakeHelp.TopicId.IDH_DEPLOY_QUIZ_FTP)
        {
            InitializeComponent();
            if (Utility.IsRunningOnMono())
            {
                RuntimeLocalizer.ChangeCulture(this, Constants.QUIZFABER_CULTURE);
            }
        }

        /// <summary>
        /// Proxy settings to publish with (those handed to Init, as the user set them).
        /// </summary>
        public ProxySettings Proxy
        {
            get { return proxySettings; }
        }

        /// <summary>
        /// Init FTP login dialog.
        /// </summary>
        public void Init(FtpSettings ftpSettings, ProxySettings proxySettings)
        {
            base.Init();

            this.ftpSettings = ftpSettings;
            this.proxySettings = proxySettings;
            Write();
        }

        /// <summary>
        /// Read FTP and proxy settings.
        /// </summary>
        protected override void Read()
        {
            ReadInto(ftpSettings, proxySettings);
        }

        private void ReadInto(FtpSettings ftp, ProxySettings proxy)
        {
            ftp.Address = tbAddress.Text.Trim();
            ftp.Username = tbUsername.Text;
            ftp.Password = tbPassword.Text;
            ftp.Directory = tbDirectory.Text;
            proxy.NeedProxy = (HttpClientUseProxy)cbNeedProxy.SelectedIndex;
            proxy.AutoDetectSettings = chkAutoDetect.Checked;
            proxy.Url = tbProxyUrl.Text;
            proxy.Port = (ushort)numProxyPort.Value;
            proxy.Domain = tbProxyDomain.Text;
            proxy.Username = tbProxyUsername.Text;
            proxy.Password = tbProxyPassword.Text;
        }

        /// <summary>
        /// Write FTP and proxy settings.
        /// </summary>
        protected override void Write()
        {
            tbAddress.Text = ftpSettings.Address;
            tbUsername.Text = ftpSettings.Username;
            tbPassword.Text = ftpSettings.Password;
            tbDirectory.Text = ftpSettings.Directory;
            chkAutoDetect.Checked = proxySettings.AutoDetectSettings;
            cbNeedProxy.SelectedIndex = (int)proxySettings.NeedProxy;
            tbProxyUrl.Text = proxySettings.Url;
            numProxyPort.Value = proxySettings.Port;
            tbProxyDomain.Text = proxySettings.Domain;
            tbProxyUsername.Text = proxySettings.Username;
            tbProxyPassword.Text = proxySettings.Password;
        }

        #region OK/Cancel

        /// <summary>
        /// OK button clicked.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (VerifyAddress())
            {
                Read();
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Cancel button clicked.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #endregion

        #region Event methods

        /// <summary>
        /// Lists the root directories of the server and lets the user choose (or create) the remote directory.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            if (!VerifyAddress())
            {
                return;
            }
            // settings as typed, the objects handed in stay untouched until OK
            FtpSettings ftp = (FtpSettings)ftpSettings.Clone();
            ProxySettings proxy = new ProxySettings();
            ReadInto(ftp, proxy);

            Cursor.Current = Cursors.WaitCursor;
            List<string> directories = new QmakeFtpClient(ftp).GetListDirectory("", proxy);
            Cursor.Current = Cursors.Default;
            if (directories == null)
            {
                DLG.ShowError(GetString("DLG_ERROR_DURING_CONNECT_FTP"));
                return;
            }

            using (FtpDirectoryDlg dlg = new FtpDirectoryDlg())
            {
                dlg.Init(ftp, proxy, directories);
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    tbDirectory.Text = ftp.Directory;
                }
            }
        }

        /// <summary>
        /// Proxy fields are editable only when a proxy is used and its settings are not auto-detected.
        /// </summary>
        private void ProxyOption_Changed(object sender, EventArgs e)
        {
            bool useProxy = cbNeedProxy.SelectedIndex != (int)HttpClientUseProxy.NEVER;
            chkAutoDetect.Enabled = useProxy;
            foreach (Control control in new Control[] { tbProxyUrl, numProxyPort, tbProxyDomain, tbProxyUsername, tbProxyPassword })
            {
                control.Enabled = useProxy && !chkAutoDetect.Checked;
            }
        }

        #endregion

        private bool VerifyAddress()
        {
            if (tbAddress.Text.Trim().Length == 0)
            {
                DLG.ShowWarning(String.Format(GetString("ERR_EMPTY_FIELD"), lblAddress.Text));
                return false;
            }
            return true;
        }
    }
}
