namespace QuizFaber.GUI.Results
{
    partial class ResultsDlg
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
            this.lvResults = new System.Windows.Forms.ListView();
            this.colUser = new System.Windows.Forms.ColumnHeader();
            this.colLogin = new System.Windows.Forms.ColumnHeader();
            this.colQuiz = new System.Windows.Forms.ColumnHeader();
            this.colDate = new System.Windows.Forms.ColumnHeader();
            this.colMark = new System.Windows.Forms.ColumnHeader();
            this.colPoints = new System.Windows.Forms.ColumnHeader();
            this.colRight = new System.Windows.Forms.ColumnHeader();
            this.colWrong = new System.Windows.Forms.ColumnHeader();
            this.colTime = new System.Windows.Forms.ColumnHeader();
            this.lblAnswers = new System.Windows.Forms.Label();
            this.lvAnswers = new System.Windows.Forms.ListView();
            this.colNum = new System.Windows.Forms.ColumnHeader();
            this.colQuestion = new System.Windows.Forms.ColumnHeader();
            this.colAnswer = new System.Windows.Forms.ColumnHeader();
            this.colValid = new System.Windows.Forms.ColumnHeader();
            this.colWeight = new System.Windows.Forms.ColumnHeader();
            this.colAnsPoints = new System.Windows.Forms.ColumnHeader();
            this.btnHtmlReport = new System.Windows.Forms.Button();
            this.btnPdfReport = new System.Windows.Forms.Button();
            this.btnSaveDb = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lvResults.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                this.colUser, this.colLogin, this.colQuiz, this.colDate, this.colMark, this.colPoints, this.colRight, this.colWrong, this.colTime });
            this.lvResults.FullRowSelect = true;
            this.lvResults.HideSelection = false;
            this.lvResults.Location = new System.Drawing.Point(12, 12);
            this.lvResults.Name = "lvResults";
            this.lvResults.Size = new System.Drawing.Size(816, 240);
            this.lvResults.TabIndex = 0;
            this.lvResults.UseCompatibleStateImageBehavior = false;
            this.lvResults.View = System.Windows.Forms.View.Details;
            this.lvResults.SelectedIndexChanged += new System.EventHandler(this.lvResults_SelectedIndexChanged);
            this.colUser.Text = "Utilisateur";
            this.colUser.Width = 150;
            this.colLogin.Text = "Identifiant";
            this.colLogin.Width = 90;
            this.colQuiz.Text = "Quiz";
            this.colQuiz.Width = 130;
            this.colDate.Text = "Date";
            this.colDate.Width = 130;
            this.colMark.Text = "Note";
            this.colMark.Width = 60;
            this.colPoints.Text = "Points";
            this.colPoints.Width = 60;
            this.colRight.Text = "Justes";
            this.colRight.Width = 60;
            this.colWrong.Text = "Fausses";
            this.colWrong.Width = 65;
            this.colTime.Text = "Durée";
            this.colTime.Width = 60;
            this.lblAnswers.Location = new System.Drawing.Point(12, 262);
            this.lblAnswers.Name = "lblAnswers";
            this.lblAnswers.Size = new System.Drawing.Size(816, 20);
            this.lblAnswers.Text = "Réponses du résultat choisi :";
            this.lvAnswers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                this.colNum, this.colQuestion, this.colAnswer, this.colValid, this.colWeight, this.colAnsPoints });
            this.lvAnswers.FullRowSelect = true;
            this.lvAnswers.Location = new System.Drawing.Point(12, 284);
            this.lvAnswers.Name = "lvAnswers";
            this.lvAnswers.Size = new System.Drawing.Size(816, 200);
            this.lvAnswers.TabIndex = 1;
            this.lvAnswers.UseCompatibleStateImageBehavior = false;
            this.lvAnswers.View = System.Windows.Forms.View.Details;
            this.colNum.Text = "N°";
            this.colNum.Width = 40;
            this.colQuestion.Text = "Question";
            this.colQuestion.Width = 230;
            this.colAnswer.Text = "Réponse donnée";
            this.colAnswer.Width = 230;
            this.colValid.Text = "Résultat";
            this.colValid.Width = 150;
            this.colWeight.Text = "Poids";
            this.colWeight.Width = 60;
            this.colAnsPoints.Text = "Points";
            this.colAnsPoints.Width = 60;
            this.btnHtmlReport.Location = new System.Drawing.Point(12, 496);
            this.btnHtmlReport.Name = "btnHtmlReport";
            this.btnHtmlReport.Size = new System.Drawing.Size(140, 27);
            this.btnHtmlReport.TabIndex = 2;
            this.btnHtmlReport.Text = "Rapport HTML";
            this.btnHtmlReport.UseVisualStyleBackColor = true;
            this.btnHtmlReport.Click += new System.EventHandler(this.btnHtmlReport_Click);
            this.btnPdfReport.Location = new System.Drawing.Point(158, 496);
            this.btnPdfReport.Name = "btnPdfReport";
            this.btnPdfReport.Size = new System.Drawing.Size(140, 27);
            this.btnPdfReport.TabIndex = 3;
            this.btnPdfReport.Text = "Rapports PDF...";
            this.btnPdfReport.UseVisualStyleBackColor = true;
            this.btnPdfReport.Click += new System.EventHandler(this.btnPdfReport_Click);
            this.btnSaveDb.Location = new System.Drawing.Point(304, 496);
            this.btnSaveDb.Name = "btnSaveDb";
            this.btnSaveDb.Size = new System.Drawing.Size(220, 27);
            this.btnSaveDb.TabIndex = 4;
            this.btnSaveDb.Text = "Enregistrer dans la base";
            this.btnSaveDb.UseVisualStyleBackColor = true;
            this.btnSaveDb.Click += new System.EventHandler(this.btnSaveDb_Click);
            this.btnOK.Location = new System.Drawing.Point(592, 496);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(140, 27);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "Nouvelle recherche";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnCancel.Location = new System.Drawing.Point(738, 496);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 27);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Fermer";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(840, 535);
            this.Controls.Add(this.lvResults);
            this.Controls.Add(this.lblAnswers);
            this.Controls.Add(this.lvAnswers);
            this.Controls.Add(this.btnHtmlReport);
            this.Controls.Add(this.btnPdfReport);
            this.Controls.Add(this.btnSaveDb);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ResultsDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Résultats du quiz";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ListView lvResults;
        private System.Windows.Forms.ColumnHeader colUser;
        private System.Windows.Forms.ColumnHeader colLogin;
        private System.Windows.Forms.ColumnHeader colQuiz;
        private System.Windows.Forms.ColumnHeader colDate;
        private System.Windows.Forms.ColumnHeader colMark;
        private System.Windows.Forms.ColumnHeader colPoints;
        private System.Windows.Forms.ColumnHeader colRight;
        private System.Windows.Forms.ColumnHeader colWrong;
        private System.Windows.Forms.ColumnHeader colTime;
        private System.Windows.Forms.Label lblAnswers;
        private System.Windows.Forms.ListView lvAnswers;
        private System.Windows.Forms.ColumnHeader colNum;
        private System.Windows.Forms.ColumnHeader colQuestion;
        private System.Windows.Forms.ColumnHeader colAnswer;
        private System.Windows.Forms.ColumnHeader colValid;
        private System.Windows.Forms.ColumnHeader colWeight;
        private System.Windows.Forms.ColumnHeader colAnsPoints;
        private System.Windows.Forms.Button btnHtmlReport;
        private System.Windows.Forms.Button btnPdfReport;
        private System.Windows.Forms.Button btnSaveDb;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
