namespace QuizFaber.GUI
{
    partial class PrintQuizToExamineeDlg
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
            this.gbFont = new System.Windows.Forms.GroupBox();
            this.cbFontName = new System.Windows.Forms.ComboBox();
            this.lblFontSize = new System.Windows.Forms.Label();
            this.nudFontSize = new System.Windows.Forms.NumericUpDown();
            this.chkPageFooter = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gbFont.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudFontSize)).BeginInit();
            this.SuspendLayout();
            // 
            // gbFont
            // 
            this.gbFont.Controls.Add(this.cbFontName);
            this.gbFont.Controls.Add(this.lblFontSize);
            this.gbFont.Controls.Add(this.nudFontSize);
            this.gbFont.Location = new System.Drawing.Point(12, 12);
            this.gbFont.Name = "gbFont";
            this.gbFont.Size = new System.Drawing.Size(460, 58);
            this.gbFont.TabIndex = 0;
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
            this.chkPageFooter.Location = new System.Drawing.Point(26, 82);
            this.chkPageFooter.Name = "chkPageFooter";
            this.chkPageFooter.TabIndex = 1;
            this.chkPageFooter.Text = "Date et copyright en bas de chaque page";
            this.chkPageFooter.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(292, 114);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(85, 28);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(387, 114);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 28);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Annuler";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // PrintQuizToExamineeDlg
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(484, 154);
            this.Controls.Add(this.gbFont);
            this.Controls.Add(this.chkPageFooter);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PrintQuizToExamineeDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Imprimer";
            this.gbFont.ResumeLayout(false);
            this.gbFont.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudFontSize)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.GroupBox gbFont;
        private System.Windows.Forms.ComboBox cbFontName;
        private System.Windows.Forms.Label lblFontSize;
        private System.Windows.Forms.NumericUpDown nudFontSize;
        private System.Windows.Forms.CheckBox chkPageFooter;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
