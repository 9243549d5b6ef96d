namespace QuizFaber.GUI.LocalProperty
{
    partial class QuestPropertyDlg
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
            this.labelCategory = new System.Windows.Forms.Label();
            this.cbCategory = new System.Windows.Forms.ComboBox();
            this.labelWeight = new System.Windows.Forms.Label();
            this.nudWeight = new System.Windows.Forms.NumericUpDown();
            this.labelTime = new System.Windows.Forms.Label();
            this.nudTime = new System.Windows.Forms.NumericUpDown();
            this.labelTimeHint = new System.Windows.Forms.Label();
            this.labelFormat = new System.Windows.Forms.Label();
            this.cbFormat = new System.Windows.Forms.ComboBox();
            this.cbInclude = new System.Windows.Forms.CheckBox();
            this.cbSortAns = new System.Windows.Forms.CheckBox();
            this.labelTextAbove = new System.Windows.Forms.Label();
            this.rtbTextAbove = new System.Windows.Forms.RichTextBox();
            this.labelTextBelow = new System.Windows.Forms.Label();
            this.rtbTextBelow = new System.Windows.Forms.RichTextBox();
            this.labelRemark = new System.Windows.Forms.Label();
            this.rtbRemark = new System.Windows.Forms.RichTextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelName
            // 
            this.labelName.Location = new System.Drawing.Point(12, 15);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(200, 20);
            this.labelName.TabIndex = 0;
            this.labelName.Text = "Nom :";
            // 
            // tbName
            // 
            this.tbName.Location = new System.Drawing.Point(220, 12);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(348, 24);
            this.tbName.TabIndex = 1;
            // 
            // labelCategory
            // 
            this.labelCategory.Location = new System.Drawing.Point(12, 48);
            this.labelCategory.Name = "labelCategory";
            this.labelCategory.Size = new System.Drawing.Size(200, 20);
            this.labelCategory.TabIndex = 2;
            this.labelCategory.Text = "Catégorie :";
            // 
            // cbCategory
            // 
            this.cbCategory.Location = new System.Drawing.Point(220, 45);
            this.cbCategory.Name = "cbCategory";
            this.cbCategory.Size = new System.Drawing.Size(348, 24);
            this.cbCategory.TabIndex = 3;
            this.cbCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // labelWeight
            // 
            this.labelWeight.Location = new System.Drawing.Point(12, 81);
            this.labelWeight.Name = "labelWeight";
            this.labelWeight.Size = new System.Drawing.Size(200, 20);
            this.labelWeight.TabIndex = 4;
            this.labelWeight.Text = "Poids de la question :";
            // 
            // nudWeight
            // 
            this.nudWeight.Location = new System.Drawing.Point(220, 78);
            this.nudWeight.Name = "nudWeight";
            this.nudWeight.Size = new System.Drawing.Size(100, 24);
            this.nudWeight.TabIndex = 5;
            this.nudWeight.Maximum = QuizFaber.Model.Questions.Question.MAX_QUESTION_WEIGHT;
            // 
            // labelTime
            // 
            this.labelTime.Location = new System.Drawing.Point(12, 114);
            this.labelTime.Name = "labelTime";
            this.labelTime.Size = new System.Drawing.Size(200, 20);
            this.labelTime.TabIndex = 6;
            this.labelTime.Text = "Temps de réponse (minutes) :";
            // 
            // nudTime
            // 
            this.nudTime.Location = new System.Drawing.Point(220, 111);
            this.nudTime.Name = "nudTime";
            this.nudTime.Size = new System.Drawing.Size(100, 24);
            this.nudTime.TabIndex = 7;
            this.nudTime.Maximum = 999;
            // 
            // labelTimeHint
            // 
            this.labelTimeHint.Location = new System.Drawing.Point(330, 114);
            this.labelTimeHint.Name = "labelTimeHint";
            this.labelTimeHint.Size = new System.Drawing.Size(238, 20);
            this.labelTimeHint.TabIndex = 8;
            this.labelTimeHint.Text = "0 = sans limite";
            // 
            // labelFormat
            // 
            this.labelFormat.Location = new System.Drawing.Point(12, 147);
            this.labelFormat.Name = "labelFormat";
            this.labelFormat.Size = new System.Drawing.Size(200, 20);
            this.labelFormat.TabIndex = 9;
            this.labelFormat.Text = "Format du texte :";
            // 
            // cbFormat
            // 
            this.cbFormat.Location = new System.Drawing.Point(220, 144);
            this.cbFormat.Name = "cbFormat";
            this.cbFormat.Size = new System.Drawing.Size(200, 24);
            this.cbFormat.TabIndex = 10;
            this.cbFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFormat.Items.AddRange(new object[] { "Texte simple", "HTML", "Texte enrichi (RTF)" });
            // 
            // cbInclude
            // 
            this.cbInclude.Location = new System.Drawing.Point(12, 178);
            this.cbInclude.Name = "cbInclude";
            this.cbInclude.Size = new System.Drawing.Size(270, 24);
            this.cbInclude.TabIndex = 11;
            this.cbInclude.Text = "Inclure la question dans le quiz";
            // 
            // cbSortAns
            // 
            this.cbSortAns.Location = new System.Drawing.Point(300, 178);
            this.cbSortAns.Name = "cbSortAns";
            this.cbSortAns.Size = new System.Drawing.Size(268, 24);
            this.cbSortAns.TabIndex = 12;
            this.cbSortAns.Text = "Mélanger les réponses";
            // 
            // labelTextAbove
            // 
            this.labelTextAbove.Location = new System.Drawing.Point(12, 210);
            this.labelTextAbove.Name = "labelTextAbove";
            this.labelTextAbove.Size = new System.Drawing.Size(556, 20);
            this.labelTextAbove.TabIndex = 13;
            this.labelTextAbove.Text = "Texte avant la question :";
            // 
            // rtbTextAbove
            // 
            this.rtbTextAbove.Location = new System.Drawing.Point(12, 232);
            this.rtbTextAbove.Name = "rtbTextAbove";
            this.rtbTextAbove.Size = new System.Drawing.Size(556, 60);
            this.rtbTextAbove.TabIndex = 14;
            // 
            // labelTextBelow
            // 
            this.labelTextBelow.Location = new System.Drawing.Point(12, 300);
            this.labelTextBelow.Name = "labelTextBelow";
            this.labelTextBelow.Size = new System.Drawing.Size(556, 20);
            this.labelTextBelow.TabIndex = 15;
            this.labelTextBelow.Text = "Texte après la question :";
            // 
            // rtbTextBelow
            // 
            this.rtbTextBelow.Location = new System.Drawing.Point(12, 322);
            this.rtbTextBelow.Name = "rtbTextBelow";
            this.rtbTextBelow.Size = new System.Drawing.Size(556, 60);
            this.rtbTextBelow.TabIndex = 16;
            // 
            // labelRemark
            // 
            this.labelRemark.Location = new System.Drawing.Point(12, 390);
            this.labelRemark.Name = "labelRemark";
            this.labelRemark.Size = new System.Drawing.Size(556, 20);
            this.labelRemark.TabIndex = 17;
            this.labelRemark.Text = "Commentaire affiché après la réponse :";
            // 
            // rtbRemark
            // 
            this.rtbRemark.Location = new System.Drawing.Point(12, 412);
            this.rtbRemark.Name = "rtbRemark";
            this.rtbRemark.Size = new System.Drawing.Size(556, 60);
            this.rtbRemark.TabIndex = 18;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(382, 486);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(90, 28);
            this.btnOK.TabIndex = 19;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(478, 486);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 28);
            this.btnCancel.TabIndex = 20;
            this.btnCancel.Text = "Annuler";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // QuestPropertyDlg
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(580, 526);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.labelCategory);
            this.Controls.Add(this.cbCategory);
            this.Controls.Add(this.labelWeight);
            this.Controls.Add(this.nudWeight);
            this.Controls.Add(this.labelTime);
            this.Controls.Add(this.nudTime);
            this.Controls.Add(this.labelTimeHint);
            this.Controls.Add(this.labelFormat);
            this.Controls.Add(this.cbFormat);
            this.Controls.Add(this.cbInclude);
            this.Controls.Add(this.cbSortAns);
            this.Controls.Add(this.labelTextAbove);
            this.Controls.Add(this.rtbTextAbove);
            this.Controls.Add(this.labelTextBelow);
            this.Controls.Add(this.rtbTextBelow);
            this.Controls.Add(this.labelRemark);
            this.Controls.Add(this.rtbRemark);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "QuestPropertyDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Propriétés de la question";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.Label labelCategory;
        private System.Windows.Forms.ComboBox cbCategory;
        private System.Windows.Forms.Label labelWeight;
        private System.Windows.Forms.NumericUpDown nudWeight;
        private System.Windows.Forms.Label labelTime;
        private System.Windows.Forms.NumericUpDown nudTime;
        private System.Windows.Forms.Label labelTimeHint;
        private System.Windows.Forms.Label labelFormat;
        private System.Windows.Forms.ComboBox cbFormat;
        private System.Windows.Forms.CheckBox cbInclude;
        private System.Windows.Forms.CheckBox cbSortAns;
        private System.Windows.Forms.Label labelTextAbove;
        private System.Windows.Forms.RichTextBox rtbTextAbove;
        private System.Windows.Forms.Label labelTextBelow;
        private System.Windows.Forms.RichTextBox rtbTextBelow;
        private System.Windows.Forms.Label labelRemark;
        private System.Windows.Forms.RichTextBox rtbRemark;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
