namespace QuizFaber.GUI.MakeQuiz
{
    partial class FileListDlg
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
            this.lblFiles = new System.Windows.Forms.Label();
            this.lbFiles = new System.Windows.Forms.ListBox();
            this.btnOpenFolder = new System.Windows.Forms.Button();
            this.btnOpenQuiz = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblFiles
            // 
            this.lblFiles.AutoSize = true;
            this.lblFiles.Location = new System.Drawing.Point(12, 9);
            this.lblFiles.Name = "lblFiles";
            this.lblFiles.Text = "Le quiz a été créé. Fichiers écrits :";
            // 
            // lbFiles
            // 
            this.lbFiles.HorizontalScrollbar = true;
            this.lbFiles.IntegralHeight = false;
            this.lbFiles.Location = new System.Drawing.Point(12, 32);
            this.lbFiles.Name = "lbFiles";
            this.lbFiles.Size = new System.Drawing.Size(600, 260);
            this.lbFiles.TabIndex = 0;
            // 
            // btnOpenFolder
            // 
            this.btnOpenFolder.Location = new System.Drawing.Point(12, 304);
            this.btnOpenFolder.Name = "btnOpenFolder";
            this.btnOpenFolder.Size = new System.Drawing.Size(150, 27);
            this.btnOpenFolder.TabIndex = 1;
            this.btnOpenFolder.Text = "Ouvrir le dossier";
            this.btnOpenFolder.UseVisualStyleBackColor = true;
            this.btnOpenFolder.Click += new System.EventHandler(this.btnOpenFolder_Click);
            // 
            // btnOpenQuiz
            // 
            this.btnOpenQuiz.Location = new System.Drawing.Point(172, 304);
            this.btnOpenQuiz.Name = "btnOpenQuiz";
            this.btnOpenQuiz.Size = new System.Drawing.Size(150, 27);
            this.btnOpenQuiz.TabIndex = 2;
            this.btnOpenQuiz.Text = "Ouvrir le quiz";
            this.btnOpenQuiz.UseVisualStyleBackColor = true;
            this.btnOpenQuiz.Click += new System.EventHandler(this.btnOpenQuiz_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(522, 304);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(90, 27);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "Fermer";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // FileListDlg
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(624, 343);
            this.Controls.Add(this.lblFiles);
            this.Controls.Add(this.lbFiles);
            this.Controls.Add(this.btnOpenFolder);
            this.Controls.Add(this.btnOpenQuiz);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FileListDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Quiz créé";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblFiles;
        private System.Windows.Forms.ListBox lbFiles;
        private System.Windows.Forms.Button btnOpenFolder;
        private System.Windows.Forms.Button btnOpenQuiz;
        private System.Windows.Forms.Button btnOK;
    }
}
