namespace QuizFaber.Controls
{
    partial class CtrlTextFormat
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cbFontName = new System.Windows.Forms.ComboBox();
            this.cbFontSize = new System.Windows.Forms.ComboBox();
            this.chkBold = new System.Windows.Forms.CheckBox();
            this.chkItalic = new System.Windows.Forms.CheckBox();
            this.chkUnderline = new System.Windows.Forms.CheckBox();
            this.btnTextColor = new System.Windows.Forms.Button();
            this.btnHighlightColor = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // cbFontName
            // 
            this.cbFontName.Location = new System.Drawing.Point(2, 3);
            this.cbFontName.Name = "cbFontName";
            this.cbFontName.Size = new System.Drawing.Size(170, 21);
            this.cbFontName.TabIndex = 0;
            this.toolTip.SetToolTip(this.cbFontName, "Police");
            this.cbFontName.SelectedIndexChanged += new System.EventHandler(this.Font_Changed);
            this.cbFontName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Font_KeyDown);
            // 
            // cbFontSize
            // 
            this.cbFontSize.Items.AddRange(new object[] {
            "8", "9", "10", "11", "12", "14", "16", "18", "20", "22", "24", "26", "28", "36", "48", "72"});
            this.cbFontSize.Location = new System.Drawing.Point(176, 3);
            this.cbFontSize.Name = "cbFontSize";
            this.cbFontSize.Size = new System.Drawing.Size(56, 21);
            this.cbFontSize.TabIndex = 1;
            this.toolTip.SetToolTip(this.cbFontSize, "Taille");
            this.cbFontSize.SelectedIndexChanged += new System.EventHandler(this.Font_Changed);
            this.cbFontSize.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Font_KeyDown);
            // 
            // chkBold
            // 
            this.chkBold.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkBold.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.chkBold.Location = new System.Drawing.Point(238, 1);
            this.chkBold.Name = "chkBold";
            this.chkBold.Size = new System.Drawing.Size(28, 26);
            this.chkBold.TabIndex = 2;
            this.chkBold.Text = "G";
            this.chkBold.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.chkBold, "Gras");
            this.chkBold.CheckedChanged += new System.EventHandler(this.Font_Changed);
            // 
            // chkItalic
            // 
            this.chkItalic.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkItalic.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic);
            this.chkItalic.Location = new System.Drawing.Point(268, 1);
            this.chkItalic.Name = "chkItalic";
            this.chkItalic.Size = new System.Drawing.Size(28, 26);
            this.chkItalic.TabIndex = 3;
            this.chkItalic.Text = "I";
            this.chkItalic.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.chkItalic, "Italique");
            this.chkItalic.CheckedChanged += new System.EventHandler(this.Font_Changed);
            // 
            // chkUnderline
            // 
            this.chkUnderline.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkUnderline.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline);
            this.chkUnderline.Location = new System.Drawing.Point(298, 1);
            this.chkUnderline.Name = "chkUnderline";
            this.chkUnderline.Size = new System.Drawing.Size(28, 26);
            this.chkUnderline.TabIndex = 4;
            this.chkUnderline.Text = "S";
            this.chkUnderline.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.chkUnderline, "Souligné");
            this.chkUnderline.CheckedChanged += new System.EventHandler(this.Font_Changed);
            // 
            // btnTextColor
            // 
            this.btnTextColor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnTextColor.Location = new System.Drawing.Point(332, 1);
            this.btnTextColor.Name = "btnTextColor";
            this.btnTextColor.Size = new System.Drawing.Size(28, 26);
            this.btnTextColor.TabIndex = 5;
            this.btnTextColor.Text = "A";
            this.toolTip.SetToolTip(this.btnTextColor, "Couleur du texte");
            this.btnTextColor.Click += new System.EventHandler(this.Color_Click);
            // 
            // btnHighlightColor
            // 
            this.btnHighlightColor.Location = new System.Drawing.Point(362, 1);
            this.btnHighlightColor.Name = "btnHighlightColor";
            this.btnHighlightColor.Size = new System.Drawing.Size(28, 26);
            this.btnHighlightColor.TabIndex = 6;
            this.btnHighlightColor.Text = "ab";
            this.toolTip.SetToolTip(this.btnHighlightColor, "Couleur de surlignage");
            this.btnHighlightColor.Click += new System.EventHandler(this.Color_Click);
            // 
            // CtrlTextFormat
            // 
            this.Controls.Add(this.cbFontName);
            this.Controls.Add(this.cbFontSize);
            this.Controls.Add(this.chkBold);
            this.Controls.Add(this.chkItalic);
            this.Controls.Add(this.chkUnderline);
            this.Controls.Add(this.btnTextColor);
            this.Controls.Add(this.btnHighlightColor);
            this.Name = "CtrlTextFormat";
            this.Size = new System.Drawing.Size(392, 28);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ComboBox cbFontName;
        private System.Windows.Forms.ComboBox cbFontSize;
        private System.Windows.Forms.CheckBox chkBold;
        private System.Windows.Forms.CheckBox chkItalic;
        private System.Windows.Forms.CheckBox chkUnderline;
        private System.Windows.Forms.Button btnTextColor;
        private System.Windows.Forms.Button btnHighlightColor;
        private System.Windows.Forms.ToolTip toolTip;
    }
}
