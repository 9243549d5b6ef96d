namespace QuizFaber.GUI
{
    partial class SlideDlg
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
            this.labelName = new System.Windows.Forms.Label();
            this.tbName = new System.Windows.Forms.TextBox();
            this.labelQuestion = new System.Windows.Forms.Label();
            this.nudQuestion = new System.Windows.Forms.NumericUpDown();
            this.labelTimeout = new System.Windows.Forms.Label();
            this.nudTimeout = new System.Windows.Forms.NumericUpDown();
            this.labelTimeoutHint = new System.Windows.Forms.Label();
            this.cbBeforeQuest = new System.Windows.Forms.CheckBox();
            this.rbText = new System.Windows.Forms.RadioButton();
            this.rtbText = new System.Windows.Forms.RichTextBox();
            this.rbExternal = new System.Windows.Forms.RadioButton();
            this.tbHtmlFile = new System.Windows.Forms.TextBox();
            this.btnHtmlFile = new System.Windows.Forms.Button();
            this.labelSpeech = new System.Windows.Forms.Label();
            this.tbSpeechFile = new System.Windows.Forms.TextBox();
            this.btnSpeechFile = new System.Windows.Forms.Button();
            this.labelDocLink = new System.Windows.Forms.Label();
            this.tbDocLink = new System.Windows.Forms.TextBox();
            this.labelDocFile = new System.Windows.Forms.Label();
            this.tbDocFile = new System.Windows.Forms.TextBox();
            this.btnDocFile = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelName
            // 
            this.labelName.Location = new System.Drawing.Point(12, 15);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(230, 20);
            this.labelName.TabIndex = 0;
            this.labelName.Text = "Nom :";
            // 
            // tbName
            // 
            this.tbName.Location = new System.Drawing.Point(250, 12);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(258, 24);
            this.tbName.TabIndex = 1;
            // 
            // labelQuestion
            // 
            this.labelQuestion.Location = new System.Drawing.Point(12, 48);
            this.labelQuestion.Name = "labelQuestion";
            this.labelQuestion.Size = new System.Drawing.Size(230, 20);
            this.labelQuestion.TabIndex = 2;
            this.labelQuestion.Text = "Question n° :";
            // 
            // nudQuestion
            // 
            this.nudQuestion.Location = new System.Drawing.Point(250, 45);
            this.nudQuestion.Name = "nudQuestion";
            this.nudQuestion.Size = new System.Drawing.Size(80, 24);
            this.nudQuestion.TabIndex = 3;
            this.nudQuestion.Minimum = 1;
            // 
            // labelTimeout
            // 
            this.labelTimeout.Location = new System.Drawing.Point(12, 81);
            this.labelTimeout.Name = "labelTimeout";
            this.labelTimeout.Size = new System.Drawing.Size(230, 20);
            this.labelTimeout.TabIndex = 4;
            this.labelTimeout.Text = "Durée d'affichage (secondes) :";
            // 
            // nudTimeout
            // 
            this.nudTimeout.Location = new System.Drawing.Point(250, 78);
            this.nudTimeout.Name = "nudTimeout";
            this.nudTimeout.Size = new System.Drawing.Size(80, 24);
            this.nudTimeout.TabIndex = 5;
            this.nudTimeout.Maximum = 9999;
            // 
            // labelTimeoutHint
            // 
            this.labelTimeoutHint.Location = new System.Drawing.Point(340, 81);
            this.labelTimeoutHint.Name = "labelTimeoutHint";
            this.labelTimeoutHint.Size = new System.Drawing.Size(168, 20);
            this.labelTimeoutHint.TabIndex = 6;
            this.labelTimeoutHint.Text = "0 = sans limite";
            // 
            // cbBeforeQuest
            // 
            this.cbBeforeQuest.Location = new System.Drawing.Point(12, 110);
            this.cbBeforeQuest.Name = "cbBeforeQuest";
            this.cbBeforeQuest.Size = new System.Drawing.Size(496, 24);
            this.cbBeforeQuest.TabIndex = 7;
            this.cbBeforeQuest.Text = "Afficher la diapositive avant la question";
            // 
            // rbText
            // 
            this.rbText.Location = new System.Drawing.Point(12, 140);
            this.rbText.Name = "rbText";
            this.rbText.Size = new System.Drawing.Size(496, 24);
            this.rbText.TabIndex = 8;
            this.rbText.Text = "Texte :";
            this.rbText.CheckedChanged += new System.EventHandler(this.rbText_CheckedChanged);
            // 
            // rtbText
            // 
            this.rtbText.Location = new System.Drawing.Point(12, 166);
            this.rtbText.Name = "rtbText";
            this.rtbText.Size = new System.Drawing.Size(496, 110);
            this.rtbText.TabIndex = 9;
            // 
            // rbExternal
            // 
            this.rbExternal.Location = new System.Drawing.Point(12, 284);
            this.rbExternal.Name = "rbExternal";
            this.rbExternal.Size = new System.Drawing.Size(496, 24);
            this.rbExternal.TabIndex = 10;
            this.rbExternal.Text = "Fichier externe (image, page HTML ou PDF) :";
            this.rbExternal.CheckedChanged += new System.EventHandler(this.rbText_CheckedChanged);
            // 
            // tbHtmlFile
            // 
            this.tbHtmlFile.Location = new System.Drawing.Point(12, 310);
            this.tbHtmlFile.Name = "tbHtmlFile";
            this.tbHtmlFile.Size = new System.Drawing.Size(450, 24);
            this.tbHtmlFile.TabIndex = 11;
            // 
            // btnHtmlFile
            // 
            this.btnHtmlFile.Location = new System.Drawing.Point(468, 309);
            this.btnHtmlFile.Name = "btnHtmlFile";
            this.btnHtmlFile.Size = new System.Drawing.Size(40, 26);
            this.btnHtmlFile.TabIndex = 12;
            this.btnHtmlFile.Text = "...";
            this.btnHtmlFile.UseVisualStyleBackColor = true;
            this.btnHtmlFile.Click += new System.EventHandler(this.btnHtmlFile_Click);
            // 
            // labelSpeech
            // 
            this.labelSpeech.Location = new System.Drawing.Point(12, 344);
            this.labelSpeech.Name = "labelSpeech";
            this.labelSpeech.Size = new System.Drawing.Size(496, 20);
            this.labelSpeech.TabIndex = 13;
            this.labelSpeech.Text = "Fichier audio lu avec la diapositive :";
            // 
            // tbSpeechFile
            // 
            this.tbSpeechFile.Location = new System.Drawing.Point(12, 366);
            this.tbSpeechFile.Name = "tbSpeechFile";
            this.tbSpeechFile.Size = new System.Drawing.Size(450, 24);
            this.tbSpeechFile.TabIndex = 14;
            // 
            // btnSpeechFile
            // 
            this.btnSpeechFile.Location = new System.Drawing.Point(468, 365);
            this.btnSpeechFile.Name = "btnSpeechFile";
            this.btnSpeechFile.Size = new System.Drawing.Size(40, 26);
            this.btnSpeechFile.TabIndex = 15;
            this.btnSpeechFile.Text = "...";
            this.btnSpeechFile.UseVisualStyleBackColor = true;
            this.btnSpeechFile.Click += new System.EventHandler(this.btnSpeechFile_Click);
            // 
            // labelDocLink
            // 
            this.labelDocLink.Location = new System.Drawing.Point(12, 403);
            this.labelDocLink.Name = "labelDocLink";
            this.labelDocLink.Size = new System.Drawing.Size(230, 20);
            this.labelDocLink.TabIndex = 16;
            this.labelDocLink.Text = "Texte du lien au document :";
            // 
            // tbDocLink
            // 
            this.tbDocLink.Location = new System.Drawing.Point(250, 400);
            this.tbDocLink.Name = "tbDocLink";
            this.tbDocLink.Size = new System.Drawing.Size(258, 24);
            this.tbDocLink.TabIndex = 17;
            // 
            // labelDocFile
            // 
            this.labelDocFile.Location = new System.Drawing.Point(12, 436);
            this.labelDocFile.Name = "labelDocFile";
            this.labelDocFile.Size = new System.Drawing.Size(230, 20);
            this.labelDocFile.TabIndex = 18;
            this.labelDocFile.Text = "Document :";
            // 
            // tbDocFile
            // 
            this.tbDocFile.Location = new System.Drawing.Point(250, 433);
            this.tbDocFile.Name = "tbDocFile";
            this.tbDocFile.Size = new System.Drawing.Size(212, 24);
            this.tbDocFile.TabIndex = 19;
            // 
            // btnDocFile
            // 
            this.btnDocFile.Location = new System.Drawing.Point(468, 432);
            this.btnDocFile.Name = "btnDocFile";
            this.btnDocFile.Size = new System.Drawing.Size(40, 26);
            this.btnDocFile.TabIndex = 20;
            this.btnDocFile.Text = "...";
            this.btnDocFile.UseVisualStyleBackColor = true;
            this.btnDocFile.Click += new System.EventHandler(this.btnDocFile_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(322, 474);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(90, 28);
            this.btnOK.TabIndex = 21;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(418, 474);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 28);
            this.btnCancel.TabIndex = 22;
            this.btnCancel.Text = "Annuler";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // SlideDlg
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(520, 514);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.labelQuestion);
            this.Controls.Add(this.nudQuestion);
            this.Controls.Add(this.labelTimeout);
            this.Controls.Add(this.nudTimeout);
            this.Controls.Add(this.labelTimeoutHint);
            this.Controls.Add(this.cbBeforeQuest);
            this.Controls.Add(this.rbText);
            this.Controls.Add(this.rtbText);
            this.Controls.Add(this.rbExternal);
            this.Controls.Add(this.tbHtmlFile);
            this.Controls.Add(this.btnHtmlFile);
            this.Controls.Add(this.labelSpeech);
            this.Controls.Add(this.tbSpeechFile);
            this.Controls.Add(this.btnSpeechFile);
            this.Controls.Add(this.labelDocLink);
            this.Controls.Add(this.tbDocLink);
            this.Controls.Add(this.labelDocFile);
            this.Controls.Add(this.tbDocFile);
            this.Controls.Add(this.btnDocFile);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SlideDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Diapositive";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.Label labelQuestion;
        private System.Windows.Forms.NumericUpDown nudQuestion;
        private System.Windows.Forms.Label labelTimeout;
        private System.Windows.Forms.NumericUpDown nudTimeout;
        private System.Windows.Forms.Label labelTimeoutHint;
        private System.Windows.Forms.CheckBox cbBeforeQuest;
        private System.Windows.Forms.RadioButton rbText;
        private System.Windows.Forms.RichTextBox rtbText;
        private System.Windows.Forms.RadioButton rbExternal;
        private System.Windows.Forms.TextBox tbHtmlFile;
        private System.Windows.Forms.Button btnHtmlFile;
        private System.Windows.Forms.Label labelSpeech;
        private System.Windows.Forms.TextBox tbSpeechFile;
        private System.Windows.Forms.Button btnSpeechFile;
        private System.Windows.Forms.Label labelDocLink;
        private System.Windows.Forms.TextBox tbDocLink;
        private System.Windows.Forms.Label labelDocFile;
        private System.Windows.Forms.TextBox tbDocFile;
        private System.Windows.Forms.Button btnDocFile;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
