namespace QuizFaber.GUI.MakeQuiz
{
    partial class FtpDirectoryDlg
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FtpDirectoryDlg));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.labelDir = new System.Windows.Forms.Label();
            this.tbFtpDirectory = new System.Windows.Forms.TextBox();
            this.tvDirectory = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // labelDir
            // 
            resources.ApplyResources(this.labelDir, "labelDir");
            this.labelDir.Name = "labelDir";
            // 
            // tbFtpDirectory
            // 
            resources.ApplyResources(this.tbFtpDirectory, "tbFtpDirectory");
            this.tbFtpDirectory.Name = "tbFtpDirectory";
            // 
            // tvDirectory
            // 
            resources.ApplyResources(this.tvDirectory, "tvDirectory");
            this.tvDirectory.Name = "tvDirectory";
            this.tvDirectory.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvDirectory_BeforeExpand);
            this.tvDirectory.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvDirectory_NodeMouseClick);
            this.tvDirectory.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvDirectory_NodeMouseDoubleClick);
            // 
            // FtpDirectoryDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.tvDirectory);
            this.Controls.Add(this.tbFtpDirectory);
            this.Controls.Add(this.labelDir);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Name = "FtpDirectoryDlg";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label labelDir;
        private System.Windows.Forms.TextBox tbFtpDirectory;
        private System.Windows.Forms.TreeView tvDirectory;
    }
}
