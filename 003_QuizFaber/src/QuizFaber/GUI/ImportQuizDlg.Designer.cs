namespace QuizFaber.GUI
{
    partial class ImportQuizDlg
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
            this.lblTitle = new System.Windows.Forms.Label();
            this.tbTitle = new System.Windows.Forms.TextBox();
            this.lblSource = new System.Windows.Forms.Label();
            this.tbSource = new System.Windows.Forms.TextBox();
            this.lblNumOfQuestions = new System.Windows.Forms.Label();
            this.tbNumOfQuestions = new System.Windows.Forms.TextBox();
            this.gbPosition = new System.Windows.Forms.GroupBox();
            this.rbLast = new System.Windows.Forms.RadioButton();
            this.rbBefore = new System.Windows.Forms.RadioButton();
            this.rbPosition = new System.Windows.Forms.RadioButton();
            this.nudFromQuest = new System.Windows.Forms.NumericUpDown();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gbPosition.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudFromQuest)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new System.Drawing.Point(12, 16);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Text = "Quiz :";
            // 
            // tbTitle
            // 
            this.tbTitle.Location = new System.Drawing.Point(170, 13);
            this.tbTitle.Name = "tbTitle";
            this.tbTitle.ReadOnly = true;
            this.tbTitle.Size = new System.Drawing.Size(302, 20);
            this.tbTitle.TabStop = false;
            // 
            // lblSource
            // 
            this.lblSource.AutoSize = true;
            this.lblSource.Location = new System.Drawing.Point(12, 48);
            this.lblSource.Name = "lblSource";
            this.lblSource.Text = "Fichier :";
            // 
            // tbSource
            // 
            this.tbSource.Location = new System.Drawing.Point(170, 45);
            this.tbSource.Name = "tbSource";
            this.tbSource.ReadOnly = true;
            this.tbSource.Size = new System.Drawing.Size(302, 20);
            this.tbSource.TabStop = false;
            // 
            // lblNumOfQuestions
            // 
            this.lblNumOfQuestions.AutoSize = true;
            this.lblNumOfQuestions.Location = new System.Drawing.Point(12, 80);
            this.lblNumOfQuestions.Name = "lblNumOfQuestions";
            this.lblNumOfQuestions.Text = "Questions à importer :";
            // 
            // tbNumOfQuestions
            // 
            this.tbNumOfQuestions.Location = new System.Drawing.Point(170, 77);
            this.tbNumOfQuestions.Name = "tbNumOfQuestions";
            this.tbNumOfQuestions.ReadOnly = true;
            this.tbNumOfQuestions.Size = new System.Drawing.Size(64, 20);
            this.tbNumOfQuestions.TabStop = false;
            // 
            // gbPosition
            // 
            this.gbPosition.Controls.Add(this.rbLast);
            this.gbPosition.Controls.Add(this.rbBefore);
            this.gbPosition.Controls.Add(this.rbPosition);
            this.gbPosition.Controls.Add(this.nudFromQuest);
            this.gbPosition.Location = new System.Drawing.Point(12, 112);
            this.gbPosition.Name = "gbPosition";
            this.gbPosition.Size = new System.Drawing.Size(460, 106);
            this.gbPosition.TabIndex = 0;
            this.gbPosition.TabStop = false;
            this.gbPosition.Text = "Insérer les questions importées";
            // 
            // rbLast
            // 
            this.rbLast.AutoSize = true;
            this.rbLast.Location = new System.Drawing.Point(14, 22);
            this.rbLast.Name = "rbLast";
            this.rbLast.TabIndex = 0;
            this.rbLast.Text = "À la fin du quiz";
            this.rbLast.UseVisualStyleBackColor = true;
            // 
            // rbBefore
            // 
            this.rbBefore.AutoSize = true;
            this.rbBefore.Location = new System.Drawing.Point(14, 48);
            this.rbBefore.Name = "rbBefore";
            this.rbBefore.TabIndex = 1;
            this.rbBefore.Text = "Avant toutes les questions du quiz";
            this.rbBefore.UseVisualStyleBackColor = true;
            // 
            // rbPosition
            // 
            this.rbPosition.AutoSize = true;
            this.rbPosition.Location = new System.Drawing.Point(14, 74);
            this.rbPosition.Name = "rbPosition";
            this.rbPosition.TabIndex = 2;
            this.rbPosition.Text = "À partir de la question n°";
            this.rbPosition.UseVisualStyleBackColor = true;
            this.rbPosition.CheckedChanged += new System.EventHandler(this.rbPosition_CheckedChanged);
            // 
            // nudFromQuest
            // 
            this.nudFromQuest.Location = new System.Drawing.Point(260, 72);
            this.nudFromQuest.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudFromQuest.Name = "nudFromQuest";
            this.nudFromQuest.Size = new System.Drawing.Size(64, 20);
            this.nudFromQuest.TabIndex = 3;
            this.nudFromQuest.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(292, 230);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(85, 28);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(387, 230);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 28);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Annuler";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ImportQuizDlg
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(484, 270);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.tbTitle);
            this.Controls.Add(this.lblSource);
            this.Controls.Add(this.tbSource);
            this.Controls.Add(this.lblNumOfQuestions);
            this.Controls.Add(this.tbNumOfQuestions);
            this.Controls.Add(this.gbPosition);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportQuizDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Importer des questions";
            this.gbPosition.ResumeLayout(false);
            this.gbPosition.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudFromQuest)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.TextBox tbTitle;
        private System.Windows.Forms.Label lblSource;
        private System.Windows.Forms.TextBox tbSource;
        private System.Windows.Forms.Label lblNumOfQuestions;
        private System.Windows.Forms.TextBox tbNumOfQuestions;
        private System.Windows.Forms.GroupBox gbPosition;
        private System.Windows.Forms.RadioButton rbLast;
        private System.Windows.Forms.RadioButton rbBefore;
        private System.Windows.Forms.RadioButton rbPosition;
        private System.Windows.Forms.NumericUpDown nudFromQuest;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
