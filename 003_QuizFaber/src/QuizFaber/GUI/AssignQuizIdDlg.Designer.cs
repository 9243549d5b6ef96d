namespace QuizFaber.GUI
{
    partial class AssignQuizIdDlg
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
            this.lblQuizzes = new System.Windows.Forms.Label();
            this.lvQuizzes = new System.Windows.Forms.ListView();
            this.colId = new System.Windows.Forms.ColumnHeader();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.colTitle = new System.Windows.Forms.ColumnHeader();
            this.colDate = new System.Windows.Forms.ColumnHeader();
            this.lblQuizId = new System.Windows.Forms.Label();
            this.nudQuizId = new System.Windows.Forms.NumericUpDown();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudQuizId)).BeginInit();
            this.SuspendLayout();
            this.lblQuizzes.Location = new System.Drawing.Point(12, 12);
            this.lblQuizzes.Name = "lblQuizzes";
            this.lblQuizzes.Size = new System.Drawing.Size(536, 20);
            this.lblQuizzes.Text = "Quiz connus du serveur des résultats :";
            this.lvQuizzes.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.colId, this.colName, this.colTitle, this.colDate });
            this.lvQuizzes.FullRowSelect = true;
            this.lvQuizzes.HideSelection = false;
            this.lvQuizzes.Location = new System.Drawing.Point(12, 36);
            this.lvQuizzes.MultiSelect = false;
            this.lvQuizzes.Name = "lvQuizzes";
            this.lvQuizzes.Size = new System.Drawing.Size(536, 216);
            this.lvQuizzes.TabIndex = 0;
            this.lvQuizzes.UseCompatibleStateImageBehavior = false;
            this.lvQuizzes.View = System.Windows.Forms.View.Details;
            this.lvQuizzes.SelectedIndexChanged += new System.EventHandler(this.lvQuizzes_SelectedIndexChanged);
            this.colId.Text = "ID";
            this.colId.Width = 50;
            this.colName.Text = "Nom";
            this.colName.Width = 140;
            this.colTitle.Text = "Titre";
            this.colTitle.Width = 200;
            this.colDate.Text = "Modifié le";
            this.colDate.Width = 130;
            this.lblQuizId.Location = new System.Drawing.Point(12, 267);
            this.lblQuizId.Name = "lblQuizId";
            this.lblQuizId.Size = new System.Drawing.Size(150, 20);
            this.lblQuizId.Text = "ID du quiz :";
            this.nudQuizId.Location = new System.Drawing.Point(168, 264);
            this.nudQuizId.Maximum = new decimal(new int[] { int.MaxValue, 0, 0, 0 });
            this.nudQuizId.Name = "nudQuizId";
            this.nudQuizId.Size = new System.Drawing.Size(110, 23);
            this.nudQuizId.TabIndex = 1;
            this.btnOK.Location = new System.Drawing.Point(372, 298);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(85, 27);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnCancel.Location = new System.Drawing.Point(463, 298);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 27);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Annuler";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(560, 337);
            this.Controls.Add(this.lblQuizzes);
            this.Controls.Add(this.lvQuizzes);
            this.Controls.Add(this.lblQuizId);
            this.Controls.Add(this.nudQuizId);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AssignQuizIdDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Attribuer l'ID du quiz";
            ((System.ComponentModel.ISupportInitialize)(this.nudQuizId)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label lblQuizzes;
        private System.Windows.Forms.ListView lvQuizzes;
        private System.Windows.Forms.ColumnHeader colId;
        private System.Windows.Forms.ColumnHeader colName;
        private System.Windows.Forms.ColumnHeader colTitle;
        private System.Windows.Forms.ColumnHeader colDate;
        private System.Windows.Forms.Label lblQuizId;
        private System.Windows.Forms.NumericUpDown nudQuizId;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
