namespace QuizFaber.GUI
{
    partial class WarningsListDlg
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
            this.lblMessage = new System.Windows.Forms.Label();
            this.lvWarnings = new System.Windows.Forms.ListView();
            this.colQuestion = new System.Windows.Forms.ColumnHeader();
            this.colAnswer = new System.Windows.Forms.ColumnHeader();
            this.colMessage = new System.Windows.Forms.ColumnHeader();
            this.lblDetail = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(12, 9);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(600, 34);
            this.lblMessage.Text = "Le quiz n'a pas été créé. Corrigez les points suivants (choisissez une ligne pour aller à la question) :";
            // 
            // lvWarnings
            // 
            this.lvWarnings.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colQuestion,
            this.colAnswer,
            this.colMessage});
            this.lvWarnings.FullRowSelect = true;
            this.lvWarnings.HideSelection = false;
            this.lvWarnings.Location = new System.Drawing.Point(12, 46);
            this.lvWarnings.MultiSelect = false;
            this.lvWarnings.Name = "lvWarnings";
            this.lvWarnings.Size = new System.Drawing.Size(600, 200);
            this.lvWarnings.TabIndex = 0;
            this.lvWarnings.UseCompatibleStateImageBehavior = false;
            this.lvWarnings.View = System.Windows.Forms.View.Details;
            this.lvWarnings.SelectedIndexChanged += new System.EventHandler(this.lvWarnings_SelectedIndexChanged);
            this.lvWarnings.DoubleClick += new System.EventHandler(this.lvWarnings_DoubleClick);
            // 
            // colQuestion
            // 
            this.colQuestion.Text = "Question";
            this.colQuestion.Width = 80;
            // 
            // colAnswer
            // 
            this.colAnswer.Text = "Réponse";
            this.colAnswer.Width = 80;
            // 
            // colMessage
            // 
            this.colMessage.Text = "Avertissement";
            this.colMessage.Width = 430;
            // 
            // lblDetail
            // 
            this.lblDetail.Location = new System.Drawing.Point(12, 252);
            this.lblDetail.Name = "lblDetail";
            this.lblDetail.Size = new System.Drawing.Size(600, 48);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(362, 308);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(150, 27);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "Aller à la question";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(522, 308);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 27);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Fermer";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // WarningsListDlg
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(624, 347);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.lvWarnings);
            this.Controls.Add(this.lblDetail);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WarningsListDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Avertissements";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.ListView lvWarnings;
        private System.Windows.Forms.ColumnHeader colQuestion;
        private System.Windows.Forms.ColumnHeader colAnswer;
        private System.Windows.Forms.ColumnHeader colMessage;
        private System.Windows.Forms.Label lblDetail;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
