namespace QuizFaber.GUI
{
    partial class MediaListDlg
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
            this.lvMedia = new System.Windows.Forms.ListView();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.colFile = new System.Windows.Forms.ColumnHeader();
            this.btnInsert = new System.Windows.Forms.Button();
            this.btnProperty = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lvMedia
            // 
            this.lvMedia.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.colName, this.colFile });
            this.lvMedia.FullRowSelect = true;
            this.lvMedia.HideSelection = false;
            this.lvMedia.Location = new System.Drawing.Point(12, 12);
            this.lvMedia.MultiSelect = false;
            this.lvMedia.Name = "lvMedia";
            this.lvMedia.Size = new System.Drawing.Size(370, 276);
            this.lvMedia.TabIndex = 0;
            this.lvMedia.UseCompatibleStateImageBehavior = false;
            this.lvMedia.View = System.Windows.Forms.View.Details;
            this.lvMedia.SelectedIndexChanged += new System.EventHandler(this.lvMedia_SelectedIndexChanged);
            this.lvMedia.ItemActivate += new System.EventHandler(this.btnInsert_Click);
            // 
            // colName
            // 
            this.colName.Text = "Nom";
            this.colName.Width = 130;
            // 
            // colFile
            // 
            this.colFile.Text = "Fichier";
            this.colFile.Width = 230;
            // 
            // btnInsert
            // 
            this.btnInsert.Location = new System.Drawing.Point(392, 12);
            this.btnInsert.Name = "btnInsert";
            this.btnInsert.Size = new System.Drawing.Size(100, 28);
            this.btnInsert.TabIndex = 1;
            this.btnInsert.Text = "Insérer";
            this.btnInsert.UseVisualStyleBackColor = true;
            this.btnInsert.Click += new System.EventHandler(this.btnInsert_Click);
            // 
            // btnProperty
            // 
            this.btnProperty.Location = new System.Drawing.Point(392, 46);
            this.btnProperty.Name = "btnProperty";
            this.btnProperty.Size = new System.Drawing.Size(100, 28);
            this.btnProperty.TabIndex = 2;
            this.btnProperty.Text = "Propriétés...";
            this.btnProperty.UseVisualStyleBackColor = true;
            this.btnProperty.Click += new System.EventHandler(this.btnProperty_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(392, 80);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(100, 28);
            this.btnDelete.TabIndex = 3;
            this.btnDelete.Text = "Supprimer";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(392, 260);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(100, 28);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "Fermer";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // MediaListDlg
            // 
            this.AcceptButton = this.btnInsert;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(504, 300);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MediaListDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Objets multimédias";
            this.Controls.Add(this.lvMedia);
            this.Controls.Add(this.btnInsert);
            this.Controls.Add(this.btnProperty);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnClose);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ListView lvMedia;
        private System.Windows.Forms.ColumnHeader colName;
        private System.Windows.Forms.ColumnHeader colFile;
        private System.Windows.Forms.Button btnInsert;
        private System.Windows.Forms.Button btnProperty;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnClose;
    }
}
