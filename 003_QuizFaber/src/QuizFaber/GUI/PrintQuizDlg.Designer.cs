namespace QuizFaber.GUI
{
    partial class PrintQuizDlg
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
            this.gbContent = new System.Windows.Forms.GroupBox();
            this.chkRightAnswer = new System.Windows.Forms.CheckBox();
            this.chkOptions = new System.Windows.Forms.CheckBox();
            this.gbFont = new System.Windows.Forms.GroupBox();
            this.cbFontName = new System.Windows.Forms.ComboBox();
            this.lblFontSize = new System.Windows.Forms.Label();
            this.nudFontSize = new System.Windows.Forms.NumericUpDown();
            this.chkPageFooter = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gbContent.SuspendLayout();
            this.gbFont.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudFontSize)).BeginInit();
            this.SuspendLayout();
            // 
            // gbContent
            // 
            this.gbContent.Controls.Add(this.chkRightAnswer);
            this.gbContent.Controls.Add(this.chkOptions);
            this.gbContent.Location = new System.Drawing.Point(12, 12);
            this.gbContent.Name = "gbContent";
            this.gbContent.Size = new System.Drawing.Size(460, 76);
            this.gbContent.TabIndex = 0;
            this.gbContent.TabStop = false;
            this.gbContent.Text = "Contenu";
            // 
            // chkRightAnswer
            // 
            this.chkRightAnswer.AutoSize = true;
            this.chkRightAnswer.Location = new System.Drawing.Point(14, 22);
            this.chkRightAnswer.Name = "chkRightAnswer";
            this.chkRightAnswer.TabIndex = 0;
            this.chkRightAnswer.Text = "Réponses justes (solutions)";
            this.chkRightAnswer.UseVisualStyleBackColor = true;
            // 
            // chkOptions
            // 
            this.chkOptions.AutoSize = true;
            this.chkOptions.Location = new System.Drawing.Point(14, 46);
            this.chkOptions.Name = "chkOptions";
            this.chkOptions.TabIndex = 1;
            this.chkOptions.Text = "Profil du quiz et remarques";
            this.chkOptions.UseVisualStyleBackColor = true;
            // 
            // gbFont
            // 
            this.gbFont.Controls.Add(this.cbFontName);
            this.gbFont.Controls.Add(this.lblFontSize);
            this.gbFont.Controls.Add(this.nudFontSize);
            this.gbFont.Location = new System.Drawing.Point(12, 98);
            this.gbFont.Name = "gbFont";
            this.gbFont.Size = new System.Drawing.Size(460, 58);
            this.gbFont.TabIndex = 1;
            this.gbFont.TabStop = false;
            this.gbFont.Text = "Police";
            // 
            // cbFontName
            // 
            this.cbFontName.Location = new System.Drawing.Point(14, 23);
            this.cbFontName.Name = "cbFontName";
            this.cbFontName.Size = new System.Drawing.Size(280, 21);
            this.cbFontName.Sorted = true;
            this.cbFontName.TabIndex = 0;
            // 
            // lblFontSize
            // 
            this.lblFontSize.AutoSize = true;
            this.lblFontSize.Location = new System.Drawing.Point(310, 26);
            this.lblFontSize.Name = "lblFontSize";
            this.lblFontSize.Text = "Taille :";
            // 
            // nudFontSize
            // 
            this.nudFontSize.Location = new System.Drawing.Point(380, 23);
            this.nudFontSize.Maximum = new decimal(new int[] { 72, 0, 0, 0 });
            this.nudFontSize.Minimum = new decimal(new int[] { 6, 0, 0, 0 });
            this.nudFontSize.Name = "nudFontSize";
            this.nudFontSize.Size = new System.Drawing.Size(64, 20);
            this.nudFontSize.TabIndex = 1;
            this.nudFontSize.Value = new decimal(new int[] { 12, 0, 0, 0 });
            // 
            // chkPageFooter
            // 
            this.chkPageFooter.AutoSize = true;
            this.chkPageFooter.Location = new System.Drawing.Point(26, 168);
            this.chkPageFooter.Name = "chkPageFooter";
            this.chkPageFooter.TabIndex = 2;
            this.chkPageFooter.Text = "Date et copyright en bas de chaque page";
            this.chkPageFooter.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(292, 200);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(85, 28);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(387, 200);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 28);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Annuler";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // PrintQuizDlg
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(484, 240);
            this.Controls.Add(this.gbContent);
            this.Controls.Add(this.gbFont);
            this.Controls.Add(this.chkPageFooter);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PrintQuizDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Imprimer";
            this.gbContent.ResumeLayout(false);
            this.gbContent.PerformLayout();
            this.gbFont.ResumeLayout(false);
            this.gbFont.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudFontSize)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        protected System.Windows.Forms.GroupBox gbContent;
        private System.Windows.Forms.CheckBox chkRightAnswer;
        private System.Windows.Forms.CheckBox chkOptions;
        protected System.Windows.Forms.GroupBox gbFont;
        private System.Windows.Forms.ComboBox cbFontName;
        private System.Windows.Forms.Label lblFontSize;
        private System.Windows.Forms.NumericUpDown nudFontSize;
        private System.Windows.Forms.CheckBox chkPageFooter;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
