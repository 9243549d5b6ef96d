namespace QuizFaber.Updater
{
    partial class CheckOnlineDlg
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.labelNewVersion = new System.Windows.Forms.Label();
            this.labelName = new System.Windows.Forms.Label();
            this.tbName = new System.Windows.Forms.TextBox();
            this.labelVersion = new System.Windows.Forms.Label();
            this.tbVersion = new System.Windows.Forms.TextBox();
            this.labelStage = new System.Windows.Forms.Label();
            this.tbStage = new System.Windows.Forms.TextBox();
            this.labelDate = new System.Windows.Forms.Label();
            this.tbDate = new System.Windows.Forms.TextBox();
            this.labelLicence = new System.Windows.Forms.Label();
            this.tbLicence = new System.Windows.Forms.TextBox();
            this.labelNote = new System.Windows.Forms.Label();
            this.tbNote = new System.Windows.Forms.TextBox();
            this.labelQuery = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelNewVersion
            // 
            this.labelNewVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.labelNewVersion.Location = new System.Drawing.Point(12, 12);
            this.labelNewVersion.Name = "labelNewVersion";
            this.labelNewVersion.Size = new System.Drawing.Size(436, 24);
            this.labelNewVersion.Text = "Une nouvelle version de QuizFaber est disponible.";
            // 
            // labelName
            // 
            this.labelName.Location = new System.Drawing.Point(12, 53);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(150, 20);
            this.labelName.Text = "Produit :";
            // 
            // tbName
            // 
            this.tbName.Location = new System.Drawing.Point(165, 50);
            this.tbName.Name = "tbName";
            this.tbName.ReadOnly = true;
            this.tbName.Size = new System.Drawing.Size(283, 20);
            this.tbName.TabIndex = 2;
            // 
            // labelVersion
            // 
            this.labelVersion.Location = new System.Drawing.Point(12, 83);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(150, 20);
            this.labelVersion.Text = "Version :";
            // 
            // tbVersion
            // 
            this.tbVersion.Location = new System.Drawing.Point(165, 80);
            this.tbVersion.Name = "tbVersion";
            this.tbVersion.ReadOnly = true;
            this.tbVersion.Size = new System.Drawing.Size(283, 20);
            this.tbVersion.TabIndex = 3;
            // 
            // labelStage
            // 
            this.labelStage.Location = new System.Drawing.Point(12, 113);
            this.labelStage.Name = "labelStage";
            this.labelStage.Size = new System.Drawing.Size(150, 20);
            this.labelStage.Text = "Stade :";
            // 
            // tbStage
            // 
            this.tbStage.Location = new System.Drawing.Point(165, 110);
            this.tbStage.Name = "tbStage";
            this.tbStage.ReadOnly = true;
            this.tbStage.Size = new System.Drawing.Size(283, 20);
            this.tbStage.TabIndex = 4;
            // 
            // labelDate
            // 
            this.labelDate.Location = new System.Drawing.Point(12, 143);
            this.labelDate.Name = "labelDate";
            this.labelDate.Size = new System.Drawing.Size(150, 20);
            this.labelDate.Text = "Date de publication :";
            // 
            // tbDate
            // 
            this.tbDate.Location = new System.Drawing.Point(165, 140);
            this.tbDate.Name = "tbDate";
            this.tbDate.ReadOnly = true;
            this.tbDate.Size = new System.Drawing.Size(283, 20);
            this.tbDate.TabIndex = 5;
            // 
            // labelLicence
            // 
            this.labelLicence.Location = new System.Drawing.Point(12, 173);
            this.labelLicence.Name = "labelLicence";
            this.labelLicence.Size = new System.Drawing.Size(150, 20);
            this.labelLicence.Text = "Licence :";
            // 
            // tbLicence
            // 
            this.tbLicence.Location = new System.Drawing.Point(165, 170);
            this.tbLicence.Name = "tbLicence";
            this.tbLicence.ReadOnly = true;
            this.tbLicence.Size = new System.Drawing.Size(283, 20);
            this.tbLicence.TabIndex = 6;
            // 
            // labelNote
            // 
            this.labelNote.Location = new System.Drawing.Point(12, 203);
            this.labelNote.Name = "labelNote";
            this.labelNote.Size = new System.Drawing.Size(150, 20);
            this.labelNote.Text = "Note :";
            // 
            // tbNote
            // 
            this.tbNote.Location = new System.Drawing.Point(165, 200);
            this.tbNote.Multiline = true;
            this.tbNote.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbNote.Name = "tbNote";
            this.tbNote.ReadOnly = true;
            this.tbNote.Size = new System.Drawing.Size(283, 80);
            this.tbNote.TabIndex = 7;
            // 
            // labelQuery
            // 
            this.labelQuery.Location = new System.Drawing.Point(12, 300);
            this.labelQuery.Name = "labelQuery";
            this.labelQuery.Size = new System.Drawing.Size(200, 20);
            this.labelQuery.Text = "Voulez-vous la télécharger ?";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(228, 295);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(110, 27);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "Télécharger";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(348, 295);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 27);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Annuler";
            // 
            // CheckOnlineDlg
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(460, 335);
            this.Controls.Add(this.labelNewVersion);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.tbVersion);
            this.Controls.Add(this.labelStage);
            this.Controls.Add(this.tbStage);
            this.Controls.Add(this.labelDate);
            this.Controls.Add(this.tbDate);
            this.Controls.Add(this.labelLicence);
            this.Controls.Add(this.tbLicence);
            this.Controls.Add(this.labelNote);
            this.Controls.Add(this.tbNote);
            this.Controls.Add(this.labelQuery);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CheckOnlineDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Mise à jour de QuizFaber";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labelNewVersion;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.Label labelVersion;
        private System.Windows.Forms.TextBox tbVersion;
        private System.Windows.Forms.Label labelStage;
        private System.Windows.Forms.TextBox tbStage;
        private System.Windows.Forms.Label labelDate;
        private System.Windows.Forms.TextBox tbDate;
        private System.Windows.Forms.Label labelLicence;
        private System.Windows.Forms.TextBox tbLicence;
        private System.Windows.Forms.Label labelNote;
        private System.Windows.Forms.TextBox tbNote;
        private System.Windows.Forms.Label labelQuery;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
