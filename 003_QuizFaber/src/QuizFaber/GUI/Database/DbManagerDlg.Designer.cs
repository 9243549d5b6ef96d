namespace QuizFaber.GUI.Database
{
    partial class DbManagerDlg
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
            this.lvQuizzes = new System.Windows.Forms.ListView();
            this.btnNew = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lblDatabase.Location = new System.Drawing.Point(12, 15);
            this.lblDatabase.Name = "lblDatabase";
            this.lblDatabase.Size = new System.Drawing.Size(140, 20);
            this.lblDatabase.Text = "Base de données :";
            this.lblDatabaseName.AutoEllipsis = true;
            this.lblDatabaseName.Location = new System.Drawing.Point(158, 15);
            this.lblDatabaseName.Name = "lblDatabaseName";
            this.lblDatabaseName.Size = new System.Drawing.Size(580, 20);
            this.lvQuizzes.Columns.Add("ID", 45);
            this.lvQuizzes.Columns.Add("Titre", 200);
            this.lvQuizzes.Columns.Add("Nom du quiz", 130);
            this.lvQuizzes.Columns.Add("Questions", 80);
            this.lvQuizzes.Columns.Add("Créé le", 125);
            this.lvQuizzes.Columns.Add("Modifié le", 125);
            this.lvQuizzes.FullRowSelect = true;
            this.lvQuizzes.HideSelection = false;
            this.lvQuizzes.Location = new System.Drawing.Point(12, 42);
            this.lvQuizzes.MultiSelect = false;
            this.lvQuizzes.Name = "lvQuizzes";
            this.lvQuizzes.Size = new System.Drawing.Size(726, 310);
            this.lvQuizzes.TabIndex = 0;
            this.lvQuizzes.View = System.Windows.Forms.View.Details;
            this.btnNew.Location = new System.Drawing.Point(12, 364);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(100, 27);
            this.btnNew.TabIndex = 1;
            this.btnNew.Text = "Nouveau";
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            this.btnDelete.Location = new System.Drawing.Point(118, 364);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(100, 27);
            this.btnDelete.TabIndex = 2;
            this.btnDelete.Text = "Supprimer";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            this.btnClose.Location = new System.Drawing.Point(653, 364);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(85, 27);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "Fermer";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(750, 403);
            this.Controls.Add(this.lblDatabase);
            this.Controls.Add(this.lblDatabaseName);
            this.Controls.Add(this.lvQuizzes);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DbManagerDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Gestionnaire de la base de données des quiz";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label lblDatabase;
        private System.Windows.Forms.Label lblDatabaseName;
        private System.Windows.Forms.ListView lvQuizzes;
        private System.Windows.Forms.Button btnNew;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnClose;
    }
}
