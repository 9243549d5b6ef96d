namespace QuizFaber.GUI
{
    partial class MediaObjectDlg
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
            this.lblName = new System.Windows.Forms.Label();
            this.tbName = new System.Windows.Forms.TextBox();
            this.lblType = new System.Windows.Forms.Label();
            this.cbType = new System.Windows.Forms.ComboBox();
            this.lblFile = new System.Windows.Forms.Label();
            this.tbFile = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.cbEmbedded = new System.Windows.Forms.CheckBox();
            this.lblEmbedded = new System.Windows.Forms.Label();
            this.cbLink = new System.Windows.Forms.CheckBox();
            this.lblThumb = new System.Windows.Forms.Label();
            this.nudThumbWidth = new System.Windows.Forms.NumericUpDown();
            this.lblThumbX = new System.Windows.Forms.Label();
            this.nudThumbHeight = new System.Windows.Forms.NumericUpDown();
            this.grpTags = new System.Windows.Forms.GroupBox();
            this.lblWidth = new System.Windows.Forms.Label();
            this.nudWidth = new System.Windows.Forms.NumericUpDown();
            this.lblHeight = new System.Windows.Forms.Label();
            this.nudHeight = new System.Windows.Forms.NumericUpDown();
            this.lblHSpace = new System.Windows.Forms.Label();
            this.nudHSpace = new System.Windows.Forms.NumericUpDown();
            this.lblVSpace = new System.Windows.Forms.Label();
            this.nudVSpace = new System.Windows.Forms.NumericUpDown();
            this.lblAlign = new System.Windows.Forms.Label();
            this.cbAlign = new System.Windows.Forms.ComboBox();
            this.lblClear = new System.Windows.Forms.Label();
            this.cbClear = new System.Windows.Forms.ComboBox();
            this.lblAlt = new System.Windows.Forms.Label();
            this.tbAlt = new System.Windows.Forms.TextBox();
            this.lblOthers = new System.Windows.Forms.Label();
            this.tbOthers = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpTags.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.Location = new System.Drawing.Point(12, 18);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(112, 20);
            this.lblName.Text = "Nom :";
            // 
            // tbName
            // 
            this.tbName.Location = new System.Drawing.Point(130, 15);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(270, 23);
            this.tbName.TabIndex = 1;
            // 
            // lblType
            // 
            this.lblType.Location = new System.Drawing.Point(12, 49);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(112, 20);
            this.lblType.Text = "Type :";
            // 
            // cbType
            // 
            this.cbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbType.Location = new System.Drawing.Point(130, 46);
            this.cbType.Name = "cbType";
            this.cbType.Size = new System.Drawing.Size(270, 23);
            this.cbType.TabIndex = 3;
            this.cbType.Items.AddRange(new object[] { "Image", "Son", "Vidéo", "Real Audio/Media", "Générique", "Windows Media Player", "HTML Excel", "VLC Media Player" });
            // 
            // lblFile
            // 
            this.lblFile.Location = new System.Drawing.Point(12, 80);
            this.lblFile.Name = "lblFile";
            this.lblFile.Size = new System.Drawing.Size(112, 20);
            this.lblFile.Text = "Fichier :";
            // 
            // tbFile
            // 
            this.tbFile.Location = new System.Drawing.Point(130, 77);
            this.tbFile.Name = "tbFile";
            this.tbFile.Size = new System.Drawing.Size(272, 23);
            this.tbFile.TabIndex = 5;
            this.tbFile.TextChanged += new System.EventHandler(this.Options_Changed);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(408, 75);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(100, 28);
            this.btnBrowse.TabIndex = 6;
            this.btnBrowse.Text = "Parcourir...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // cbEmbedded
            // 
            this.cbEmbedded.Location = new System.Drawing.Point(130, 106);
            this.cbEmbedded.Name = "cbEmbedded";
            this.cbEmbedded.Size = new System.Drawing.Size(378, 22);
            this.cbEmbedded.TabIndex = 7;
            this.cbEmbedded.Text = "Incorporer le fichier dans le quiz";
            this.cbEmbedded.UseVisualStyleBackColor = true;
            this.cbEmbedded.CheckedChanged += new System.EventHandler(this.Options_Changed);
            // 
            // lblEmbedded
            // 
            this.lblEmbedded.Location = new System.Drawing.Point(148, 130);
            this.lblEmbedded.Name = "lblEmbedded";
            this.lblEmbedded.Size = new System.Drawing.Size(360, 34);
            this.lblEmbedded.Text = "";
            // 
            // cbLink
            // 
            this.cbLink.Location = new System.Drawing.Point(130, 168);
            this.cbLink.Name = "cbLink";
            this.cbLink.Size = new System.Drawing.Size(378, 22);
            this.cbLink.TabIndex = 8;
            this.cbLink.Text = "Lien vers l'objet (miniature dans la page)";
            this.cbLink.UseVisualStyleBackColor = true;
            this.cbLink.CheckedChanged += new System.EventHandler(this.Options_Changed);
            // 
            // lblThumb
            // 
            this.lblThumb.Location = new System.Drawing.Point(12, 199);
            this.lblThumb.Name = "lblThumb";
            this.lblThumb.Size = new System.Drawing.Size(112, 20);
            this.lblThumb.Text = "Miniature :";
            // 
            // nudThumbWidth
            // 
            this.nudThumbWidth.Location = new System.Drawing.Point(130, 196);
            this.nudThumbWidth.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.nudThumbWidth.Name = "nudThumbWidth";
            this.nudThumbWidth.Size = new System.Drawing.Size(70, 23);
            this.nudThumbWidth.TabIndex = 9;
            // 
            // lblThumbX
            // 
            this.lblThumbX.Location = new System.Drawing.Point(204, 199);
            this.lblThumbX.Name = "lblThumbX";
            this.lblThumbX.Size = new System.Drawing.Size(14, 20);
            this.lblThumbX.Text = "x";
            // 
            // nudThumbHeight
            // 
            this.nudThumbHeight.Location = new System.Drawing.Point(222, 196);
            this.nudThumbHeight.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.nudThumbHeight.Name = "nudThumbHeight";
            this.nudThumbHeight.Size = new System.Drawing.Size(70, 23);
            this.nudThumbHeight.TabIndex = 10;
            // 
            // grpTags
            // 
            this.grpTags.Location = new System.Drawing.Point(12, 232);
            this.grpTags.Name = "grpTags";
            this.grpTags.Size = new System.Drawing.Size(496, 168);
            this.grpTags.TabIndex = 11;
            this.grpTags.TabStop = false;
            this.grpTags.Text = "Balise HTML";
            this.grpTags.Controls.Add(this.lblWidth);
            this.grpTags.Controls.Add(this.nudWidth);
            this.grpTags.Controls.Add(this.lblHeight);
            this.grpTags.Controls.Add(this.nudHeight);
            this.grpTags.Controls.Add(this.lblHSpace);
            this.grpTags.Controls.Add(this.nudHSpace);
            this.grpTags.Controls.Add(this.lblVSpace);
            this.grpTags.Controls.Add(this.nudVSpace);
            this.grpTags.Controls.Add(this.lblAlign);
            this.grpTags.Controls.Add(this.cbAlign);
            this.grpTags.Controls.Add(this.lblClear);
            this.grpTags.Controls.Add(this.cbClear);
            this.grpTags.Controls.Add(this.lblAlt);
            this.grpTags.Controls.Add(this.tbAlt);
            this.grpTags.Controls.Add(this.lblOthers);
            this.grpTags.Controls.Add(this.tbOthers);
            // 
            // lblWidth
            // 
            this.lblWidth.Location = new System.Drawing.Point(12, 28);
            this.lblWidth.Name = "lblWidth";
            this.lblWidth.Size = new System.Drawing.Size(90, 20);
            this.lblWidth.Text = "Largeur";
            // 
            // nudWidth
            // 
            this.nudWidth.Location = new System.Drawing.Point(105, 25);
            this.nudWidth.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            this.nudWidth.Name = "nudWidth";
            this.nudWidth.Size = new System.Drawing.Size(80, 23);
            this.nudWidth.TabIndex = 1;
            // 
            // lblHeight
            // 
            this.lblHeight.Location = new System.Drawing.Point(12, 60);
            this.lblHeight.Name = "lblHeight";
            this.lblHeight.Size = new System.Drawing.Size(90, 20);
            this.lblHeight.Text = "Hauteur";
            // 
            // nudHeight
            // 
            this.nudHeight.Location = new System.Drawing.Point(105, 57);
            this.nudHeight.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            this.nudHeight.Name = "nudHeight";
            this.nudHeight.Size = new System.Drawing.Size(80, 23);
            this.nudHeight.TabIndex = 3;
            // 
            // lblHSpace
            // 
            this.lblHSpace.Location = new System.Drawing.Point(12, 92);
            this.lblHSpace.Name = "lblHSpace";
            this.lblHSpace.Size = new System.Drawing.Size(90, 20);
            this.lblHSpace.Text = "Hspace";
            // 
            // nudHSpace
            // 
            this.nudHSpace.Location = new System.Drawing.Point(105, 89);
            this.nudHSpace.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            this.nudHSpace.Name = "nudHSpace";
            this.nudHSpace.Size = new System.Drawing.Size(80, 23);
            this.nudHSpace.TabIndex = 5;
            // 
            // lblVSpace
            // 
            this.lblVSpace.Location = new System.Drawing.Point(12, 124);
            this.lblVSpace.Name = "lblVSpace";
            this.lblVSpace.Size = new System.Drawing.Size(90, 20);
            this.lblVSpace.Text = "Vspace";
            // 
            // nudVSpace
            // 
            this.nudVSpace.Location = new System.Drawing.Point(105, 121);
            this.nudVSpace.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            this.nudVSpace.Name = "nudVSpace";
            this.nudVSpace.Size = new System.Drawing.Size(80, 23);
            this.nudVSpace.TabIndex = 7;
            // 
            // lblAlign
            // 
            this.lblAlign.Location = new System.Drawing.Point(205, 28);
            this.lblAlign.Name = "lblAlign";
            this.lblAlign.Size = new System.Drawing.Size(80, 20);
            this.lblAlign.Text = "Align";
            // 
            // cbAlign
            // 
            this.cbAlign.Location = new System.Drawing.Point(290, 25);
            this.cbAlign.Name = "cbAlign";
            this.cbAlign.Size = new System.Drawing.Size(192, 23);
            this.cbAlign.TabIndex = 9;
            this.cbAlign.Items.AddRange(new object[] { "", "LEFT", "RIGHT", "CENTER", "TOP", "MIDDLE", "BOTTOM" });
            // 
            // lblClear
            // 
            this.lblClear.Location = new System.Drawing.Point(205, 60);
            this.lblClear.Name = "lblClear";
            this.lblClear.Size = new System.Drawing.Size(80, 20);
            this.lblClear.Text = "Clear";
            // 
            // cbClear
            // 
            this.cbClear.Location = new System.Drawing.Point(290, 57);
            this.cbClear.Name = "cbClear";
            this.cbClear.Size = new System.Drawing.Size(192, 23);
            this.cbClear.TabIndex = 11;
            this.cbClear.Items.AddRange(new object[] { "none", "left", "right", "both" });
            // 
            // lblAlt
            // 
            this.lblAlt.Location = new System.Drawing.Point(205, 92);
            this.lblAlt.Name = "lblAlt";
            this.lblAlt.Size = new System.Drawing.Size(80, 20);
            this.lblAlt.Text = "Alt";
            // 
            // tbAlt
            // 
            this.tbAlt.Location = new System.Drawing.Point(290, 89);
            this.tbAlt.Name = "tbAlt";
            this.tbAlt.Size = new System.Drawing.Size(192, 23);
            this.tbAlt.TabIndex = 13;
            // 
            // lblOthers
            // 
            this.lblOthers.Location = new System.Drawing.Point(205, 124);
            this.lblOthers.Name = "lblOthers";
            this.lblOthers.Size = new System.Drawing.Size(80, 20);
            this.lblOthers.Text = "Extra";
            // 
            // tbOthers
            // 
            this.tbOthers.Location = new System.Drawing.Point(290, 121);
            this.tbOthers.Name = "tbOthers";
            this.tbOthers.Size = new System.Drawing.Size(192, 23);
            this.tbOthers.TabIndex = 15;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(302, 412);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(100, 28);
            this.btnOK.TabIndex = 12;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(408, 412);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 28);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Text = "Annuler";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // MediaObjectDlg
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(520, 452);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MediaObjectDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Objet multimédia";
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.lblType);
            this.Controls.Add(this.cbType);
            this.Controls.Add(this.lblFile);
            this.Controls.Add(this.tbFile);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.cbEmbedded);
            this.Controls.Add(this.lblEmbedded);
            this.Controls.Add(this.cbLink);
            this.Controls.Add(this.lblThumb);
            this.Controls.Add(this.nudThumbWidth);
            this.Controls.Add(this.lblThumbX);
            this.Controls.Add(this.nudThumbHeight);
            this.Controls.Add(this.grpTags);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.grpTags.ResumeLayout(false);
            this.grpTags.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.ComboBox cbType;
        private System.Windows.Forms.Label lblFile;
        private System.Windows.Forms.TextBox tbFile;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.CheckBox cbEmbedded;
        private System.Windows.Forms.Label lblEmbedded;
        private System.Windows.Forms.CheckBox cbLink;
        private System.Windows.Forms.Label lblThumb;
        private System.Windows.Forms.NumericUpDown nudThumbWidth;
        private System.Windows.Forms.Label lblThumbX;
        private System.Windows.Forms.NumericUpDown nudThumbHeight;
        private System.Windows.Forms.GroupBox grpTags;
        private System.Windows.Forms.Label lblWidth;
        private System.Windows.Forms.NumericUpDown nudWidth;
        private System.Windows.Forms.Label lblHeight;
        private System.Windows.Forms.NumericUpDown nudHeight;
        private System.Windows.Forms.Label lblHSpace;
        private System.Windows.Forms.NumericUpDown nudHSpace;
        private System.Windows.Forms.Label lblVSpace;
        private System.Windows.Forms.NumericUpDown nudVSpace;
        private System.Windows.Forms.Label lblAlign;
        private System.Windows.Forms.ComboBox cbAlign;
        private System.Windows.Forms.Label lblClear;
        private System.Windows.Forms.ComboBox cbClear;
        private System.Windows.Forms.Label lblAlt;
        private System.Windows.Forms.TextBox tbAlt;
        private System.Windows.Forms.Label lblOthers;
        private System.Windows.Forms.TextBox tbOthers;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
