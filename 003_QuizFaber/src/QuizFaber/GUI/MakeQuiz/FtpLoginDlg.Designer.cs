namespace QuizFaber.GUI.MakeQuiz
{
    partial class FtpLoginDlg
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbServer = new System.Windows.Forms.GroupBox();
            this.lblAddress = new System.Windows.Forms.Label();
            this.tbAddress = new System.Windows.Forms.TextBox();
            this.lblUsername = new System.Windows.Forms.Label();
            this.tbUsername = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.tbPassword = new System.Windows.Forms.TextBox();
            this.lblDirectory = new System.Windows.Forms.Label();
            this.tbDirectory = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.gbProxy = new System.Windows.Forms.GroupBox();
            this.lblNeedProxy = new System.Windows.Forms.Label();
            this.cbNeedProxy = new System.Windows.Forms.ComboBox();
            this.chkAutoDetect = new System.Windows.Forms.CheckBox();
            this.lblProxyUrl = new System.Windows.Forms.Label();
            this.tbProxyUrl = new System.Windows.Forms.TextBox();
            this.lblProxyPort = new System.Windows.Forms.Label();
            this.numProxyPort = new System.Windows.Forms.NumericUpDown();
            this.lblProxyDomain = new System.Windows.Forms.Label();
            this.tbProxyDomain = new System.Windows.Forms.TextBox();
            this.lblProxyUsername = new System.Windows.Forms.Label();
            this.tbProxyUsername = new System.Windows.Forms.TextBox();
            this.lblProxyPassword = new System.Windows.Forms.Label();
            this.tbProxyPassword = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gbServer.SuspendLayout();
            this.gbProxy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numProxyPort)).BeginInit();
            this.SuspendLayout();
            this.gbServer.Controls.Add(this.lblAddress);
            this.gbServer.Controls.Add(this.tbAddress);
            this.gbServer.Controls.Add(this.lblUsername);
            this.gbServer.Controls.Add(this.tbUsername);
            this.gbServer.Controls.Add(this.lblPassword);
            this.gbServer.Controls.Add(this.tbPassword);
            this.gbServer.Controls.Add(this.lblDirectory);
            this.gbServer.Controls.Add(this.tbDirectory);
            this.gbServer.Controls.Add(this.btnBrowse);
            this.gbServer.Location = new System.Drawing.Point(12, 12);
            this.gbServer.Name = "gbServer";
            this.gbServer.Size = new System.Drawing.Size(456, 152);
            this.gbServer.TabIndex = 0;
            this.gbServer.TabStop = false;
            this.gbServer.Text = "Serveur FTP";
            this.lblAddress.Location = new System.Drawing.Point(12, 27);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new System.Drawing.Size(150, 20);
            this.lblAddress.Text = "Adresse (hôte[:port]) :";
            this.tbAddress.Location = new System.Drawing.Point(168, 24);
            this.tbAddress.Name = "tbAddress";
            this.tbAddress.Size = new System.Drawing.Size(276, 23);
            this.tbAddress.TabIndex = 0;
            this.lblUsername.Location = new System.Drawing.Point(12, 57);
            this.lblUsername.Name = "lblUsername";
            this.lblUsername.Size = new System.Drawing.Size(150, 20);
            this.lblUsername.Text = "Nom d'utilisateur :";
            this.tbUsername.Location = new System.Drawing.Point(168, 54);
            this.tbUsername.Name = "tbUsername";
            this.tbUsername.Size = new System.Drawing.Size(276, 23);
            this.tbUsername.TabIndex = 1;
            this.lblPassword.Location = new System.Drawing.Point(12, 87);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(150, 20);
            this.lblPassword.Text = "Mot de passe :";
            this.tbPassword.Location = new System.Drawing.Point(168, 84);
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.PasswordChar = '*';
            this.tbPassword.Size = new System.Drawing.Size(276, 23);
            this.tbPassword.TabIndex = 2;
            this.lblDirectory.Location = new System.Drawing.Point(12, 117);
            this.lblDirectory.Name = "lblDirectory";
            this.lblDirectory.Size = new System.Drawing.Size(150, 20);
            this.lblDirectory.Text = "Dossier distant :";
            this.tbDirectory.Location = new System.Drawing.Point(168, 114);
            this.tbDirectory.Name = "tbDirectory";
            this.tbDirectory.Size = new System.Drawing.Size(176, 23);
            this.tbDirectory.TabIndex = 3;
            this.btnBrowse.Location = new System.Drawing.Point(350, 112);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(94, 27);
            this.btnBrowse.TabIndex = 4;
            this.btnBrowse.Text = "Parcourir...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            this.gbProxy.Controls.Add(this.lblNeedProxy);
            this.gbProxy.Controls.Add(this.cbNeedProxy);
            this.gbProxy.Controls.Add(this.chkAutoDetect);
            this.gbProxy.Controls.Add(this.lblProxyUrl);
            this.gbProxy.Controls.Add(this.tbProxyUrl);
            this.gbProxy.Controls.Add(this.lblProxyPort);
            this.gbProxy.Controls.Add(this.numProxyPort);
            this.gbProxy.Controls.Add(this.lblProxyDomain);
            this.gbProxy.Controls.Add(this.tbProxyDomain);
            this.gbProxy.Controls.Add(this.lblProxyUsername);
            this.gbProxy.Controls.Add(this.tbProxyUsername);
            this.gbProxy.Controls.Add(this.lblProxyPassword);
            this.gbProxy.Controls.Add(this.tbProxyPassword);
            this.gbProxy.Location = new System.Drawing.Point(12, 174);
            this.gbProxy.Name = "gbProxy";
            this.gbProxy.Size = new System.Drawing.Size(456, 212);
            this.gbProxy.TabIndex = 1;
            this.gbProxy.TabStop = false;
            this.gbProxy.Text = "Proxy";
            this.lblNeedProxy.Location = new System.Drawing.Point(12, 27);
            this.lblNeedProxy.Name = "lblNeedProxy";
            this.lblNeedProxy.Size = new System.Drawing.Size(150, 20);
            this.lblNeedProxy.Text = "Utiliser un proxy :";
            this.cbNeedProxy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbNeedProxy.Items.AddRange(new object[] { "Toujours", "Jamais", "Détection automatique" });
            this.cbNeedProxy.Location = new System.Drawing.Point(168, 24);
            this.cbNeedProxy.Name = "cbNeedProxy";
            this.cbNeedProxy.Size = new System.Drawing.Size(276, 23);
            this.cbNeedProxy.TabIndex = 0;
            this.cbNeedProxy.SelectedIndexChanged += new System.EventHandler(this.ProxyOption_Changed);
            this.chkAutoDetect.Location = new System.Drawing.Point(12, 54);
            this.chkAutoDetect.Name = "chkAutoDetect";
            this.chkAutoDetect.Size = new System.Drawing.Size(432, 24);
            this.chkAutoDetect.TabIndex = 1;
            this.chkAutoDetect.Text = "Détecter automatiquement les paramètres du proxy";
            this.chkAutoDetect.UseVisualStyleBackColor = true;
            this.chkAutoDetect.CheckedChanged += new System.EventHandler(this.ProxyOption_Changed);
            this.lblProxyUrl.Location = new System.Drawing.Point(12, 87);
            this.lblProxyUrl.Name = "lblProxyUrl";
            this.lblProxyUrl.Size = new System.Drawing.Size(150, 20);
            this.lblProxyUrl.Text = "Adresse :";
            this.tbProxyUrl.Location = new System.Drawing.Point(168, 84);
            this.tbProxyUrl.Name = "tbProxyUrl";
            this.tbProxyUrl.Size = new System.Drawing.Size(146, 23);
            this.tbProxyUrl.TabIndex = 2;
            this.lblProxyPort.Location = new System.Drawing.Point(320, 87);
            this.lblProxyPort.Name = "lblProxyPort";
            this.lblProxyPort.Size = new System.Drawing.Size(52, 20);
            this.lblProxyPort.Text = "Port :";
            this.numProxyPort.Location = new System.Drawing.Point(374, 84);
            this.numProxyPort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.numProxyPort.Name = "numProxyPort";
            this.numProxyPort.Size = new System.Drawing.Size(70, 23);
            this.numProxyPort.TabIndex = 3;
            this.lblProxyDomain.Location = new System.Drawing.Point(12, 117);
            this.lblProxyDomain.Name = "lblProxyDomain";
            this.lblProxyDomain.Size = new System.Drawing.Size(150, 20);
            this.lblProxyDomain.Text = "Domaine :";
            this.tbProxyDomain.Location = new System.Drawing.Point(168, 114);
            this.tbProxyDomain.Name = "tbProxyDomain";
            this.tbProxyDomain.Size = new System.Drawing.Size(276, 23);
            this.tbProxyDomain.TabIndex = 4;
            this.lblProxyUsername.Location = new System.Drawing.Point(12, 147);
            this.lblProxyUsername.Name = "lblProxyUsername";
            this.lblProxyUsername.Size = new System.Drawing.Size(150, 20);
            this.lblProxyUsername.Text = "Nom d'utilisateur :";
            this.tbProxyUsername.Location = new System.Drawing.Point(168, 144);
            this.tbProxyUsername.Name = "tbProxyUsername";
            this.tbProxyUsername.Size = new System.Drawing.Size(276, 23);
            this.tbProxyUsername.TabIndex = 5;
            this.lblProxyPassword.Location = new System.Drawing.Point(12, 177);
            this.lblProxyPassword.Name = "lblProxyPassword";
            this.lblProxyPassword.Size = new System.Drawing.Size(150, 20);
            this.lblProxyPassword.Text = "Mot de passe :";
            this.tbProxyPassword.Location = new System.Drawing.Point(168, 174);
            this.tbProxyPassword.Name = "tbProxyPassword";
            this.tbProxyPassword.PasswordChar = '*';
            this.tbProxyPassword.Size = new System.Drawing.Size(276, 23);
            this.tbProxyPassword.TabIndex = 6;
            this.btnOK.Location = new System.Drawing.Point(292, 398);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(85, 27);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnCancel.Location = new System.Drawing.Point(383, 398);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 27);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Annuler";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(480, 437);
            this.Controls.Add(this.gbServer);
            this.Controls.Add(this.gbProxy);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FtpLoginDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Publier le quiz par FTP";
            this.gbServer.ResumeLayout(false);
            this.gbServer.PerformLayout();
            this.gbProxy.ResumeLayout(false);
            this.gbProxy.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numProxyPort)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox gbServer;
        private System.Windows.Forms.Label lblAddress;
        private System.Windows.Forms.TextBox tbAddress;
        private System.Windows.Forms.Label lblUsername;
        private System.Windows.Forms.TextBox tbUsername;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox tbPassword;
        private System.Windows.Forms.Label lblDirectory;
        private System.Windows.Forms.TextBox tbDirectory;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.GroupBox gbProxy;
        private System.Windows.Forms.Label lblNeedProxy;
        private System.Windows.Forms.ComboBox cbNeedProxy;
        private System.Windows.Forms.CheckBox chkAutoDetect;
        private System.Windows.Forms.Label lblProxyUrl;
        private System.Windows.Forms.TextBox tbProxyUrl;
        private System.Windows.Forms.Label lblProxyPort;
        private System.Windows.Forms.NumericUpDown numProxyPort;
        private System.Windows.Forms.Label lblProxyDomain;
        private System.Windows.Forms.TextBox tbProxyDomain;
        private System.Windows.Forms.Label lblProxyUsername;
        private System.Windows.Forms.TextBox tbProxyUsername;
        private System.Windows.Forms.Label lblProxyPassword;
        private System.Windows.Forms.TextBox tbProxyPassword;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
