namespace QuizFaber.GUI.LocalProperty
{
    partial class AnsPropertyDlg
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
            this.cbCorrect = new System.Windows.Forms.CheckBox();
            this.labelPointsIn = new System.Windows.Forms.Label();
            this.nudPointsIn = new System.Windows.Forms.NumericUpDown();
            this.labelPointsOut = new System.Windows.Forms.Label();
            this.nudPointsOut = new System.Windows.Forms.NumericUpDown();
            this.labelFormat = new System.Windows.Forms.Label();
            this.cbFormat = new System.Windows.Forms.ComboBox();
            this.labelHint = new System.Windows.Forms.Label();
            this.tbHint = new System.Windows.Forms.TextBox();
            this.labelRemark = new System.Windows.Forms.Label();
            this.tbRemark = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cbCorrect
            // 
            this.cbCorrect.Location = new System.Drawing.Point(12, 12);
            this.cbCorrect.Name = "cbCorrect";
            this.cbCorrect.Size = new System.Drawing.Size(456, 24);
            this.cbCorrect.TabIndex = 0;
            this.cbCorrect.Text = "Réponse correcte";
            // 
            // labelPointsIn
            // 
            this.labelPointsIn.Location = new System.Drawing.Point(12, 47);
            this.labelPointsIn.Name = "labelPointsIn";
            this.labelPointsIn.Size = new System.Drawing.Size(230, 20);
            this.labelPointsIn.TabIndex = 1;
            this.labelPointsIn.Text = "Points si elle est choisie :";
            // 
            // nudPointsIn
            // 
            this.nudPointsIn.Location = new System.Drawing.Point(250, 44);
            this.nudPointsIn.Name = "nudPointsIn";
            this.nudPointsIn.Size = new System.Drawing.Size(100, 24);
            this.nudPointsIn.TabIndex = 2;
            this.nudPointsIn.Minimum = QuizFaber.Model.Questions.ChoiceAnswerItem.MIN_ANSWER_POINTS;
            this.nudPointsIn.Maximum = QuizFaber.Model.Questions.ChoiceAnswerItem.MAX_ANSWER_POINTS;
            // 
            // labelPointsOut
            // 
            this.labelPointsOut.Location = new System.Drawing.Point(12, 80);
            this.labelPointsOut.Name = "labelPointsOut";
            this.labelPointsOut.Size = new System.Drawing.Size(230, 20);
            this.labelPointsOut.TabIndex = 3;
            this.labelPointsOut.Text = "Points si elle n'est pas choisie :";
            // 
            // nudPointsOut
            // 
            this.nudPointsOut.Location = new System.Drawing.Point(250, 77);
            this.nudPointsOut.Name = "nudPointsOut";
            this.nudPointsOut.Size = new System.Drawing.Size(100, 24);
            this.nudPointsOut.TabIndex = 4;
            this.nudPointsOut.Minimum = QuizFaber.Model.Questions.ChoiceAnswerItem.MIN_ANSWER_POINTS;
            this.nudPointsOut.Maximum = QuizFaber.Model.Questions.ChoiceAnswerItem.MAX_ANSWER_POINTS;
            // 
            // labelFormat
            // 
            this.labelFormat.Location = new System.Drawing.Point(12, 113);
            this.labelFormat.Name = "labelFormat";
            this.labelFormat.Size = new System.Drawing.Size(230, 20);
            this.labelFormat.TabIndex = 5;
            this.labelFormat.Text = "Format du texte :";
            // 
            // cbFormat
            // 
            this.cbFormat.Location = new System.Drawing.Point(250, 110);
            this.cbFormat.Name = "cbFormat";
            this.cbFormat.Size = new System.Drawing.Size(200, 24);
            this.cbFormat.TabIndex = 6;
            this.cbFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFormat.Items.AddRange(new object[] { "Texte simple", "HTML", "Texte enrichi (RTF)" });
            // 
            // labelHint
            // 
            this.labelHint.Location = new System.Drawing.Point(12, 146);
            this.labelHint.Name = "labelHint";
            this.labelHint.Size = new System.Drawing.Size(456, 20);
            this.labelHint.TabIndex = 7;
            this.labelHint.Text = "Indice (affiché au survol de la réponse) :";
            // 
            // tbHint
            // 
            this.tbHint.Location = new System.Drawing.Point(12, 168);
            this.tbHint.Name = "tbHint";
            this.tbHint.Size = new System.Drawing.Size(456, 24);
            this.tbHint.TabIndex = 8;
            // 
            // labelRemark
            // 
            this.labelRemark.Location = new System.Drawing.Point(12, 202);
            this.labelRemark.Name = "labelRemark";
            this.labelRemark.Size = new System.Drawing.Size(456, 20);
            this.labelRemark.TabIndex = 9;
            this.labelRemark.Text = "Commentaire affiché après la réponse :";
            // 
            // tbRemark
            // 
            this.tbRemark.Location = new System.Drawing.Point(12, 224);
            this.tbRemark.Name = "tbRemark";
            this.tbRemark.Size = new System.Drawing.Size(456, 70);
            this.tbRemark.TabIndex = 10;
            this.tbRemark.Multiline = true;
            this.tbRemark.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(282, 306);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(90, 28);
            this.btnOK.TabIndex = 11;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(378, 306);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 28);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "Annuler";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // AnsPropertyDlg
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(480, 346);
            this.Controls.Add(this.cbCorrect);
            this.Controls.Add(this.labelPointsIn);
            this.Controls.Add(this.nudPointsIn);
            this.Controls.Add(this.labelPointsOut);
            this.Controls.Add(this.nudPointsOut);
            this.Controls.Add(this.labelFormat);
            this.Controls.Add(this.cbFormat);
            this.Controls.Add(this.labelHint);
            this.Controls.Add(this.tbHint);
            this.Controls.Add(this.labelRemark);
            this.Controls.Add(this.tbRemark);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AnsPropertyDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Propriétés de la réponse";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.CheckBox cbCorrect;
        private System.Windows.Forms.Label labelPointsIn;
        private System.Windows.Forms.NumericUpDown nudPointsIn;
        private System.Windows.Forms.Label labelPointsOut;
        private System.Windows.Forms.NumericUpDown nudPointsOut;
        private System.Windows.Forms.Label labelFormat;
        private System.Windows.Forms.ComboBox cbFormat;
        private System.Windows.Forms.Label labelHint;
        private System.Windows.Forms.TextBox tbHint;
        private System.Windows.Forms.Label labelRemark;
        private System.Windows.Forms.TextBox tbRemark;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
