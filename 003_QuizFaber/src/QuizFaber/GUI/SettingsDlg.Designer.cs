namespace QuizFaber.GUI
{
    partial class SettingsDlg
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
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPageGeneral = new System.Windows.Forms.TabPage();
            this.tabPageQuestions = new System.Windows.Forms.TabPage();
            this.tabPageBrowsers = new System.Windows.Forms.TabPage();
            this.labelWorkingDir = new System.Windows.Forms.Label();
            this.tbWorkingDir = new System.Windows.Forms.TextBox();
            this.btnWorkingDir = new System.Windows.Forms.Button();
            this.cbShowIntro = new System.Windows.Forms.CheckBox();
            this.cbShowTips = new System.Windows.Forms.CheckBox();
            this.cbCheckQuestions = new System.Windows.Forms.CheckBox();
            this.cbBackup = new System.Windows.Forms.CheckBox();
            this.cbEncrypt = new System.Windows.Forms.CheckBox();
            this.labelQuestType = new System.Windows.Forms.Label();
            this.cbQuestType = new System.Windows.Forms.ComboBox();
            this.cbRndAns = new System.Windows.Forms.CheckBox();
            this.labelTextFormat = new System.Windows.Forms.Label();
            this.cbTextFormat = new System.Windows.Forms.ComboBox();
            this.labelFont = new System.Windows.Forms.Label();
            this.cbFont = new System.Windows.Forms.ComboBox();
            this.cbUseCharset = new System.Windows.Forms.CheckBox();
            this.cbCharset = new System.Windows.Forms.ComboBox();
            this.lvBrowsers = new System.Windows.Forms.ListView();
            this.btnSearch = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.labelDefBrowser = new System.Windows.Forms.Label();
            this.cbDefBrowser = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tabControl.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            this.tabPageQuestions.SuspendLayout();
            this.tabPageBrowsers.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPageGeneral);
            this.tabControl.Controls.Add(this.tabPageQuestions);
            this.tabControl.Controls.Add(this.tabPageBrowsers);
            this.tabControl.Location = new System.Drawing.Point(12, 12);
            this.tabControl.Name = "tabControl";
            this.tabControl.Size = new System.Drawing.Size(496, 350);
            this.tabControl.TabIndex = 0;
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.Controls.Add(this.labelWorkingDir);
            this.tabPageGeneral.Controls.Add(this.tbWorkingDir);
            this.tabPageGeneral.Controls.Add(this.btnWorkingDir);
            this.tabPageGeneral.Controls.Add(this.cbShowIntro);
            this.tabPageGeneral.Controls.Add(this.cbShowTips);
            this.tabPageGeneral.Controls.Add(this.cbCheckQuestions);
            this.tabPageGeneral.Controls.Add(this.cbBackup);
            this.tabPageGeneral.Controls.Add(this.cbEncrypt);
            this.tabPageGeneral.Name = "tabPageGeneral";
            this.tabPageGeneral.Text = "Général";
            this.tabPageGeneral.UseVisualStyleBackColor = true;
            // 
            // tabPageQuestions
            // 
            this.tabPageQuestions.Controls.Add(this.labelQuestType);
            this.tabPageQuestions.Controls.Add(this.cbQuestType);
            this.tabPageQuestions.Controls.Add(this.cbRndAns);
            this.tabPageQuestions.Controls.Add(this.labelTextFormat);
            this.tabPageQuestions.Controls.Add(this.cbTextFormat);
            this.tabPageQuestions.Controls.Add(this.labelFont);
            this.tabPageQuestions.Controls.Add(this.cbFont);
            this.tabPageQuestions.Controls.Add(this.cbUseCharset);
            this.tabPageQuestions.Controls.Add(this.cbCharset);
            this.tabPageQuestions.Name = "tabPageQuestions";
            this.tabPageQuestions.Text = "Questions";
            this.tabPageQuestions.UseVisualStyleBackColor = true;
            // 
            // tabPageBrowsers
            // 
            this.tabPageBrowsers.Controls.Add(this.lvBrowsers);
            this.tabPageBrowsers.Controls.Add(this.btnSearch);
            this.tabPageBrowsers.Controls.Add(this.btnAdd);
            this.tabPageBrowsers.Controls.Add(this.btnRemove);
            this.tabPageBrowsers.Controls.Add(this.labelDefBrowser);
            this.tabPageBrowsers.Controls.Add(this.cbDefBrowser);
            this.tabPageBrowsers.Name = "tabPageBrowsers";
            this.tabPageBrowsers.Text = "Navigateurs";
            this.tabPageBrowsers.UseVisualStyleBackColor = true;
            // 
            // labelWorkingDir
            // 
            this.labelWorkingDir.Location = new System.Drawing.Point(12, 14);
            this.labelWorkingDir.Name = "labelWorkingDir";
            this.labelWorkingDir.Size = new System.Drawing.Size(464, 20);
            this.labelWorkingDir.TabIndex = 0;
            this.labelWorkingDir.Text = "Dossier de travail :";
            // 
            // tbWorkingDir
            // 
            this.tbWorkingDir.Location = new System.Drawing.Point(12, 36);
            this.tbWorkingDir.Name = "tbWorkingDir";
            this.tbWorkingDir.Size = new System.Drawing.Size(418, 24);
            this.tbWorkingDir.TabIndex = 1;
            // 
            // btnWorkingDir
            // 
            this.btnWorkingDir.Location = new System.Drawing.Point(436, 35);
            this.btnWorkingDir.Name = "btnWorkingDir";
            this.btnWorkingDir.Size = new System.Drawing.Size(40, 26);
            this.btnWorkingDir.TabIndex = 2;
            this.btnWorkingDir.Text = "...";
            this.btnWorkingDir.UseVisualStyleBackColor = true;
            this.btnWorkingDir.Click += new System.EventHandler(this.btnWorkingDir_Click);
            // 
            // cbShowIntro
            // 
            this.cbShowIntro.Location = new System.Drawing.Point(12, 76);
            this.cbShowIntro.Name = "cbShowIntro";
            this.cbShowIntro.Size = new System.Drawing.Size(464, 24);
            this.cbShowIntro.TabIndex = 3;
            this.cbShowIntro.Text = "Afficher l'écran de présentation au démarrage";
            // 
            // cbShowTips
            // 
            this.cbShowTips.Location = new System.Drawing.Point(12, 104);
            this.cbShowTips.Name = "cbShowTips";
            this.cbShowTips.Size = new System.Drawing.Size(464, 24);
            this.cbShowTips.TabIndex = 4;
            this.cbShowTips.Text = "Afficher l'astuce du jour au démarrage";
            // 
            // cbCheckQuestions
            // 
            this.cbCheckQuestions.Location = new System.Drawing.Point(12, 132);
            this.cbCheckQuestions.Name = "cbCheckQuestions";
            this.cbCheckQuestions.Size = new System.Drawing.Size(464, 24);
            this.cbCheckQuestions.TabIndex = 5;
            this.cbCheckQuestions.Text = "Vérifier les questions avant de créer le quiz";
            // 
            // cbBackup
            // 
            this.cbBackup.Location = new System.Drawing.Point(12, 160);
            this.cbBackup.Name = "cbBackup";
            this.cbBackup.Size = new System.Drawing.Size(464, 24);
            this.cbBackup.TabIndex = 6;
            this.cbBackup.Text = "Garder une copie de sauvegarde du quiz enregistré";
            // 
            // cbEncrypt
            // 
            this.cbEncrypt.Location = new System.Drawing.Point(12, 188);
            this.cbEncrypt.Name = "cbEncrypt";
            this.cbEncrypt.Size = new System.Drawing.Size(464, 24);
            this.cbEncrypt.TabIndex = 7;
            this.cbEncrypt.Text = "Chiffrer le quiz enregistré avec un mot de passe";
            // 
            // labelQuestType
            // 
            this.labelQuestType.Location = new System.Drawing.Point(12, 14);
            this.labelQuestType.Name = "labelQuestType";
            this.labelQuestType.Size = new System.Drawing.Size(464, 20);
            this.labelQuestType.TabIndex = 0;
            this.labelQuestType.Text = "Type des nouvelles questions :";
            // 
            // cbQuestType
            // 
            this.cbQuestType.Location = new System.Drawing.Point(12, 36);
            this.cbQuestType.Name = "cbQuestType";
            this.cbQuestType.Size = new System.Drawing.Size(464, 24);
            this.cbQuestType.TabIndex = 1;
            this.cbQuestType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbQuestType.Items.AddRange(new object[] { "Choix multiple avec une seule réponse correcte", "Choix multiple avec plusieurs réponses correctes", "Vrai ou faux", "Réponse ouverte", "Texte à trous", "Appariement" });
            // 
            // cbRndAns
            // 
            this.cbRndAns.Location = new System.Drawing.Point(12, 70);
            this.cbRndAns.Name = "cbRndAns";
            this.cbRndAns.Size = new System.Drawing.Size(464, 24);
            this.cbRndAns.TabIndex = 2;
            this.cbRndAns.Text = "Mélanger les réponses des nouvelles questions";
            // 
            // labelTextFormat
            // 
            this.labelTextFormat.Location = new System.Drawing.Point(12, 107);
            this.labelTextFormat.Name = "labelTextFormat";
            this.labelTextFormat.Size = new System.Drawing.Size(200, 20);
            this.labelTextFormat.TabIndex = 3;
            this.labelTextFormat.Text = "Format du texte :";
            // 
            // cbTextFormat
            // 
            this.cbTextFormat.Location = new System.Drawing.Point(220, 104);
            this.cbTextFormat.Name = "cbTextFormat";
            this.cbTextFormat.Size = new System.Drawing.Size(256, 24);
            this.cbTextFormat.TabIndex = 4;
            this.cbTextFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTextFormat.Items.AddRange(new object[] { "Texte simple", "HTML", "Texte enrichi (RTF)" });
            // 
            // labelFont
            // 
            this.labelFont.Location = new System.Drawing.Point(12, 140);
            this.labelFont.Name = "labelFont";
            this.labelFont.Size = new System.Drawing.Size(200, 20);
            this.labelFont.TabIndex = 5;
            this.labelFont.Text = "Police par défaut :";
            // 
            // cbFont
            // 
            this.cbFont.Location = new System.Drawing.Point(220, 137);
            this.cbFont.Name = "cbFont";
            this.cbFont.Size = new System.Drawing.Size(256, 24);
            this.cbFont.TabIndex = 6;
            // 
            // cbUseCharset
            // 
            this.cbUseCharset.Location = new System.Drawing.Point(12, 170);
            this.cbUseCharset.Name = "cbUseCharset";
            this.cbUseCharset.Size = new System.Drawing.Size(200, 24);
            this.cbUseCharset.TabIndex = 7;
            this.cbUseCharset.Text = "Jeu de caractères :";
            this.cbUseCharset.CheckedChanged += new System.EventHandler(this.cbUseCharset_CheckedChanged);
            // 
            // cbCharset
            // 
            this.cbCharset.Location = new System.Drawing.Point(220, 170);
            this.cbCharset.Name = "cbCharset";
            this.cbCharset.Size = new System.Drawing.Size(256, 24);
            this.cbCharset.TabIndex = 8;
            this.cbCharset.Items.AddRange(new object[] { "utf-8", "Windows-1252", "ISO-8859-1", "ISO-8859-15" });
            // 
            // lvBrowsers
            // 
            this.lvBrowsers.Location = new System.Drawing.Point(12, 12);
            this.lvBrowsers.Name = "lvBrowsers";
            this.lvBrowsers.Size = new System.Drawing.Size(356, 240);
            this.lvBrowsers.TabIndex = 0;
            this.lvBrowsers.Columns.Add("Nom", 100);
            this.lvBrowsers.Columns.Add("Chemin", 230);
            this.lvBrowsers.FullRowSelect = true;
            this.lvBrowsers.HideSelection = false;
            this.lvBrowsers.MultiSelect = false;
            this.lvBrowsers.View = System.Windows.Forms.View.Details;
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(376, 12);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(100, 28);
            this.btnSearch.TabIndex = 1;
            this.btnSearch.Text = "Rechercher";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(376, 46);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(100, 28);
            this.btnAdd.TabIndex = 2;
            this.btnAdd.Text = "Ajouter...";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new System.Drawing.Point(376, 80);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(100, 28);
            this.btnRemove.TabIndex = 3;
            this.btnRemove.Text = "Supprimer";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // labelDefBrowser
            // 
            this.labelDefBrowser.Location = new System.Drawing.Point(12, 264);
            this.labelDefBrowser.Name = "labelDefBrowser";
            this.labelDefBrowser.Size = new System.Drawing.Size(464, 20);
            this.labelDefBrowser.TabIndex = 4;
            this.labelDefBrowser.Text = "Navigateur qui lance le quiz :";
            // 
            // cbDefBrowser
            // 
            this.cbDefBrowser.Location = new System.Drawing.Point(12, 286);
            this.cbDefBrowser.Name = "cbDefBrowser";
            this.cbDefBrowser.Size = new System.Drawing.Size(356, 24);
            this.cbDefBrowser.TabIndex = 5;
            this.cbDefBrowser.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDefBrowser.Items.Add("(navigateur du système)");
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(322, 372);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(90, 28);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(418, 372);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 28);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Annuler";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // SettingsDlg
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(520, 412);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Préférences";
            this.tabControl.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            this.tabPageQuestions.ResumeLayout(false);
            this.tabPageBrowsers.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPageGeneral;
        private System.Windows.Forms.TabPage tabPageQuestions;
        private System.Windows.Forms.TabPage tabPageBrowsers;
        private System.Windows.Forms.Label labelWorkingDir;
        private System.Windows.Forms.TextBox tbWorkingDir;
        private System.Windows.Forms.Button btnWorkingDir;
        private System.Windows.Forms.CheckBox cbShowIntro;
        private System.Windows.Forms.CheckBox cbShowTips;
        private System.Windows.Forms.CheckBox cbCheckQuestions;
        private System.Windows.Forms.CheckBox cbBackup;
        private System.Windows.Forms.CheckBox cbEncrypt;
        private System.Windows.Forms.Label labelQuestType;
        private System.Windows.Forms.ComboBox cbQuestType;
        private System.Windows.Forms.CheckBox cbRndAns;
        private System.Windows.Forms.Label labelTextFormat;
        private System.Windows.Forms.ComboBox cbTextFormat;
        private System.Windows.Forms.Label labelFont;
        private System.Windows.Forms.ComboBox cbFont;
        private System.Windows.Forms.CheckBox cbUseCharset;
        private System.Windows.Forms.ComboBox cbCharset;
        private System.Windows.Forms.ListView lvBrowsers;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.Label labelDefBrowser;
        private System.Windows.Forms.ComboBox cbDefBrowser;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
