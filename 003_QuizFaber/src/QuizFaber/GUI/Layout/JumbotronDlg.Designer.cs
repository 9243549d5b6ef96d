namespace QuizFaber.GUI.Layout
{
    partial class JumbotronDlg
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JumbotronDlg));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.tbBkFileName = new System.Windows.Forms.TextBox();
            this.btnChooseBk = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnClearBk = new System.Windows.Forms.Button();
            this.btnEmbedBk = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnClearLogo = new System.Windows.Forms.Button();
            this.btnEmbedLogo = new System.Windows.Forms.Button();
            this.tbLogoFileName = new System.Windows.Forms.TextBox();
            this.btnChooseLogo = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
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
            // tbBkFileName
            // 
            resources.ApplyResources(this.tbBkFileName, "tbBkFileName");
            this.tbBkFileName.Name = "tbBkFileName";
            // 
            // btnChooseBk
            // 
            resources.ApplyResources(this.btnChooseBk, "btnChooseBk");
            this.btnChooseBk.Name = "btnChooseBk";
            this.btnChooseBk.UseVisualStyleBackColor = true;
            this.btnChooseBk.Click += new System.EventHandler(this.btnChooseBk_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnClearBk);
            this.groupBox1.Controls.Add(this.btnEmbedBk);
            this.groupBox1.Controls.Add(this.tbBkFileName);
            this.groupBox1.Controls.Add(this.btnChooseBk);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // btnClearBk
            // 
            resources.ApplyResources(this.btnClearBk, "btnClearBk");
            this.btnClearBk.Name = "btnClearBk";
            this.btnClearBk.UseVisualStyleBackColor = true;
            this.btnClearBk.Click += new System.EventHandler(this.btnClearBk_Click);
            // 
            // btnEmbedBk
            // 
            resources.ApplyResources(this.btnEmbedBk, "btnEmbedBk");
            this.btnEmbedBk.Name = "btnEmbedBk";
            this.btnEmbedBk.UseVisualStyleBackColor = true;
            this.btnEmbedBk.Click += new System.EventHandler(this.btnEmbedBk_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnClearLogo);
            this.groupBox2.Controls.Add(this.btnEmbedLogo);
            this.groupBox2.Controls.Add(this.tbLogoFileName);
            this.groupBox2.Controls.Add(this.btnChooseLogo);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // btnClearLogo
            // 
            resources.ApplyResources(this.btnClearLogo, "btnClearLogo");
            this.btnClearLogo.Name = "btnClearLogo";
            this.btnClearLogo.UseVisualStyleBackColor = true;
            this.btnClearLogo.Click += new System.EventHandler(this.btnClearLogo_Click);
            // 
            // btnEmbedLogo
            // 
            resources.ApplyResources(this.btnEmbedLogo, "btnEmbedLogo");
            this.btnEmbedLogo.Name = "btnEmbedLogo";
            this.btnEmbedLogo.UseVisualStyleBackColor = true;
            this.btnEmbedLogo.Click += new System.EventHandler(this.btnEmbedLogo_Click);
            // 
            // tbLogoFileName
            // 
            resources.ApplyResources(this.tbLogoFileName, "tbLogoFileName");
            this.tbLogoFileName.Name = "tbLogoFileName";
            // 
            // btnChooseLogo
            // 
            resources.ApplyResources(this.btnChooseLogo, "btnChooseLogo");
            this.btnChooseLogo.Name = "btnChooseLogo";
            this.btnChooseLogo.UseVisualStyleBackColor = true;
            this.btnChooseLogo.Click += new System.EventHandler(this.btnChooseLogo_Click);
            // 
            // JumbotronDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Name = "JumbotronDlg";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.TextBox tbBkFileName;
        private System.Windows.Forms.Button btnChooseBk;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnClearBk;
        private System.Windows.Forms.Button btnEmbedBk;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnClearLogo;
        private System.Windows.Forms.Button btnEmbedLogo;
        private System.Windows.Forms.TextBox tbLogoFileName;
        private System.Windows.Forms.Button btnChooseLogo;
    }
}
