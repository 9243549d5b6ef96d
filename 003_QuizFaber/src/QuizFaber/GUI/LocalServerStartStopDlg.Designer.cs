namespace QuizFaber.GUI
{
    partial class LocalServerStartStopDlg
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
            this.components = new System.ComponentModel.Container();
            this.gbServer = new System.Windows.Forms.GroupBox();
            this.lblNode = new System.Windows.Forms.Label();
            this.lblNodeVersion = new System.Windows.Forms.Label();
            this.lblPort = new System.Windows.Forms.Label();
            this.nudPort = new System.Windows.Forms.NumericUpDown();
            this.lblState = new System.Windows.Forms.Label();
            this.btnStart = new System.Windows.Forms.Button();
            this.btnStop = new System.Windows.Forms.Button();
            this.gbDatabase = new System.Windows.Forms.GroupBox();
            this.lblDb = new System.Windows.Forms.Label();
            this.lblDbVersion = new System.Windows.Forms.Label();
            this.lblDbState = new System.Windows.Forms.Label();
            this.lblDbHost = new System.Windows.Forms.Label();
            this.tbDbHost = new System.Windows.Forms.TextBox();
            this.lblDbUser = new System.Windows.Forms.Label();
            this.tbDbUser = new System.Windows.Forms.TextBox();
            this.lblDbPassword = new System.Windows.Forms.Label();
            this.tbDbPassword = new System.Windows.Forms.TextBox();
            this.lblDbName = new System.Windows.Forms.Label();
            this.tbDbName = new System.Windows.Forms.TextBox();
            this.btnConfigure = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.timerState = new System.Windows.Forms.Timer(this.components);
            this.gbServer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPort)).BeginInit();
            this.gbDatabase.SuspendLayout();
            this.SuspendLayout();
            this.gbServer.Controls.Add(this.lblNode);
            this.gbServer.Controls.Add(this.lblNodeVersion);
            this.gbServer.Controls.Add(this.lblPort);
            this.gbServer.Controls.Add(this.nudPort);
            this.gbServer.Controls.Add(this.lblState);
            this.gbServer.Controls.Add(this.btnStart);
            this.gbServer.Controls.Add(this.btnStop);
            this.gbServer.Location = new System.Drawing.Point(12, 12);
            this.gbServer.Name = "gbServer";
            this.gbServer.Size = new System.Drawing.Size(496, 122);
            this.gbServer.TabIndex = 0;
            this.gbServer.TabStop = false;
            this.gbServer.Text = "Serveur de résultats (Node.js)";
            this.lblNode.Location = new System.Drawing.Point(12, 26);
            this.lblNode.Name = "lblNode";
            this.lblNode.Size = new System.Drawing.Size(150, 20);
            this.lblNode.Text = "Version de Node.js :";
            this.lblNodeVersion.Location = new System.Drawing.Point(168, 26);
            this.lblNodeVersion.Name = "lblNodeVersion";
            this.lblNodeVersion.Size = new System.Drawing.Size(316, 20);
            this.lblPort.Location = new System.Drawing.Point(12, 56);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(150, 20);
            this.lblPort.Text = "Port :";
            this.nudPort.Location = new System.Drawing.Point(168, 54);
            this.nudPort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.nudPort.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudPort.Name = "nudPort";
            this.nudPort.Size = new System.Drawing.Size(90, 23);
            this.nudPort.TabIndex = 0;
            this.nudPort.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.lblState.Location = new System.Drawing.Point(270, 56);
            this.lblState.Name = "lblState";
            this.lblState.Size = new System.Drawing.Size(214, 20);
            this.btnStart.Location = new System.Drawing.Point(168, 86);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(150, 27);
            this.btnStart.TabIndex = 1;
            this.btnStart.Text = "Démarrer";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            this.btnStop.Location = new System.Drawing.Point(334, 86);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(150, 27);
            this.btnStop.TabIndex = 2;
            this.btnStop.Text = "Arrêter";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            this.gbDatabase.Controls.Add(this.lblDb);
            this.gbDatabase.Controls.Add(this.lblDbVersion);
            this.gbDatabase.Controls.Add(this.lblDbState);
            this.gbDatabase.Controls.Add(this.lblDbHost);
            this.gbDatabase.Controls.Add(this.tbDbHost);
            this.gbDatabase.Controls.Add(this.lblDbUser);
            this.gbDatabase.Controls.Add(this.tbDbUser);
            this.gbDatabase.Controls.Add(this.lblDbPassword);
            this.gbDatabase.Controls.Add(this.tbDbPassword);
            this.gbDatabase.Controls.Add(this.lblDbName);
            this.gbDatabase.Controls.Add(this.tbDbName);
            this.gbDatabase.Location = new System.Drawing.Point(12, 144);
            this.gbDatabase.Name = "gbDatabase";
            this.gbDatabase.Size = new System.Drawing.Size(496, 204);
            this.gbDatabase.TabIndex = 1;
            this.gbDatabase.TabStop = false;
            this.gbDatabase.Text = "Base de données des résultats (MariaDB)";
            this.lblDb.Location = new System.Drawing.Point(12, 26);
            this.lblDb.Name = "lblDb";
            this.lblDb.Size = new System.Drawing.Size(150, 20);
            this.lblDb.Text = "Version de MariaDB :";
            this.lblDbVersion.Location = new System.Drawing.Point(168, 26);
            this.lblDbVersion.Name = "lblDbVersion";
            this.lblDbVersion.Size = new System.Drawing.Size(316, 20);
            this.lblDbState.Location = new System.Drawing.Point(12, 50);
            this.lblDbState.Name = "lblDbState";
            this.lblDbState.Size = new System.Drawing.Size(472, 20);
            this.lblDbHost.Location = new System.Drawing.Point(12, 80);
            this.lblDbHost.Name = "lblDbHost";
            this.lblDbHost.Size = new System.Drawing.Size(150, 20);
            this.lblDbHost.Text = "Hôte :";
            this.tbDbHost.Location = new System.Drawing.Point(168, 77);
            this.tbDbHost.Name = "tbDbHost";
            this.tbDbHost.Size = new System.Drawing.Size(316, 23);
            this.tbDbHost.TabIndex = 0;
            this.lblDbUser.Location = new System.Drawing.Point(12, 110);
            this.lblDbUser.Name = "lblDbUser";
            this.lblDbUser.Size = new System.Drawing.Size(150, 20);
            this.lblDbUser.Text = "Utilisateur :";
            this.tbDbUser.Location = new System.Drawing.Point(168, 107);
            this.tbDbUser.Name = "tbDbUser";
            this.tbDbUser.Size = new System.Drawing.Size(316, 23);
            this.tbDbUser.TabIndex = 1;
            this.lblDbPassword.Location = new System.Drawing.Point(12, 140);
            this.lblDbPassword.Name = "lblDbPassword";
            this.lblDbPassword.Size = new System.Drawing.Size(150, 20);
            this.lblDbPassword.Text = "Mot de passe :";
            this.tbDbPassword.Location = new System.Drawing.Point(168, 137);
            this.tbDbPassword.Name = "tbDbPassword";
            this.tbDbPassword.PasswordChar = '*';
            this.tbDbPassword.Size = new System.Drawing.Size(316, 23);
            this.tbDbPassword.TabIndex = 2;
            this.lblDbName.Location = new System.Drawing.Point(12, 170);
            this.lblDbName.Name = "lblDbName";
            this.lblDbName.Size = new System.Drawing.Size(150, 20);
            this.lblDbName.Text = "Base de données :";
            this.tbDbName.Location = new System.Drawing.Point(168, 167);
            this.tbDbName.Name = "tbDbName";
            this.tbDbName.Size = new System.Drawing.Size(316, 23);
            this.tbDbName.TabIndex = 3;
            this.btnConfigure.Location = new System.Drawing.Point(12, 360);
            this.btnConfigure.Name = "btnConfigure";
            this.btnConfigure.Size = new System.Drawing.Size(200, 27);
            this.btnConfigure.TabIndex = 2;
            this.btnConfigure.Text = "Configurer le serveur";
            this.btnConfigure.UseVisualStyleBackColor = true;
            this.btnConfigure.Click += new System.EventHandler(this.btnConfigure_Click);
            this.btnOK.Location = new System.Drawing.Point(332, 360);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(85, 27);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnCancel.Location = new System.Drawing.Point(423, 360);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 27);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Annuler";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.timerState.Enabled = true;
            this.timerState.Interval = 1000;
            this.timerState.Tick += new System.EventHandler(this.WriteState);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(520, 399);
            this.Controls.Add(this.gbServer);
            this.Controls.Add(this.gbDatabase);
            this.Controls.Add(this.btnConfigure);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LocalServerStartStopDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Serveur local des résultats";
            this.gbServer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudPort)).EndInit();
            this.gbDatabase.ResumeLayout(false);
            this.gbDatabase.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox gbServer;
        private System.Windows.Forms.Label lblNode;
        private System.Windows.Forms.Label lblNodeVersion;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.NumericUpDown nudPort;
        private System.Windows.Forms.Label lblState;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.GroupBox gbDatabase;
        private System.Windows.Forms.Label lblDb;
        private System.Windows.Forms.Label lblDbVersion;
        private System.Windows.Forms.Label lblDbState;
        private System.Windows.Forms.Label lblDbHost;
        private System.Windows.Forms.TextBox tbDbHost;
        private System.Windows.Forms.Label lblDbUser;
        private System.Windows.Forms.TextBox tbDbUser;
        private System.Windows.Forms.Label lblDbPassword;
        private System.Windows.Forms.TextBox tbDbPassword;
        private System.Windows.Forms.Label lblDbName;
        private System.Windows.Forms.TextBox tbDbName;
        private System.Windows.Forms.Button btnConfigure;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Timer timerState;
    }
}
