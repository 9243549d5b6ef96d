namespace QuizFaber.Controls
{
    partial class FrmScenario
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
            this.lblTitle = new System.Windows.Forms.Label();
            this.btnNew = new System.Windows.Forms.Button();
            this.btnOpen = new System.Windows.Forms.Button();
            this.lblRecentFiles = new System.Windows.Forms.Label();
            this.flpRecentFiles = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 20F, System.Drawing.FontStyle.Bold);
            this.lblTitle.Location = new System.Drawing.Point(20, 20);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Text = "QuizFaber";
            // 
            // btnNew
            // 
            this.btnNew.Location = new System.Drawing.Point(24, 90);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(230, 40);
            this.btnNew.TabIndex = 0;
            this.btnNew.Text = "Nouveau quiz";
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnOpen
            // 
            this.btnOpen.Location = new System.Drawing.Point(24, 140);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(230, 40);
            this.btnOpen.TabIndex = 1;
            this.btnOpen.Text = "Ouvrir un quiz...";
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // lblRecentFiles
            // 
            this.lblRecentFiles.AutoSize = true;
            this.lblRecentFiles.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont, System.Drawing.FontStyle.Bold);
            this.lblRecentFiles.Location = new System.Drawing.Point(280, 66);
            this.lblRecentFiles.Name = "lblRecentFiles";
            this.lblRecentFiles.Text = "Quiz récents";
            // 
            // flpRecentFiles
            // 
            this.flpRecentFiles.AllowDrop = true;
            this.flpRecentFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flpRecentFiles.AutoScroll = true;
            this.flpRecentFiles.BackColor = System.Drawing.SystemColors.Window;
            this.flpRecentFiles.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flpRecentFiles.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flpRecentFiles.Location = new System.Drawing.Point(280, 90);
            this.flpRecentFiles.Name = "flpRecentFiles";
            this.flpRecentFiles.Size = new System.Drawing.Size(460, 370);
            this.flpRecentFiles.TabIndex = 2;
            this.flpRecentFiles.WrapContents = false;
            this.flpRecentFiles.DragDrop += new System.Windows.Forms.DragEventHandler(this.FrmScenario_DragDrop);
            this.flpRecentFiles.DragEnter += new System.Windows.Forms.DragEventHandler(this.FrmScenario_DragEnter);
            this.flpRecentFiles.Resize += new System.EventHandler(this.flpRecentFiles_Resize);
            // 
            // FrmScenario
            // 
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.btnOpen);
            this.Controls.Add(this.lblRecentFiles);
            this.Controls.Add(this.flpRecentFiles);
            this.Name = "FrmScenario";
            this.Size = new System.Drawing.Size(760, 480);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.FrmScenario_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.FrmScenario_DragEnter);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Button btnNew;
        private System.Windows.Forms.Button btnOpen;
        private System.Windows.Forms.Label lblRecentFiles;
        private System.Windows.Forms.FlowLayoutPanel flpRecentFiles;
    }
}
