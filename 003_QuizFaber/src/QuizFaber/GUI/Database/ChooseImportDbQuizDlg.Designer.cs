namespace QuizFaber.GUI.Database
{
    partial class ChooseImportDbQuizDlg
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
            this.lblDatabase = new System.Windows.Forms.Label();
            this.lblDatabaseName = new System.Windows.Forms.Label();
            this.lblChoose = new System.Windows.Forms.Label();
            this.lvQuizzes = new System.Windows.Forms.ListView();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lblDatabase.Location = new System.Drawing.Point(12, 15);
            this.lblDatabase.Name = "lblDatabase";
            this.lblDatabase.Size = new System.Drawing.Size(140, 20);
            this.lblDatabase.Text = "Base de données :";
            this.lblDatabaseName.AutoEllipsis = true;
            this.lblDatabaseName.Location = new System.Drawing.Point(158, 15);
            this.lblDatabaseName.Name = "lblDatabaseName";
            this.lblDatabaseName.Size = new System.Drawing.Size(580, 20);
            this.lblChoose.Location = new System.Drawing.Point(12, 44);
            this.lblChoose.Name = "lblChoose";
            this.lblChoose.Size = new System.Drawing.Size(726, 20);
            this.lblChoose.Text = "Choisissez le quiz à importer :";
            this.lvQuizzes.Columns.Add("ID", 45);
            this.lvQuizzes.Columns.Add("Titre", 200);
            this.lvQuizzes.Columns.Add("Nom du quiz", 130);
            this.lvQuizzes.Columns.Add("Questions", 80);
            this.lvQuizzes.Columns.Add("Créé le", 125);
            this.lvQuizzes.Columns.Add("Modifié le", 125);
            this.lvQuizzes.FullRowSelect = true;
            this.lvQuizzes.HideSelection = false;
            this.lvQuizzes.Location = new System.Drawing.Point(12, 68);
            this.lvQuizzes.MultiSelect = false;
            this.lvQuizzes.Name = "lvQuizzes";
            this.lvQuizzes.Size = new System.Drawing.Size(726, 284);
            this.lvQuizzes.TabIndex = 0;
            this.lvQuizzes.View = System.Windows.Forms.View.Details;
            this.btnOK.Location = new System.Drawing.Point(562, 364);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(85, 27);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnCancel.Location = new System.Drawing.Point(653, 364);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 27);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Annuler";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(750, 403);
            this.Controls.Add(this.lblDatabase);
            this.Controls.Add(this.lblDatabaseName);
            this.Controls.Add(this.lblChoose);
            this.Controls.Add(this.lvQuizzes);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChooseImportDbQuizDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Importer un quiz de la base de données";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label lblDatabase;
        private System.Windows.Forms.Label lblDatabaseName;
        protected System.Windows.Forms.Label lblChoose;
        protected System.Windows.Forms.ListView lvQuizzes;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
