namespace QuizFaber.GUI.Results
{
    partial class SearchResultsDlg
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
            this.cbTitle = new System.Windows.Forms.ComboBox();
            this.lblUser = new System.Windows.Forms.Label();
            this.tbUser = new System.Windows.Forms.TextBox();
            this.lblFromDate = new System.Windows.Forms.Label();
            this.dtpFrom = new System.Windows.Forms.DateTimePicker();
            this.lblToDate = new System.Windows.Forms.Label();
            this.dtpTo = new System.Windows.Forms.DateTimePicker();
            this.lblFromMark = new System.Windows.Forms.Label();
            this.nudFromMark = new System.Windows.Forms.NumericUpDown();
            this.lblToMark = new System.Windows.Forms.Label();
            this.nudToMark = new System.Windows.Forms.NumericUpDown();
            this.lblTop = new System.Windows.Forms.Label();
            this.nudTop = new System.Windows.Forms.NumericUpDown();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudFromMark)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudToMark)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTop)).BeginInit();
            this.SuspendLayout();
            this.lblTitle.Location = new System.Drawing.Point(12, 15);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(200, 20);
            this.lblTitle.Text = "Titre du quiz :";
            this.cbTitle.Location = new System.Drawing.Point(218, 12);
            this.cbTitle.Name = "cbTitle";
            this.cbTitle.Size = new System.Drawing.Size(290, 23);
            this.cbTitle.TabIndex = 0;
            this.lblUser.Location = new System.Drawing.Point(12, 45);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new System.Drawing.Size(200, 20);
            this.lblUser.Text = "Utilisateur :";
            this.tbUser.Location = new System.Drawing.Point(218, 42);
            this.tbUser.Name = "tbUser";
            this.tbUser.Size = new System.Drawing.Size(290, 23);
            this.tbUser.TabIndex = 1;
            this.lblFromDate.Location = new System.Drawing.Point(12, 75);
            this.lblFromDate.Name = "lblFromDate";
            this.lblFromDate.Size = new System.Drawing.Size(200, 20);
            this.lblFromDate.Text = "Terminé entre le :";
            this.dtpFrom.CustomFormat = "dd/MM/yyyy HH:mm";
            this.dtpFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpFrom.Location = new System.Drawing.Point(218, 72);
            this.dtpFrom.Name = "dtpFrom";
            this.dtpFrom.Size = new System.Drawing.Size(180, 23);
            this.dtpFrom.TabIndex = 2;
            this.lblToDate.Location = new System.Drawing.Point(12, 105);
            this.lblToDate.Name = "lblToDate";
            this.lblToDate.Size = new System.Drawing.Size(200, 20);
            this.lblToDate.Text = "et le :";
            this.dtpTo.CustomFormat = "dd/MM/yyyy HH:mm";
            this.dtpTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpTo.Location = new System.Drawing.Point(218, 102);
            this.dtpTo.Name = "dtpTo";
            this.dtpTo.Size = new System.Drawing.Size(180, 23);
            this.dtpTo.TabIndex = 3;
            this.lblFromMark.Location = new System.Drawing.Point(12, 135);
            this.lblFromMark.Name = "lblFromMark";
            this.lblFromMark.Size = new System.Drawing.Size(200, 20);
            this.lblFromMark.Text = "Note de :";
            this.nudFromMark.Location = new System.Drawing.Point(218, 132);
            this.nudFromMark.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.nudFromMark.Name = "nudFromMark";
            this.nudFromMark.Size = new System.Drawing.Size(80, 23);
            this.nudFromMark.TabIndex = 4;
            this.lblToMark.Location = new System.Drawing.Point(308, 135);
            this.lblToMark.Name = "lblToMark";
            this.lblToMark.Size = new System.Drawing.Size(24, 20);
            this.lblToMark.Text = "à";
            this.nudToMark.Location = new System.Drawing.Point(338, 132);
            this.nudToMark.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.nudToMark.Name = "nudToMark";
            this.nudToMark.Size = new System.Drawing.Size(80, 23);
            this.nudToMark.TabIndex = 5;
            this.lblTop.Location = new System.Drawing.Point(12, 165);
            this.lblTop.Name = "lblTop";
            this.lblTop.Size = new System.Drawing.Size(200, 20);
            this.lblTop.Text = "Nombre maximal de résultats :";
            this.nudTop.Location = new System.Drawing.Point(218, 162);
            this.nudTop.Maximum = new decimal(new int[] { QuizFaber.Report.QmakeSearchResultParams.MAX_NUM_RESULTS, 0, 0, 0 });
            this.nudTop.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudTop.Name = "nudTop";
            this.nudTop.Size = new System.Drawing.Size(80, 23);
            this.nudTop.TabIndex = 6;
            this.nudTop.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.btnOK.Location = new System.Drawing.Point(332, 202);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(85, 27);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "Rechercher";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnCancel.Location = new System.Drawing.Point(423, 202);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 27);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Annuler";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(520, 241);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.cbTitle);
            this.Controls.Add(this.lblUser);
            this.Controls.Add(this.tbUser);
            this.Controls.Add(this.lblFromDate);
            this.Controls.Add(this.dtpFrom);
            this.Controls.Add(this.lblToDate);
            this.Controls.Add(this.dtpTo);
            this.Controls.Add(this.lblFromMark);
            this.Controls.Add(this.nudFromMark);
            this.Controls.Add(this.lblToMark);
            this.Controls.Add(this.nudToMark);
            this.Controls.Add(this.lblTop);
            this.Controls.Add(this.nudTop);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SearchResultsDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Rechercher des résultats";
            ((System.ComponentModel.ISupportInitialize)(this.nudFromMark)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudToMark)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTop)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.ComboBox cbTitle;
        private System.Windows.Forms.Label lblUser;
        private System.Windows.Forms.TextBox tbUser;
        private System.Windows.Forms.Label lblFromDate;
        private System.Windows.Forms.DateTimePicker dtpFrom;
        private System.Windows.Forms.Label lblToDate;
        private System.Windows.Forms.DateTimePicker dtpTo;
        private System.Windows.Forms.Label lblFromMark;
        private System.Windows.Forms.NumericUpDown nudFromMark;
        private System.Windows.Forms.Label lblToMark;
        private System.Windows.Forms.NumericUpDown nudToMark;
        private System.Windows.Forms.Label lblTop;
        private System.Windows.Forms.NumericUpDown nudTop;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
