namespace QuizFaber.Tips
{
    partial class TipOfTheDayDialog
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
            this.labelTitle = new System.Windows.Forms.Label();
            this.tbTip = new System.Windows.Forms.TextBox();
            this.cbShowOnStartUp = new System.Windows.Forms.CheckBox();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.labelTitle.Location = new System.Drawing.Point(12, 12);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Text = "Le saviez-vous ?";
            // 
            // tbTip
            // 
            this.tbTip.BackColor = System.Drawing.Color.White;
            this.tbTip.Location = new System.Drawing.Point(12, 45);
            this.tbTip.Multiline = true;
            this.tbTip.Name = "tbTip";
            this.tbTip.ReadOnly = true;
            this.tbTip.Size = new System.Drawing.Size(436, 110);
            this.tbTip.TabStop = false;
            // 
            // cbShowOnStartUp
            // 
            this.cbShowOnStartUp.Location = new System.Drawing.Point(12, 168);
            this.cbShowOnStartUp.Name = "cbShowOnStartUp";
            this.cbShowOnStartUp.Size = new System.Drawing.Size(436, 24);
            this.cbShowOnStartUp.TabIndex = 2;
            this.cbShowOnStartUp.Text = "Afficher les astuces au démarrage";
            this.cbShowOnStartUp.CheckedChanged += new System.EventHandler(this.cbShowOnStartUp_CheckedChanged);
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(218, 205);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(135, 27);
            this.btnNext.TabIndex = 1;
            this.btnNext.Text = "Astuce suivante";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnClose.Location = new System.Drawing.Point(363, 205);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(85, 27);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "Fermer";
            // 
            // TipOfTheDayDialog
            // 
            this.AcceptButton = this.btnClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(460, 244);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.tbTip);
            this.Controls.Add(this.cbShowOnStartUp);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TipOfTheDayDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Astuce du jour";
            this.VisibleChanged += new System.EventHandler(this.TipOfTheDayDialog_VisibleChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.TextBox tbTip;
        private System.Windows.Forms.CheckBox cbShowOnStartUp;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnClose;
    }
}
