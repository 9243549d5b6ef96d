namespace QuizFaber.GUI
{
    partial class CategoryDlg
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
            this.labelDescription = new System.Windows.Forms.Label();
            this.tbDescription = new System.Windows.Forms.TextBox();
            this.labelMaxQuest = new System.Windows.Forms.Label();
            this.nudMaxQuest = new System.Windows.Forms.NumericUpDown();
            this.cbRandom = new System.Windows.Forms.CheckBox();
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
            this.tbName.Size = new System.Drawing.Size(218, 24);
            this.tbName.TabIndex = 1;
            // 
            // labelDescription
            // 
            this.labelDescription.Location = new System.Drawing.Point(12, 46);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(456, 20);
            this.labelDescription.TabIndex = 2;
            this.labelDescription.Text = "Description :";
            // 
            // tbDescription
            // 
            this.tbDescription.Location = new System.Drawing.Point(12, 68);
            this.tbDescription.Name = "tbDescription";
            this.tbDescription.Size = new System.Drawing.Size(456, 60);
            this.tbDescription.TabIndex = 3;
            this.tbDescription.Multiline = true;
            this.tbDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            // 
            // labelMaxQuest
            // 
            this.labelMaxQuest.Location = new System.Drawing.Point(12, 141);
            this.labelMaxQuest.Name = "labelMaxQuest";
            this.labelMaxQuest.Size = new System.Drawing.Size(230, 20);
            this.labelMaxQuest.TabIndex = 4;
            this.labelMaxQuest.Text = "Questions au plus dans le quiz :";
            // 
            // nudMaxQuest
            // 
            this.nudMaxQuest.Location = new System.Drawing.Point(250, 138);
            this.nudMaxQuest.Name = "nudMaxQuest";
            this.nudMaxQuest.Size = new System.Drawing.Size(100, 24);
            this.nudMaxQuest.TabIndex = 5;
            this.nudMaxQuest.Maximum = 9999;
            // 
            // cbRandom
            // 
            this.cbRandom.Location = new System.Drawing.Point(12, 172);
            this.cbRandom.Name = "cbRandom";
            this.cbRandom.Size = new System.Drawing.Size(456, 24);
            this.cbRandom.TabIndex = 6;
            this.cbRandom.Text = "Tirer ces questions au hasard";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(282, 208);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(90, 28);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(378, 208);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 28);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Annuler";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // CategoryDlg
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(480, 248);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.labelDescription);
            this.Controls.Add(this.tbDescription);
            this.Controls.Add(this.labelMaxQuest);
            this.Controls.Add(this.nudMaxQuest);
            this.Controls.Add(this.cbRandom);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CategoryDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Catégorie";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.Label labelDescription;
        private System.Windows.Forms.TextBox tbDescription;
        private System.Windows.Forms.Label labelMaxQuest;
        private System.Windows.Forms.NumericUpDown nudMaxQuest;
        private System.Windows.Forms.CheckBox cbRandom;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
