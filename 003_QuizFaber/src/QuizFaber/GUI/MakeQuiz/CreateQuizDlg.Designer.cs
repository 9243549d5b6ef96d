namespace QuizFaber.GUI.MakeQuiz
{
    partial class CreateQuizDlg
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
            this.lblQuizName = new System.Windows.Forms.Label();
            this.tbQuizName = new System.Windows.Forms.TextBox();
            this.lblQuizDir = new System.Windows.Forms.Label();
            this.tbQuizDir = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.cbShortcut = new System.Windows.Forms.CheckBox();
            this.tbShortcut = new System.Windows.Forms.TextBox();
            this.lblLanguage = new System.Windows.Forms.Label();
            this.cbLanguage = new System.Windows.Forms.ComboBox();
            this.lblBrowser = new System.Windows.Forms.Label();
            this.cbBrowser = new System.Windows.Forms.ComboBox();
            this.gbFilter = new System.Windows.Forms.GroupBox();
            this.cbFilter = new System.Windows.Forms.ComboBox();
            this.lblMin = new System.Windows.Forms.Label();
            this.nudMin = new System.Windows.Forms.NumericUpDown();
            this.lblMax = new System.Windows.Forms.Label();
            this.nudMax = new System.Windows.Forms.NumericUpDown();
            this.lblNum = new System.Windows.Forms.Label();
            this.nudNum = new System.Windows.Forms.NumericUpDown();
            this.cbRunAfterMake = new System.Windows.Forms.CheckBox();
            this.cbOpenFolder = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gbFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudNum)).BeginInit();
            this.SuspendLayout();
            // 
            // lblQuizName
            // 
            this.lblQuizName.AutoSize = true;
            this.lblQuizName.Location = new System.Drawing.Point(12, 15);
            this.lblQuizName.Name = "lblQuizName";
            this.lblQuizName.Text = "Nom du quiz :";
            // 
            // tbQuizName
            // 
            this.tbQuizName.Location = new System.Drawing.Point(170, 12);
            this.tbQuizName.Name = "tbQuizName";
            this.tbQuizName.Size = new System.Drawing.Size(340, 20);
            this.tbQuizName.TabIndex = 1;
            // 
            // lblQuizDir
            // 
            this.lblQuizDir.AutoSize = true;
            this.lblQuizDir.Location = new System.Drawing.Point(12, 45);
            this.lblQuizDir.Name = "lblQuizDir";
            this.lblQuizDir.Text = "Dossier du quiz :";
            // 
            // tbQuizDir
            // 
            this.tbQuizDir.Location = new System.Drawing.Point(170, 42);
            this.tbQuizDir.Name = "tbQuizDir";
            this.tbQuizDir.Size = new System.Drawing.Size(300, 20);
            this.tbQuizDir.TabIndex = 2;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(476, 40);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(34, 24);
            this.btnBrowse.TabIndex = 3;
            this.btnBrowse.Text = "...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // cbShortcut
            // 
            this.cbShortcut.AutoSize = true;
            this.cbShortcut.Location = new System.Drawing.Point(12, 74);
            this.cbShortcut.Name = "cbShortcut";
            this.cbShortcut.TabIndex = 4;
            this.cbShortcut.Text = "Page d'accès :";
            this.cbShortcut.UseVisualStyleBackColor = true;
            this.cbShortcut.CheckedChanged += new System.EventHandler(this.cbShortcut_CheckedChanged);
            // 
            // tbShortcut
            // 
            this.tbShortcut.Location = new System.Drawing.Point(170, 72);
            this.tbShortcut.Name = "tbShortcut";
            this.tbShortcut.Size = new System.Drawing.Size(340, 20);
            this.tbShortcut.TabIndex = 5;
            // 
            // lblLanguage
            // 
            this.lblLanguage.AutoSize = true;
            this.lblLanguage.Location = new System.Drawing.Point(12, 105);
            this.lblLanguage.Name = "lblLanguage";
            this.lblLanguage.Text = "Langue du quiz :";
            // 
            // cbLanguage
            // 
            this.cbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLanguage.Location = new System.Drawing.Point(170, 102);
            this.cbLanguage.Name = "cbLanguage";
            this.cbLanguage.Size = new System.Drawing.Size(200, 21);
            this.cbLanguage.TabIndex = 6;
            // 
            // lblBrowser
            // 
            this.lblBrowser.AutoSize = true;
            this.lblBrowser.Location = new System.Drawing.Point(12, 135);
            this.lblBrowser.Name = "lblBrowser";
            this.lblBrowser.Text = "Navigateur :";
            // 
            // cbBrowser
            // 
            this.cbBrowser.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBrowser.Items.AddRange(new object[] { "Navigateur par défaut" });
            this.cbBrowser.Location = new System.Drawing.Point(170, 132);
            this.cbBrowser.Name = "cbBrowser";
            this.cbBrowser.Size = new System.Drawing.Size(200, 21);
            this.cbBrowser.TabIndex = 7;
            // 
            // gbFilter
            // 
            this.gbFilter.Controls.Add(this.cbFilter);
            this.gbFilter.Controls.Add(this.lblMin);
            this.gbFilter.Controls.Add(this.nudMin);
            this.gbFilter.Controls.Add(this.lblMax);
            this.gbFilter.Controls.Add(this.nudMax);
            this.gbFilter.Controls.Add(this.lblNum);
            this.gbFilter.Controls.Add(this.nudNum);
            this.gbFilter.Location = new System.Drawing.Point(12, 166);
            this.gbFilter.Name = "gbFilter";
            this.gbFilter.Size = new System.Drawing.Size(498, 88);
            this.gbFilter.TabIndex = 8;
            this.gbFilter.TabStop = false;
            this.gbFilter.Text = "Questions du quiz";
            // 
            // cbFilter
            // 
            this.cbFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFilter.Items.AddRange(new object[] {
            "Toutes les questions",
            "Questions de rang pair",
            "Questions de rang impair",
            "De la question ... à la question ...",
            "Questions tirées au hasard"});
            this.cbFilter.Location = new System.Drawing.Point(10, 22);
            this.cbFilter.Name = "cbFilter";
            this.cbFilter.Size = new System.Drawing.Size(300, 21);
            this.cbFilter.TabIndex = 0;
            this.cbFilter.SelectedIndexChanged += new System.EventHandler(this.cbFilter_SelectedIndexChanged);
            // 
            // lblMin
            // 
            this.lblMin.AutoSize = true;
            this.lblMin.Location = new System.Drawing.Point(10, 57);
            this.lblMin.Name = "lblMin";
            this.lblMin.Text = "De :";
            // 
            // nudMin
            // 
            this.nudMin.Location = new System.Drawing.Point(55, 54);
            this.nudMin.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudMin.Name = "nudMin";
            this.nudMin.Size = new System.Drawing.Size(60, 20);
            this.nudMin.TabIndex = 1;
            // 
            // lblMax
            // 
            this.lblMax.AutoSize = true;
            this.lblMax.Location = new System.Drawing.Point(135, 57);
            this.lblMax.Name = "lblMax";
            this.lblMax.Text = "À :";
            // 
            // nudMax
            // 
            this.nudMax.Location = new System.Drawing.Point(175, 54);
            this.nudMax.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudMax.Name = "nudMax";
            this.nudMax.Size = new System.Drawing.Size(60, 20);
            this.nudMax.TabIndex = 2;
            // 
            // lblNum
            // 
            this.lblNum.AutoSize = true;
            this.lblNum.Location = new System.Drawing.Point(265, 57);
            this.lblNum.Name = "lblNum";
            this.lblNum.Text = "Nombre :";
            // 
            // nudNum
            // 
            this.nudNum.Location = new System.Drawing.Point(345, 54);
            this.nudNum.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudNum.Name = "nudNum";
            this.nudNum.Size = new System.Drawing.Size(60, 20);
            this.nudNum.TabIndex = 3;
            // 
            // cbRunAfterMake
            // 
            this.cbRunAfterMake.AutoSize = true;
            this.cbRunAfterMake.Location = new System.Drawing.Point(12, 266);
            this.cbRunAfterMake.Name = "cbRunAfterMake";
            this.cbRunAfterMake.TabIndex = 9;
            this.cbRunAfterMake.Text = "Lancer le quiz après la création";
            this.cbRunAfterMake.UseVisualStyleBackColor = true;
            // 
            // cbOpenFolder
            // 
            this.cbOpenFolder.AutoSize = true;
            this.cbOpenFolder.Location = new System.Drawing.Point(12, 292);
            this.cbOpenFolder.Name = "cbOpenFolder";
            this.cbOpenFolder.TabIndex = 10;
            this.cbOpenFolder.Text = "Ouvrir le dossier après la création";
            this.cbOpenFolder.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(320, 326);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(90, 27);
            this.btnOK.TabIndex = 11;
            this.btnOK.Text = "Créer";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(420, 326);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 27);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "Annuler";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // CreateQuizDlg
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(522, 365);
            this.Controls.Add(this.lblQuizName);
            this.Controls.Add(this.tbQuizName);
            this.Controls.Add(this.lblQuizDir);
            this.Controls.Add(this.tbQuizDir);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.cbShortcut);
            this.Controls.Add(this.tbShortcut);
            this.Controls.Add(this.lblLanguage);
            this.Controls.Add(this.cbLanguage);
            this.Controls.Add(this.lblBrowser);
            this.Controls.Add(this.cbBrowser);
            this.Controls.Add(this.gbFilter);
            this.Controls.Add(this.cbRunAfterMake);
            this.Controls.Add(this.cbOpenFolder);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CreateQuizDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Créer le quiz en HTML";
            this.gbFilter.ResumeLayout(false);
            this.gbFilter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudNum)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblQuizName;
        private System.Windows.Forms.TextBox tbQuizName;
        private System.Windows.Forms.Label lblQuizDir;
        private System.Windows.Forms.TextBox tbQuizDir;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.CheckBox cbShortcut;
        private System.Windows.Forms.TextBox tbShortcut;
        private System.Windows.Forms.Label lblLanguage;
        private System.Windows.Forms.ComboBox cbLanguage;
        private System.Windows.Forms.Label lblBrowser;
        private System.Windows.Forms.ComboBox cbBrowser;
        private System.Windows.Forms.GroupBox gbFilter;
        private System.Windows.Forms.ComboBox cbFilter;
        private System.Windows.Forms.Label lblMin;
        private System.Windows.Forms.NumericUpDown nudMin;
        private System.Windows.Forms.Label lblMax;
        private System.Windows.Forms.NumericUpDown nudMax;
        private System.Windows.Forms.Label lblNum;
        private System.Windows.Forms.NumericUpDown nudNum;
        private System.Windows.Forms.CheckBox cbRunAfterMake;
        private System.Windows.Forms.CheckBox cbOpenFolder;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
