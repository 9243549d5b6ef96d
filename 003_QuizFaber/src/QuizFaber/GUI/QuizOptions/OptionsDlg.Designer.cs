using System.Drawing;
using System.Windows.Forms;

namespace QuizFaber.GUI.QuizOptions
{
    partial class OptionsDlg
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
            this.SuspendLayout();
            this.tabControl = new TabControl { Name = "tabControl", Location = new Point(12, 12), Size = new Size(616, 456) };
            this.Controls.Add(this.tabControl);

            // Général
            this.tpGeneral = Page("tpGeneral", "Général");
            Lbl(tpGeneral, 12, 15, "Durée du quiz en minutes (0 = sans limite) :");
            this.nudDuration = Num(tpGeneral, "nudDuration", 330, 12, 0, 9999);
            this.cbSilentAns = Chk(tpGeneral, "cbSilentAns", 12, 48, "Réponses silencieuses (pas de correction pendant le quiz)");
            this.cbQuizRetire = Chk(tpGeneral, "cbQuizRetire", 12, 72, "Permettre d'abandonner le quiz");
            this.cbRandQuest = Chk(tpGeneral, "cbRandQuest", 12, 96, "Questions dans un ordre aléatoire");
            this.cbRandAnswers = Chk(tpGeneral, "cbRandAnswers", 12, 120, "Réponses dans un ordre aléatoire");
            this.cbAllowChangeChoice = Chk(tpGeneral, "cbAllowChangeChoice", 12, 144, "Permettre de changer de réponse à tout moment");
            this.cbHideTitleBar = Chk(tpGeneral, "cbHideTitleBar", 12, 168, "Masquer la barre de titre");
            this.cbHideStatusBar = Chk(tpGeneral, "cbHideStatusBar", 12, 192, "Masquer la barre d'état");
            this.cbUseInternalLibrary = Chk(tpGeneral, "cbUseInternalLibrary", 12, 216, "Copier jQuery et Bootstrap dans le quiz (sans internet)");

            // Note: voto, calcolo e tabella di valutazione
            this.tpMark = Page("tpMark", "Note");
            Lbl(tpMark, 12, 15, "Note minimale :");
            this.nudMinVoto = Num(tpMark, "nudMinVoto", 170, 12, -10000, 10000);
            Lbl(tpMark, 300, 15, "Note maximale :");
            this.nudMaxVoto = Num(tpMark, "nudMaxVoto", 450, 12, -10000, 10000);
            Lbl(tpMark, 12, 45, "Arrondi (1 = entier, 0 = aucun) :");
            this.nudRoundVoto = Num(tpMark, "nudRoundVoto", 300, 42, 0, 100, 2);
            this.nudRoundVoto.Increment = 0.25M;
            Lbl(tpMark, 12, 75, "Calcul de la note :");
            this.cbComputeMark = Cmb(tpMark, "cbComputeMark", 170, 72, 250, "Standard", "Précis", "Personnalisé (JavaScript)");
            this.cbComputeMark.SelectedIndexChanged += new System.EventHandler(this.cbComputeMark_SelectedIndexChanged);
            this.tbComputeMarkFunction = Txt(tpMark, "tbComputeMarkFunction", 12, 102, 584, 64);
            Lbl(tpMark, 12, 176, "Commentaire ou lien selon la note :");
            this.colValType = new DataGridViewComboBoxColumn { HeaderText = "Type", Width = 150 };
            this.colValType.Items.AddRange("Aucun", "À côté de la note", "Remplace la note", "Remplace les résultats", "Lien");
            this.dgvValuation = Grid(tpMark, "dgvValuation", 12, 196, 186,
                new DataGridViewTextBoxColumn { HeaderText = "De", ValueType = typeof(float), Width = 60 },
                new DataGridViewTextBoxColumn { HeaderText = "À", ValueType = typeof(float), Width = 60 },
                this.colValType,
                new DataGridViewTextBoxColumn { HeaderText = "Commentaire", Width = 150 },
                new DataGridViewTextBoxColumn { HeaderText = "Lien", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            this.btnImportValuation = Btn(tpMark, "btnImportValuation", 12, 390, 130, "Importer...", this.btnImportValuation_Click);
            this.btnExportValuation = Btn(tpMark, "btnExportValuation", 150, 390, 130, "Exporter...", this.btnExportValuation_Click);

            // Questions
            this.tpQuestions = Page("tpQuestions", "Questions");
            this.cbQuestSlide = Chk(tpQuestions, "cbQuestSlide", 12, 12, "Une seule question par page (défilement)");
            this.cbConfirmEachQst = Chk(tpQuestions, "cbConfirmEachQst", 12, 36, "Un bouton de confirmation pour chaque question");
            Lbl(tpQuestions, 32, 63, "Sinon, position du bouton unique :");
            this.cbUniqueButtonPos = Cmb(tpQuestions, "cbUniqueButtonPos", 300, 60, 150, "En haut", "En bas");
            this.cbNoButtonConfirm = Chk(tpQuestions, "cbNoButtonConfirm", 12, 90, "Choix confirmé par un clic, sans bouton OK");
            this.cbNeedAnswer = Chk(tpQuestions, "cbNeedAnswer", 12, 114, "Exiger au moins une réponse");
            this.cbLockRightAns = Chk(tpQuestions, "cbLockRightAns", 12, 138, "Bloquer les réponses correctes");
            this.cbLockMatchingLeftCol = Chk(tpQuestions, "cbLockMatchingLeftCol", 12, 162, "Appariement : colonne de gauche fixe");
            Lbl(tpQuestions, 12, 195, "Texte du bouton de vérification :");
            this.tbVerifyButtonText = Txt(tpQuestions, "tbVerifyButtonText", 300, 192, 200);
            Lbl(tpQuestions, 12, 225, "Message de vérification :");
            this.tbVerifyLabel = Txt(tpQuestions, "tbVerifyLabel", 200, 222, 396);
            Lbl(tpQuestions, 12, 255, "Lignes de la réponse ouverte :");
            this.nudNumOfRowsOpenAnswer = Num(tpQuestions, "nudNumOfRowsOpenAnswer", 300, 252, 1, 100);

            // Rapport finale
            this.tpReport = Page("tpReport", "Rapport");
            this.cbValutaQuiz = Chk(tpReport, "cbValutaQuiz", 12, 12, "Évaluer le quiz");
            Lbl(tpReport, 12, 43, "Message si le quiz n'est pas évalué :");
            this.cbFinalRemFormat = Cmb(tpReport, "cbFinalRemFormat", 446, 40, 150, "Texte", "HTML", "RTF");
            this.tbFinalRemark = Txt(tpReport, "tbFinalRemark", 12, 68, 584, 50);
            this.cbShowReport = Chk(tpReport, "cbShowReport", 12, 128, "Afficher le rapport des réponses");
            Lbl(tpReport, 310, 130, "Colonnes :");
            this.nudNumReportCols = Num(tpReport, "nudNumReportCols", 446, 127, 1, 9);
            Lbl(tpReport, 12, 161, "Notation :");
            this.cbReportNotation = Cmb(tpReport, "cbReportNotation", 120, 158, 220, "Points", "Simple (juste, faux)");
            this.cbFullQstText = Chk(tpReport, "cbFullQstText", 12, 192, "Texte complet des questions");
            this.cbAnsReportAlways = Chk(tpReport, "cbAnsReportAlways", 12, 216, "Toujours afficher les réponses");
            this.cbRemReportAlways = Chk(tpReport, "cbRemReportAlways", 12, 240, "Toujours afficher les remarques");
            this.cbShowMark = Chk(tpReport, "cbShowMark", 12, 264, "Afficher la note");
            this.cbShowMarkPercentage = Chk(tpReport, "cbShowMarkPercentage", 12, 288, "Note en pourcentage");
            this.cbShowPoints = Chk(tpReport, "cbShowPoints", 310, 192, "Afficher les points");
            this.cbValuateOnRetire = Chk(tpReport, "cbValuateOnRetire", 310, 216, "Évaluer en cas d'abandon");
            this.cbIndicateOnlySelected = Chk(tpReport, "cbIndicateOnlySelected", 310, 240, "Indiquer seulement la réponse choisie");
            this.cbHideRowNotValuated = Chk(tpReport, "cbHideRowNotValuated", 310, 264, "Masquer les questions non évaluées");
            this.cbAlternativeIcons = Chk(tpReport, "cbAlternativeIcons", 310, 288, "Icônes alternatives");

            // Fine del quiz
            this.tpFinal = Page("tpFinal", "Fin du quiz");
            this.cbReviewQuiz = Chk(tpFinal, "cbReviewQuiz", 12, 12, "Permettre de revoir le quiz à la fin");
            this.cbAskPrintQuiz = Chk(tpFinal, "cbAskPrintQuiz", 12, 36, "Proposer d'imprimer le quiz à la fin");
            this.cbIncludePrintBtn = Chk(tpFinal, "cbIncludePrintBtn", 12, 60, "Bouton Imprimer");
            this.cbLinkBack = Chk(tpFinal, "cbLinkBack", 12, 92, "Lien de retour à la fin du quiz");
            Lbl(tpFinal, 32, 121, "Texte :");
            this.tbLinkName = Txt(tpFinal, "tbLinkName", 160, 118, 436);
            Lbl(tpFinal, 32, 151, "Adresse :");
            this.tbLinkBack = Txt(tpFinal, "tbLinkBack", 160, 148, 436);
            this.cbOpenNewWin = Chk(tpFinal, "cbOpenNewWin", 32, 176, "Ouvrir dans un nouvel onglet");
            Lbl(tpFinal, 12, 213, "Répétition du quiz :");
            this.cbRepeatMode = Cmb(tpFinal, "cbRepeatMode", 300, 210, 200, "Non", "Manuelle", "Automatique");
            Lbl(tpFinal, 12, 243, "Répéter si la note est inférieure à :");
            this.nudMinRepeatMark = Num(tpFinal, "nudMinRepeatMark", 300, 240, -10000, 10000);
            Lbl(tpFinal, 12, 273, "Nombre maximal de répétitions :");
            this.nudMaxRepeatTimes = Num(tpFinal, "nudMaxRepeatTimes", 300, 270, 0, 10000);

            // Participante: identificazione e campi di registrazione
            this.tpCustomer = Page("tpCustomer", "Participant");
            Lbl(tpCustomer, 12, 15, "Identification :");
            this.cbAskName = Cmb(tpCustomer, "cbAskName", 200, 12, 300, "Anonyme", "Demander le nom", "Inscription (serveur de résultats)");
            Lbl(tpCustomer, 12, 48, "Autres champs du formulaire d'inscription :");
            this.dgvInFields = Grid(tpCustomer, "dgvInFields", 12, 68, 220,
                new DataGridViewCheckBoxColumn { HeaderText = "Inclus", DataPropertyName = "Included", Width = 70 },
                new DataGridViewCheckBoxColumn { HeaderText = "Obligatoire", DataPropertyName = "Required", Width = 90 },
                new DataGridViewCheckBoxColumn { HeaderText = "Identifiant", DataPropertyName = "Identity", Width = 90 },
                new DataGridViewTextBoxColumn { HeaderText = "Champ", DataPropertyName = "Field", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });

            // Profilo del quiz
            this.tpProfile = Page("tpProfile", "Profil");
            this.cbProfileInclude = Chk(tpProfile, "cbProfileInclude", 12, 12, "Afficher le profil du quiz");
            Lbl(tpProfile, 12, 45, "Auteur :");
            this.tbAuthor = Txt(tpProfile, "tbAuthor", 160, 42, 436);
            Lbl(tpProfile, 12, 75, "Sujet :");
            this.tbArgument = Txt(tpProfile, "tbArgument", 160, 72, 436);
            Lbl(tpProfile, 12, 105, "Société :");
            this.tbCorporation = Txt(tpProfile, "tbCorporation", 160, 102, 436);
            Lbl(tpProfile, 12, 135, "Date :");
            this.tbYear = Txt(tpProfile, "tbYear", 160, 132, 120);

            // Suoni
            this.tpSounds = Page("tpSounds", "Sons");
            this.cbExcludeAllSounds = Chk(tpSounds, "cbExcludeAllSounds", 12, 12, "Aucun son");
            Lbl(tpSounds, 12, 45, "Réponse correcte :");
            this.tbOkSound = Txt(tpSounds, "tbOkSound", 160, 42, 390);
            Btn(tpSounds, "btnOkSound", 556, 41, 40, "...", this.btnSound_Click).Tag = this.tbOkSound;
            Lbl(tpSounds, 12, 75, "Réponse fausse :");
            this.tbErrSound = Txt(tpSounds, "tbErrSound", 160, 72, 390);
            Btn(tpSounds, "btnErrSound", 556, 71, 40, "...", this.btnSound_Click).Tag = this.tbErrSound;
            Lbl(tpSounds, 12, 105, "Avertissement :");
            this.tbWarnSound = Txt(tpSounds, "tbWarnSound", 160, 102, 390);
            Btn(tpSounds, "btnWarnSound", 556, 101, 40, "...", this.btnSound_Click).Tag = this.tbWarnSound;
            Lbl(tpSounds, 12, 135, "Fond sonore :");
            this.tbBackgroundSound = Txt(tpSounds, "tbBackgroundSound", 160, 132, 390);
            Btn(tpSounds, "btnBackgroundSound", 556, 131, 40, "...", this.btnSound_Click).Tag = this.tbBackgroundSound;

            // Salvataggio dei risultati
            this.tpSaving = Page("tpSaving", "Résultats");
            Lbl(tpSaving, 12, 15, "Enregistrement des résultats :");
            this.cbSaveLevel = Cmb(tpSaving, "cbSaveLevel", 250, 12, 346, "Aucun enregistrement", "Formulaire web", "E-mail", "Formulaire web local",
                "Application web (Google)", "Serveur de résultats (Node.js)", "Serveur local (Node.js)");
            this.cbSaveLevel.SelectedIndexChanged += new System.EventHandler(this.cbSaveLevel_SelectedIndexChanged);
            Lbl(tpSaving, 12, 48, "Adresse du serveur :");
            this.tbWebAddress = Txt(tpSaving, "tbWebAddress", 250, 45, 346);
            Lbl(tpSaving, 12, 78, "Port :");
            this.tbPortNum = Txt(tpSaving, "tbPortNum", 250, 75, 80);
            Lbl(tpSaving, 12, 108, "Adresse de l'application web :");
            this.tbWebAppURL = Txt(tpSaving, "tbWebAppURL", 250, 105, 346);
            Lbl(tpSaving, 12, 138, "Serveur local :");
            this.lblLocalServer = Lbl(tpSaving, 250, 138, "");

            // pulsanti
            this.btnImportOptions = Btn(this, "btnImportOptions", 12, 478, 160, "Importer les options...", this.btnImportOptions_Click);
            this.btnExportOptions = Btn(this, "btnExportOptions", 180, 478, 160, "Exporter les options...", this.btnExportOptions_Click);
            this.btnOK = Btn(this, "btnOK", 364, 478, 85, "OK", this.btnOK_Click);
            this.btnCancel = Btn(this, "btnCancel", 455, 478, 85, "Annuler", null);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnHelp = Btn(this, "btnHelp", 546, 478, 82, "Aide", this.btnHelp_Click);
            // 
            // OptionsDlg
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(640, 517);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionsDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Propriétés du quiz";
            this.ResumeLayout(false);
        }

        #region Controlli: creazione e posizione

        private TabPage Page(string name, string text)
        {
            TabPage page = new TabPage(text) { Name = name, UseVisualStyleBackColor = true };
            tabControl.TabPages.Add(page);
            return page;
        }

        private static T Add<T>(Control parent, T control, string name, int x, int y) where T : Control
        {
            control.Name = name;
            control.Location = new Point(x, y);
            control.TabIndex = parent.Controls.Count;
            parent.Controls.Add(control);
            return control;
        }

        private static Label Lbl(Control parent, int x, int y, string text)
        {
            return Add(parent, new Label { AutoSize = true, Text = text }, "", x, y);
        }

        private static CheckBox Chk(Control parent, string name, int x, int y, string text)
        {
            return Add(parent, new CheckBox { AutoSize = true, Text = text }, name, x, y);
        }

        private static TextBox Txt(Control parent, string name, int x, int y, int width, int height = 0)
        {
            TextBox tb = new TextBox { Width = width, Multiline = height > 0, ScrollBars = height > 0 ? ScrollBars.Vertical : ScrollBars.None };
            if (height > 0)
            {
                tb.Height = height;
            }
            return Add(parent, tb, name, x, y);
        }

        private static NumericUpDown Num(Control parent, string name, int x, int y, decimal min, decimal max, int decimals = 0)
        {
            return Add(parent, new NumericUpDown { Width = 80, Minimum = min, Maximum = max, DecimalPlaces = decimals }, name, x, y);
        }

        private static ComboBox Cmb(Control parent, string name, int x, int y, int width, params string[] items)
        {
            ComboBox cb = new ComboBox { Width = width, DropDownStyle = ComboBoxStyle.DropDownList };
            cb.Items.AddRange(items);
            return Add(parent, cb, name, x, y);
        }

        private static Button Btn(Control parent, string name, int x, int y, int width, string text, System.EventHandler click)
        {
            Button btn = new Button { Size = new Size(width, 27), Text = text, UseVisualStyleBackColor = true };
            if (click != null)
            {
                btn.Click += click;
            }
            return Add(parent, btn, name, x, y);
        }

        private static DataGridView Grid(Control parent, string name, int x, int y, int height, params DataGridViewColumn[] columns)
        {
            DataGridView dgv = new DataGridView { Size = new Size(584, height), AutoGenerateColumns = false, RowHeadersWidth = 24 };
            dgv.Columns.AddRange(columns);
            dgv.DataError += (s, e) => e.Cancel = true;
            return Add(parent, dgv, name, x, y);
        }

        #endregion

        #endregion

        private TabControl tabControl;
        private TabPage tpGeneral, tpMark, tpQuestions, tpReport, tpFinal, tpCustomer, tpProfile, tpSounds, tpSaving;
        private NumericUpDown nudDuration, nudMinVoto, nudMaxVoto, nudRoundVoto, nudNumOfRowsOpenAnswer, nudNumReportCols, nudMinRepeatMark, nudMaxRepeatTimes;
        private CheckBox cbSilentAns, cbQuizRetire, cbRandQuest, cbRandAnswers, cbAllowChangeChoice, cbHideTitleBar, cbHideStatusBar, cbUseInternalLibrary;
        private CheckBox cbQuestSlide, cbConfirmEachQst, cbNoButtonConfirm, cbNeedAnswer, cbLockRightAns, cbLockMatchingLeftCol;
        private CheckBox cbValutaQuiz, cbShowReport, cbFullQstText, cbAnsReportAlways, cbRemReportAlways, cbShowMark, cbShowMarkPercentage;
        private CheckBox cbShowPoints, cbValuateOnRetire, cbIndicateOnlySelected, cbHideRowNotValuated, cbAlternativeIcons;
        private CheckBox cbReviewQuiz, cbAskPrintQuiz, cbIncludePrintBtn, cbLinkBack, cbOpenNewWin, cbProfileInclude, cbExcludeAllSounds;
        private ComboBox cbComputeMark, cbUniqueButtonPos, cbFinalRemFormat, cbReportNotation, cbRepeatMode, cbAskName, cbSaveLevel;
        private TextBox tbComputeMarkFunction, tbVerifyButtonText, tbVerifyLabel, tbFinalRemark, tbLinkName, tbLinkBack;
        private TextBox tbAuthor, tbArgument, tbCorporation, tbYear, tbOkSound, tbErrSound, tbWarnSound, tbBackgroundSound;
        private TextBox tbWebAddress, tbPortNum, tbWebAppURL;
        private Label lblLocalServer;
        private DataGridView dgvValuation, dgvInFields;
        private DataGridViewComboBoxColumn colValType;
        private Button btnImportValuation, btnExportValuation, btnImportOptions, btnExportOptions, btnOK, btnCancel, btnHelp;
    }
}
