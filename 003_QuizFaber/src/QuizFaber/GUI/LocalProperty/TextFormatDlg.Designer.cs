namespace QuizFaber.GUI.LocalProperty
{
    partial class TextFormatDlg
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
            this.groupBoxFormat = new System.Windows.Forms.GroupBox();
            this.rbText = new System.Windows.Forms.RadioButton();
            this.rbHtml = new System.Windows.Forms.RadioButton();
            this.rbRtf = new System.Windows.Forms.RadioButton();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBoxFormat.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxFormat
            // 
            this.groupBoxFormat.Controls.Add(this.rbText);
            this.groupBoxFormat.Controls.Add(this.rbHtml);
            this.groupBoxFormat.Controls.Add(this.rbRtf);
            this.groupBoxFormat.Location = new System.Drawing.Point(12, 12);
            this.groupBoxFormat.Name = "groupBoxFormat";
            this.groupBoxFormat.Size = new System.Drawing.Size(296, 112);
            this.groupBoxFormat.TabIndex = 0;
            this.groupBoxFormat.TabStop = false;
            this.groupBoxFormat.Text = "Format du texte";
            // 
            // rbText
            // 
            this.rbText.Location = new System.Drawing.Point(16, 24);
            this.rbText.Name = "rbText";
            this.rbText.Size = new System.Drawing.Size(264, 24);
            this.rbText.TabIndex = 0;
            this.rbText.Text = "Texte simple";
            // 
            // rbHtml
            // 
            this.rbHtml.Location = new System.Drawing.Point(16, 52);
            this.rbHtml.Name = "rbHtml";
            this.rbHtml.Size = new System.Drawing.Size(264, 24);
            this.rbHtml.TabIndex = 1;
            this.rbHtml.Text = "HTML";
            // 
            // rbRtf
            // 
            this.rbRtf.Location = new System.Drawing.Point(16, 80);
            this.rbRtf.Name = "rbRtf";
            this.rbRtf.Size = new System.Drawing.Size(264, 24);
            this.rbRtf.TabIndex = 2;
            this.rbRtf.Text = "Texte enrichi (RTF)";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(122, 136);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(90, 28);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(218, 136);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 28);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Annuler";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // TextFormatDlg
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(320, 176);
            this.Controls.Add(this.groupBoxFormat);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TextFormatDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Format du texte";
            this.groupBoxFormat.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxFormat;
        private System.Windows.Forms.RadioButton rbText;
        private System.Windows.Forms.RadioButton rbHtml;
        private System.Windows.Forms.RadioButton rbRtf;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
