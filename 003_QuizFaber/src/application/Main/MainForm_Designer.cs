namespace QuizFaber
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Common;
    using Controls;
    using Khendys.Controls;
    using Properties;

    public partial class MainForm
    {
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.splitContainerLeft = new System.Windows.Forms.SplitContainer();
            this.panelExplore = new System.Windows.Forms.Panel();
            this.tabControlNavigation = new System.Windows.Forms.TabControl();
            this.tabPageQuests = new System.Windows.Forms.TabPage();
            this.toolStripQuestionTree = new System.Windows.Forms.ToolStrip();
            this.toolStripBtnNewQuestion = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtnDeleteQuestion = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtnProperty = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtnInclExclQuestion = new System.Windows.Forms.ToolStripButton();
            this.tvQuestionsTree = new System.Windows.Forms.TreeView();
            this.contextMenuStripForTree = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuItemInclExcl = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemInclExclAll = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemExpandCollapseAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemAddNew = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemInsertNew = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemCut = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator25 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemProperty = new System.Windows.Forms.ToolStripMenuItem();
            this.treeQstImageList = new System.Windows.Forms.ImageList(this.components);
            this.tabPageCategories = new System.Windows.Forms.TabPage();
            this.toolStripCategory = new System.Windows.Forms.ToolStrip();
            this.toolStripBtnNewCategory = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtnDeleteCategory = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtnModifyCategory = new System.Windows.Forms.ToolStripButton();
            this.tvCategoriesTree = new System.Windows.Forms.TreeView();
            this.contextMenuStripForCategoryTree = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ExpandCollapseCategoryMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator29 = new System.Windows.Forms.ToolStripSeparator();
            this.deleteCategoryMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editCategoryMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator26 = new System.Windows.Forms.ToolStripSeparator();
            this.newCategoryMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabPageSlides = new System.Windows.Forms.TabPage();
            this.toolStripSlide = new System.Windows.Forms.ToolStrip();
            this.toolStripNewSlide = new System.Windows.Forms.ToolStripButton();
            this.toolStripDeleteSlide = new System.Windows.Forms.ToolStripButton();
            this.toolStripEditSlide = new System.Windows.Forms.ToolStripButton();
            this.tvSlidesTree = new System.Windows.Forms.TreeView();
            this.contextMenuStripForSlideTree = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ExpandCollapseSlideMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator31 = new System.Windows.Forms.ToolStripSeparator();
            this.editSlideMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteSlideMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator33 = new System.Windows.Forms.ToolStripSeparator();
            this.newSlideMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainerRight = new System.Windows.Forms.SplitContainer();
            this.panelQuest = new System.Windows.Forms.Panel();
            this.ctrlTextFormatQst = new QuizFaber.Controls.CtrlTextFormat();
            this.panelQstHeader = new System.Windows.Forms.Panel();
            this.pbExcluded = new System.Windows.Forms.PictureBox();
            this.lbNumOfQst = new System.Windows.Forms.Label();
            this.labelOfQst = new System.Windows.Forms.Label();
            this.nudQuestionNum = new System.Windows.Forms.NumericUpDown();
            this.labelQuestion = new System.Windows.Forms.Label();
            this.tbQuestion = new Khendys.Controls.ExRichTextBox();
            this.contextMenuStripForTextBox = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator20 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemCut = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemCancel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator21 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.btnQuestProperty = new System.Windows.Forms.Button();
            this.btnQstMedia = new System.Windows.Forms.Button();
            this.btnQstImage = new System.Windows.Forms.Button();
            this.panelAns = new System.Windows.Forms.Panel();
            this.btnCustomProperty = new System.Windows.Forms.Button();
            this.panelMatching2 = new System.Windows.Forms.Panel();
            this.labelTextLeft2 = new System.Windows.Forms.Label();
            this.labelTextRight2 = new System.Windows.Forms.Label();
            this.tbRightText2 = new System.Windows.Forms.TextBox();
            this.tbLeft = new Khendys.Controls.ExRichTextBox();
            this.btnHelpTypeOfQuestion = new System.Windows.Forms.Button();
            this.ctrlTextFormatAns = new QuizFaber.Controls.CtrlTextFormat();
            this.panelMatching1 = new System.Windows.Forms.Panel();
            this.tbRightText = new System.Windows.Forms.TextBox();
            this.labelTextRight = new System.Windows.Forms.Label();
            this.tbLeftText = new System.Windows.Forms.TextBox();
            this.labelTextLeft = new System.Windows.Forms.Label();
            this.btnAnsProperty = new System.Windows.Forms.Button();
            this.tbAnswer = new Khendys.Controls.ExRichTextBox();
            this.panelAnsHeader = new System.Windows.Forms.Panel();
            this.rbFalse = new System.Windows.Forms.RadioButton();
            this.rbTrue = new System.Windows.Forms.RadioButton();
            this.cbRightAns = new System.Windows.Forms.CheckBox();
            this.lbNumOfAns = new System.Windows.Forms.Label();
            this.labelOfAns = new System.Windows.Forms.Label();
            this.nudAnswerNum = new System.Windows.Forms.NumericUpDown();
            this.labelAnswer = new System.Windows.Forms.Label();
            this.labelTypeOfQuestion = new System.Windows.Forms.Label();
            this.cbSubType = new System.Windows.Forms.ComboBox();
            this.cbTypeOfQuestion = new System.Windows.Forms.ComboBox();
            this.btnAnsImage = new System.Windows.Forms.Button();
            this.btnAnsMedia = new System.Windows.Forms.Button();
            this.dataGridViewCustomParams = new System.Windows.Forms.DataGridView();
            this.ParamName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ParamValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nuovoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.apriToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.salvaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.salvaConNomeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.chiudiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.importQuizToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importXQZToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moodleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importAccessToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importOtherFormatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportQuizToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportMoodleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.impostaPaginaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.anteprimaDiStampaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stampaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.esciToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.databaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openLocalDBToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.connectRemoteDBToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator22 = new System.Windows.Forms.ToolStripSeparator();
            this.dbImportQuizToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dbExportQuizToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.dbManagerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.assignQuizIDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator32 = new System.Windows.Forms.ToolStripSeparator();
            this.disconnectDBToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.modificaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.annullaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.tagliaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copiaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.incollaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eliminaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selezionaTuttoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.trovaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sostituisciToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator28 = new System.Windows.Forms.ToolStripSeparator();
            this.convertTextIntoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.convertToRTFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.convertToHtmlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.convertToPlainTextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.documentoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stileDocumentoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            this.nuovoStileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.apriStileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.salvaStileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.commentoInizialeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.commentoFinaleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.quizToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.creaQuizInHTMLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stampaQuizToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eseguiQuizToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pubblicaQuizToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.risultatiQuizToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.readLocalResultToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.readResultsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.leggiRisultatiDalFileDiLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.manageCustomQstToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.propertiesQuizToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.strumentiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.serverSalvataggioRisultatiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.cambiaLinguaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.englishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.italianoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.portuguêsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.opzioniToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.istruzioniToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tipOfTheDayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.quizFaberWebSiteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.paginaFacebookDiQuizFaberToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cercaAggiornamentiOnlineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator27 = new System.Windows.Forms.ToolStripSeparator();
            this.donateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.informazioniSuQuizFaberToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.labelTitle = new System.Windows.Forms.Label();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.newToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.openToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.saveToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.printToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.cutToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.copyToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.pasteToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.deleteToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.findToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.customTypesToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.propertiesToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.createTooStripButton = new System.Windows.Forms.ToolStripButton();
            this.runToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.worldToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.helpToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.panelTitle = new System.Windows.Forms.Panel();
            this.tbTitle = new Khendys.Controls.ExRichTextBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.btnQFServer = new System.Windows.Forms.ToolStripDropDownButton();
            this.startServerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stopServerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator23 = new System.Windows.Forms.ToolStripSeparator();
            this.configServerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewQuizResultsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator24 = new System.Windows.Forms.ToolStripSeparator();
            this.exitServerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnDatabase = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripOpenLocalDb = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripOpenRemoteDb = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator30 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripCloseDB = new System.Windows.Forms.ToolStripMenuItem();
            this.btnLogEventCtrl = new System.Windows.Forms.ToolStripDropDownButton();
            this.serverConsoleToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.enableLoggingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showLogEventsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ShowLogGUIMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ShowLogServerMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
            this.verbosityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fullVerbosityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.onlyWarningsAndErrosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.onlyErrorsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.debugVerbosityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
            this.clearAllEventsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.btnCancel = new System.Windows.Forms.ToolStripSplitButton();
            this.toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.backgroundLoader = new System.ComponentModel.BackgroundWorker();
            this.mainPanel = new System.Windows.Forms.Panel();
            this.toolbarImageList = new System.Windows.Forms.ImageList(this.components);
            this.backgroundSave = new System.ComponentModel.BackgroundWorker();
            this.backgroundImportQuiz = new System.ComponentModel.BackgroundWorker();
            this.backgroundExportQuiz = new System.ComponentModel.BackgroundWorker();
            this.ThePrintDocument = new System.Drawing.Printing.PrintDocument();
            this.backgroundCreateHtmlQuiz = new System.ComponentModel.BackgroundWorker();
            this.backgroundDownloadFile = new System.ComponentModel.BackgroundWorker();
            this.backgroundImportDB = new System.ComponentModel.BackgroundWorker();
            this.backgroundPublishQuiz = new System.ComponentModel.BackgroundWorker();
            this.backgroundExportDB = new System.ComponentModel.BackgroundWorker();
            this.backgroundOpenDB = new System.ComponentModel.BackgroundWorker();
            this.backgroundCloseDB = new System.ComponentModel.BackgroundWorker();
            this.backgroundConnectToWebServer = new System.ComponentModel.BackgroundWorker();
            this.backgroundReadResultsFromWebServer = new System.ComponentModel.BackgroundWorker();
            this.frmScenario = new QuizFaber.Controls.FrmScenario();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerLeft)).BeginInit();
            this.splitContainerLeft.Panel1.SuspendLayout();
            this.splitContainerLeft.Panel2.SuspendLayout();
            this.splitContainerLeft.SuspendLayout();
            this.panelExplore.SuspendLayout();
            this.tabControlNavigation.SuspendLayout();
            this.tabPageQuests.SuspendLayout();
            this.toolStripQuestionTree.SuspendLayout();
            this.contextMenuStripForTree.SuspendLayout();
            this.tabPageCategories.SuspendLayout();
            this.toolStripCategory.SuspendLayout();
            this.contextMenuStripForCategoryTree.SuspendLayout();
            this.tabPageSlides.SuspendLayout();
            this.toolStripSlide.SuspendLayout();
            this.contextMenuStripForSlideTree.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerRight)).BeginInit();
            this.splitContainerRight.Panel1.SuspendLayout();
            this.splitContainerRight.Panel2.SuspendLayout();
            this.splitContainerRight.SuspendLayout();
            this.panelQuest.SuspendLayout();
            this.panelQstHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbExcluded)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudQuestionNum)).BeginInit();
            this.contextMenuStripForTextBox.SuspendLayout();
            this.panelAns.SuspendLayout();
            this.panelMatching2.SuspendLayout();
            this.panelMatching1.SuspendLayout();
            this.panelAnsHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudAnswerNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCustomParams)).BeginInit();
            this.menuStrip.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.panelTitle.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerLeft
            // 
            resources.ApplyResources(this.splitContainerLeft, "splitContainerLeft");
            this.splitContainerLeft.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainerLeft.Name = "splitContainerLeft";
            // 
            // splitContainerLeft.Panel1
            // 
            this.splitContainerLeft.Panel1.Controls.Add(this.panelExplore);
            // 
            // splitContainerLeft.Panel2
            // 
            this.splitContainerLeft.Panel2.Controls.Add(this.splitContainerRight);
            // 
            // panelExplore
            // 
            resources.ApplyResources(this.panelExplore, "panelExplore");
            this.panelExplore.Controls.Add(this.tabControlNavigation);
            this.panelExplore.Name = "panelExplore";
            // 
            // tabControlNavigation
            // 
            this.tabControlNavigation.Controls.Add(this.tabPageQuests);
            this.tabControlNavigation.Controls.Add(this.tabPageCategories);
            this.tabControlNavigation.Controls.Add(this.tabPageSlides);
            resources.ApplyResources(this.tabControlNavigation, "tabControlNavigation");
            this.tabControlNavigation.Name = "tabControlNavigation";
            this.tabControlNavigation.SelectedIndex = 0;
            this.tabControlNavigation.SelectedIndexChanged += new System.EventHandler(this.tabControlNavigation_SelectedIndexChanged);
            // 
            // tabPageQuests
            // 
            this.tabPageQuests.Controls.Add(this.toolStripQuestionTree);
            this.tabPageQuests.Controls.Add(this.tvQuestionsTree);
            resources.ApplyResources(this.tabPageQuests, "tabPageQuests");
            this.tabPageQuests.Name = "tabPageQuests";
            this.tabPageQuests.UseVisualStyleBackColor = true;
            // 
            // toolStripQuestionTree
            // 
            resources.ApplyResources(this.toolStripQuestionTree, "toolStripQuestionTree");
            this.toolStripQuestionTree.BackColor = System.Drawing.Color.Transparent;
            this.toolStripQuestionTree.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripBtnNewQuestion,
            this.toolStripBtnDeleteQuestion,
            this.toolStripBtnProperty,
            this.toolStripBtnInclExclQuestion});
            this.toolStripQuestionTree.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.toolStripQuestionTree.Name = "toolStripQuestionTree";
            this.toolStripQuestionTree.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // toolStripBtnNewQuestion
            // 
            this.toolStripBtnNewQuestion.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtnNewQuestion.Image = global::QuizFaber.Properties.Resources.plus;
            resources.ApplyResources(this.toolStripBtnNewQuestion, "toolStripBtnNewQuestion");
            this.toolStripBtnNewQuestion.Name = "toolStripBtnNewQuestion";
            this.toolStripBtnNewQuestion.Click += new System.EventHandler(this.toolStripBtnNewQuestion_Click);
            // 
            // toolStripBtnDeleteQuestion
            // 
            this.toolStripBtnDeleteQuestion.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtnDeleteQuestion.Image = global::QuizFaber.Properties.Resources.delete;
            resources.ApplyResources(this.toolStripBtnDeleteQuestion, "toolStripBtnDeleteQuestion");
            this.toolStripBtnDeleteQuestion.Name = "toolStripBtnDeleteQuestion";
            this.toolStripBtnDeleteQuestion.Click += new System.EventHandler(this.toolStripBtnDeleteQuestion_Click);
            // 
            // toolStripBtnProperty
            // 
            this.toolStripBtnProperty.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtnProperty.Image = global::QuizFaber.Properties.Resources.gear_wheel;
            resources.ApplyResources(this.toolStripBtnProperty, "toolStripBtnProperty");
            this.toolStripBtnProperty.Name = "toolStripBtnProperty";
            this.toolStripBtnProperty.Click += new System.EventHandler(this.toolStripBtnProperty_Click);
            // 
            // toolStripBtnInclExclQuestion
            // 
            this.toolStripBtnInclExclQuestion.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtnInclExclQuestion.Image = global::QuizFaber.Properties.Resources.excluded;
            resources.ApplyResources(this.toolStripBtnInclExclQuestion, "toolStripBtnInclExclQuestion");
            this.toolStripBtnInclExclQuestion.Name = "toolStripBtnInclExclQuestion";
            this.toolStripBtnInclExclQuestion.Click += new System.EventHandler(this.toolStripBtnInclExclQuestion_Click);
            // 
            // tvQuestionsTree
            // 
            this.tvQuestionsTree.AllowDrop = true;
            resources.ApplyResources(this.tvQuestionsTree, "tvQuestionsTree");
            this.tvQuestionsTree.ContextMenuStrip = this.contextMenuStripForTree;
            this.tvQuestionsTree.ImageList = this.treeQstImageList;
            this.tvQuestionsTree.Name = "tvQuestionsTree";
            this.tvQuestionsTree.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.tvQuestionsTree_ItemDrag);
            this.tvQuestionsTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvQuestionsTree_AfterSelect);
            this.tvQuestionsTree.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvQuestionsTree_NodeMouseClick);
            this.tvQuestionsTree.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvQuestionsTree_NodeMouseDoubleClick);
            this.tvQuestionsTree.DragDrop += new System.Windows.Forms.DragEventHandler(this.tvQuestionsTree_DragDrop);
            this.tvQuestionsTree.DragEnter += new System.Windows.Forms.DragEventHandler(this.tvQuestionsTree_DragEnter);
            this.tvQuestionsTree.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tvQuestionsTree_MouseUp);
            this.tvQuestionsTree.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.MainForm_KeyPress); // the form has no KeyPreview: the keys " and ! from the tree, where moving puts the focus
            // 
            // contextMenuStripForTree
            // 
            this.contextMenuStripForTree.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemInclExcl,
            this.menuItemInclExclAll,
            this.menuItemExpandCollapseAll,
            this.toolStripSeparator14,
            this.menuItemAddNew,
            this.menuItemInsertNew,
            this.menuItemCopy,
            this.menuItemCut,
            this.menuItemPaste,
            this.menuItemDelete,
            this.toolStripSeparator25,
            this.menuItemProperty});
            this.contextMenuStripForTree.Name = "contextMenuStripForTree";
            resources.ApplyResources(this.contextMenuStripForTree, "contextMenuStripForTree");
            this.contextMenuStripForTree.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripForTree_Opening);
            // 
            // menuItemInclExcl
            // 
            this.menuItemInclExcl.Name = "menuItemInclExcl";
            resources.ApplyResources(this.menuItemInclExcl, "menuItemInclExcl");
            this.menuItemInclExcl.Click += new System.EventHandler(this.menuItemInclExcl_Click);
            // 
            // menuItemInclExclAll
            // 
            this.menuItemInclExclAll.Name = "menuItemInclExclAll";
            resources.ApplyResources(this.menuItemInclExclAll, "menuItemInclExclAll");
            this.menuItemInclExclAll.Click += new System.EventHandler(this.menuItemInclExclAll_Click);
            // 
            // menuItemExpandCollapseAll
            // 
            this.menuItemExpandCollapseAll.Name = "menuItemExpandCollapseAll";
            resources.ApplyResources(this.menuItemExpandCollapseAll, "menuItemExpandCollapseAll");
            this.menuItemExpandCollapseAll.Click += new System.EventHandler(this.menuItemExpandCollapseAll_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            resources.ApplyResources(this.toolStripSeparator14, "toolStripSeparator14");
            // 
            // menuItemAddNew
            // 
            this.menuItemAddNew.Name = "menuItemAddNew";
            resources.ApplyResources(this.menuItemAddNew, "menuItemAddNew");
            this.menuItemAddNew.Click += new System.EventHandler(this.menuItemAddNew_Click);
            // 
            // menuItemInsertNew
            // 
            this.menuItemInsertNew.Name = "menuItemInsertNew";
            resources.ApplyResources(this.menuItemInsertNew, "menuItemInsertNew");
            this.menuItemInsertNew.Click += new System.EventHandler(this.menuItemInsertNew_Click);
            // 
            // menuItemCopy
            // 
            this.menuItemCopy.Image = global::QuizFaber.Properties.Resources.copia;
            this.menuItemCopy.Name = "menuItemCopy";
            resources.ApplyResources(this.menuItemCopy, "menuItemCopy");
            this.menuItemCopy.Click += new System.EventHandler(this.menuItemCopy_Click);
            // 
            // menuItemCut
            // 
            this.menuItemCut.Image = global::QuizFaber.Properties.Resources.taglia;
            this.menuItemCut.Name = "menuItemCut";
            resources.ApplyResources(this.menuItemCut, "menuItemCut");
            this.menuItemCut.Click += new System.EventHandler(this.menuItemCut_Click);
            // 
            // menuItemPaste
            // 
            this.menuItemPaste.Image = global::QuizFaber.Properties.Resources.paste;
            this.menuItemPaste.Name = "menuItemPaste";
            resources.ApplyResources(this.menuItemPaste, "menuItemPaste");
            this.menuItemPaste.Click += new System.EventHandler(this.menuItemPaste_Click);
            // 
            // menuItemDelete
            // 
            this.menuItemDelete.Image = global::QuizFaber.Properties.Resources.canc;
            this.menuItemDelete.Name = "menuItemDelete";
            resources.ApplyResources(this.menuItemDelete, "menuItemDelete");
            this.menuItemDelete.Click += new System.EventHandler(this.menuItemDelete_Click);
            // 
            // toolStripSeparator25
            // 
            this.toolStripSeparator25.Name = "toolStripSeparator25";
            resources.ApplyResources(this.toolStripSeparator25, "toolStripSeparator25");
            // 
            // menuItemProperty
            // 
            this.menuItemProperty.Name = "menuItemProperty";
            resources.ApplyResources(this.menuItemProperty, "menuItemProperty");
            this.menuItemProperty.Click += new System.EventHandler(this.menuItemProperty_Click);
            // 
            // treeQstImageList
            // 
            this.treeQstImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("treeQstImageList.ImageStream")));
            this.treeQstImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.treeQstImageList.Images.SetKeyName(0, "book.png");
            this.treeQstImageList.Images.SetKeyName(1, "tree-ans.png");
            this.treeQstImageList.Images.SetKeyName(2, "excluded.png");
            this.treeQstImageList.Images.SetKeyName(3, "question-type-true-false.png");
            this.treeQstImageList.Images.SetKeyName(4, "double-arrow-icon.png");
            this.treeQstImageList.Images.SetKeyName(5, "circle.png");
            this.treeQstImageList.Images.SetKeyName(6, "fill.png");
            this.treeQstImageList.Images.SetKeyName(7, "singlechoice.png");
            this.treeQstImageList.Images.SetKeyName(8, "tree_ans_right.png");
            this.treeQstImageList.Images.SetKeyName(9, "tree_ans_wrong.png");
            this.treeQstImageList.Images.SetKeyName(10, "category.png");
            this.treeQstImageList.Images.SetKeyName(11, "custom.png");
            this.treeQstImageList.Images.SetKeyName(12, "slide-icon.png");
            // 
            // tabPageCategories
            // 
            this.tabPageCategories.Controls.Add(this.toolStripCategory);
            this.tabPageCategories.Controls.Add(this.tvCategoriesTree);
            resources.ApplyResources(this.tabPageCategories, "tabPageCategories");
            this.tabPageCategories.Name = "tabPageCategories";
            this.tabPageCategories.UseVisualStyleBackColor = true;
            // 
            // toolStripCategory
            // 
            resources.ApplyResources(this.toolStripCategory, "toolStripCategory");
            this.toolStripCategory.BackColor = System.Drawing.Color.Transparent;
            this.toolStripCategory.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripBtnNewCategory,
            this.toolStripBtnDeleteCategory,
            this.toolStripBtnModifyCategory});
            this.toolStripCategory.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.toolStripCategory.Name = "toolStripCategory";
            this.toolStripCategory.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // toolStripBtnNewCategory
            // 
            this.toolStripBtnNewCategory.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtnNewCategory.Image = global::QuizFaber.Properties.Resources.plus;
            resources.ApplyResources(this.toolStripBtnNewCategory, "toolStripBtnNewCategory");
            this.toolStripBtnNewCategory.Name = "toolStripBtnNewCategory";
            this.toolStripBtnNewCategory.Click += new System.EventHandler(this.toolStripBtnNewCategory_Click);
            // 
            // toolStripBtnDeleteCategory
            // 
            this.toolStripBtnDeleteCategory.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtnDeleteCategory.Image = global::QuizFaber.Properties.Resources.delete;
            resources.ApplyResources(this.toolStripBtnDeleteCategory, "toolStripBtnDeleteCategory");
            this.toolStripBtnDeleteCategory.Name = "toolStripBtnDeleteCategory";
            this.toolStripBtnDeleteCategory.Click += new System.EventHandler(this.toolStripBtnDeleteCategory_Click);
            // 
            // toolStripBtnModifyCategory
            // 
            this.toolStripBtnModifyCategory.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtnModifyCategory.Image = global::QuizFaber.Properties.Resources.info;
            resources.ApplyResources(this.toolStripBtnModifyCategory, "toolStripBtnModifyCategory");
            this.toolStripBtnModifyCategory.Name = "toolStripBtnModifyCategory";
            this.toolStripBtnModifyCategory.Click += new System.EventHandler(this.toolStripBtnModifyCategory_Click);
            // 
            // tvCategoriesTree
            // 
            this.tvCategoriesTree.AllowDrop = true;
            resources.ApplyResources(this.tvCategoriesTree, "tvCategoriesTree");
            this.tvCategoriesTree.ContextMenuStrip = this.contextMenuStripForCategoryTree;
            this.tvCategoriesTree.ImageList = this.treeQstImageList;
            this.tvCategoriesTree.Name = "tvCategoriesTree";
            this.tvCategoriesTree.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.tvCategoriesTree_ItemDrag);
            this.tvCategoriesTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvCategoriesTree_AfterSelect);
            this.tvCategoriesTree.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvCategoriesTree_NodeMouseClick);
            this.tvCategoriesTree.DragDrop += new System.Windows.Forms.DragEventHandler(this.tvCategoriesTree_DragDrop);
            this.tvCategoriesTree.DragEnter += new System.Windows.Forms.DragEventHandler(this.tvCategoriesTree_DragEnter);
            this.tvCategoriesTree.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tvCategoriesTree_MouseUp);
            // 
            // contextMenuStripForCategoryTree
            // 
            this.contextMenuStripForCategoryTree.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ExpandCollapseCategoryMenuItem,
            this.toolStripSeparator29,
            this.deleteCategoryMenuItem,
            this.editCategoryMenuItem,
            this.toolStripSeparator26,
            this.newCategoryMenuItem});
            this.contextMenuStripForCategoryTree.Name = "contextMenuStripForCategoryTree";
            resources.ApplyResources(this.contextMenuStripForCategoryTree, "contextMenuStripForCategoryTree");
            this.contextMenuStripForCategoryTree.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripForCategoryTree_Opening);
            // 
            // ExpandCollapseCategoryMenuItem
            // 
            this.ExpandCollapseCategoryMenuItem.Name = "ExpandCollapseCategoryMenuItem";
            resources.ApplyResources(this.ExpandCollapseCategoryMenuItem, "ExpandCollapseCategoryMenuItem");
            this.ExpandCollapseCategoryMenuItem.Click += new System.EventHandler(this.ExpandCollapseCategoryMenuItem_Click);
            // 
            // toolStripSeparator29
            // 
            this.toolStripSeparator29.Name = "toolStripSeparator29";
            resources.ApplyResources(this.toolStripSeparator29, "toolStripSeparator29");
            // 
            // deleteCategoryMenuItem
            // 
            this.deleteCategoryMenuItem.Name = "deleteCategoryMenuItem";
            resources.ApplyResources(this.deleteCategoryMenuItem, "deleteCategoryMenuItem");
            this.deleteCategoryMenuItem.Click += new System.EventHandler(this.deleteCategoryMenuItem_Click);
            // 
            // editCategoryMenuItem
            // 
            this.editCategoryMenuItem.Name = "editCategoryMenuItem";
            resources.ApplyResources(this.editCategoryMenuItem, "editCategoryMenuItem");
            this.editCategoryMenuItem.Click += new System.EventHandler(this.editCategoryMenuItem_Click);
            // 
            // toolStripSeparator26
            // 
            this.toolStripSeparator26.Name = "toolStripSeparator26";
            resources.ApplyResources(this.toolStripSeparator26, "toolStripSeparator26");
            // 
            // newCategoryMenuItem
            // 
            this.newCategoryMenuItem.Name = "newCategoryMenuItem";
            resources.ApplyResources(this.newCategoryMenuItem, "newCategoryMenuItem");
            this.newCategoryMenuItem.Click += new System.EventHandler(this.newCategoryMenuItem_Click);
            // 
            // tabPageSlides
            // 
            this.tabPageSlides.Controls.Add(this.toolStripSlide);
            this.tabPageSlides.Controls.Add(this.tvSlidesTree);
            resources.ApplyResources(this.tabPageSlides, "tabPageSlides");
            this.tabPageSlides.Name = "tabPageSlides";
            this.tabPageSlides.UseVisualStyleBackColor = true;
            // 
            // toolStripSlide
            // 
            resources.ApplyResources(this.toolStripSlide, "toolStripSlide");
            this.toolStripSlide.BackColor = System.Drawing.Color.Transparent;
            this.toolStripSlide.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripNewSlide,
            this.toolStripDeleteSlide,
            this.toolStripEditSlide});
            this.toolStripSlide.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.toolStripSlide.Name = "toolStripSlide";
            this.toolStripSlide.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // toolStripNewSlide
            // 
            this.toolStripNewSlide.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripNewSlide.Image = global::QuizFaber.Properties.Resources.plus;
            resources.ApplyResources(this.toolStripNewSlide, "toolStripNewSlide");
            this.toolStripNewSlide.Name = "toolStripNewSlide";
            this.toolStripNewSlide.Click += new System.EventHandler(this.toolStripNewSlide_Click);
            // 
            // toolStripDeleteSlide
            // 
            this.toolStripDeleteSlide.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripDeleteSlide.Image = global::QuizFaber.Properties.Resources.delete;
            resources.ApplyResources(this.toolStripDeleteSlide, "toolStripDeleteSlide");
            this.toolStripDeleteSlide.Name = "toolStripDeleteSlide";
            this.toolStripDeleteSlide.Click += new System.EventHandler(this.toolStripDeleteSlide_Click);
            // 
            // toolStripEditSlide
            // 
            this.toolStripEditSlide.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripEditSlide.Image = global::QuizFaber.Properties.Resources.info;
            resources.ApplyResources(this.toolStripEditSlide, "toolStripEditSlide");
            this.toolStripEditSlide.Name = "toolStripEditSlide";
            this.toolStripEditSlide.Click += new System.EventHandler(this.toolStripEditSlide_Click);
            // 
            // tvSlidesTree
            // 
            this.tvSlidesTree.AllowDrop = true;
            resources.ApplyResources(this.tvSlidesTree, "tvSlidesTree");
            this.tvSlidesTree.ContextMenuStrip = this.contextMenuStripForSlideTree;
            this.tvSlidesTree.ImageList = this.treeQstImageList;
            this.tvSlidesTree.Name = "tvSlidesTree";
            this.tvSlidesTree.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.tvSlidesTree_ItemDrag);
            this.tvSlidesTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvSlidesTree_AfterSelect);
            this.tvSlidesTree.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvSlidesTree_NodeMouseClick);
            this.tvSlidesTree.DragDrop += new System.Windows.Forms.DragEventHandler(this.tvSlidesTree_DragDrop);
            this.tvSlidesTree.DragEnter += new System.Windows.Forms.DragEventHandler(this.tvSlidesTree_DragEnter);
            this.tvSlidesTree.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tvSlidesTree_MouseUp);
            // 
            // contextMenuStripForSlideTree
            // 
            this.contextMenuStripForSlideTree.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ExpandCollapseSlideMenuItem,
            this.toolStripSeparator31,
            this.editSlideMenuItem,
            this.deleteSlideMenuItem,
            this.toolStripSeparator33,
            this.newSlideMenuItem});
            this.contextMenuStripForSlideTree.Name = "contextMenuStripForCategoryTree";
            resources.ApplyResources(this.contextMenuStripForSlideTree, "contextMenuStripForSlideTree");
            this.contextMenuStripForSlideTree.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripForSlideTree_Opening);
            // 
            // ExpandCollapseSlideMenuItem
            // 
            this.ExpandCollapseSlideMenuItem.Name = "ExpandCollapseSlideMenuItem";
            resources.ApplyResources(this.ExpandCollapseSlideMenuItem, "ExpandCollapseSlideMenuItem");
            this.ExpandCollapseSlideMenuItem.Click += new System.EventHandler(this.ExpandCollapseSlideMenuItem_Click);
            // 
            // toolStripSeparator31
            // 
            this.toolStripSeparator31.Name = "toolStripSeparator31";
            resources.ApplyResources(this.toolStripSeparator31, "toolStripSeparator31");
            // 
            // editSlideMenuItem
            // 
            this.editSlideMenuItem.Name = "editSlideMenuItem";
            resources.ApplyResources(this.editSlideMenuItem, "editSlideMenuItem");
            this.editSlideMenuItem.Click += new System.EventHandler(this.editSlideMenuItem_Click);
            // 
            // deleteSlideMenuItem
            // 
            this.deleteSlideMenuItem.Name = "deleteSlideMenuItem";
            resources.ApplyResources(this.deleteSlideMenuItem, "deleteSlideMenuItem");
            this.deleteSlideMenuItem.Click += new System.EventHandler(this.deleteSlideMenuItem_Click);
            // 
            // toolStripSeparator33
            // 
            this.toolStripSeparator33.Name = "toolStripSeparator33";
            resources.ApplyResources(this.toolStripSeparator33, "toolStripSeparator33");
            // 
            // newSlideMenuItem
            // 
            this.newSlideMenuItem.Name = "newSlideMenuItem";
            resources.ApplyResources(this.newSlideMenuItem, "newSlideMenuItem");
            this.newSlideMenuItem.Click += new System.EventHandler(this.newSlideMenuItem_Click);
            // 
            // splitContainerRight
            // 
            resources.ApplyResources(this.splitContainerRight, "splitContainerRight");
            this.splitContainerRight.Name = "splitContainerRight";
            // 
            // splitContainerRight.Panel1
            // 
            this.splitContainerRight.Panel1.Controls.Add(this.panelQuest);
            // 
            // splitContainerRight.Panel2
            // 
            this.splitContainerRight.Panel2.Controls.Add(this.panelAns);
            // 
            // panelQuest
            // 
            this.panelQuest.Controls.Add(this.ctrlTextFormatQst);
            this.panelQuest.Controls.Add(this.panelQstHeader);
            this.panelQuest.Controls.Add(this.tbQuestion);
            this.panelQuest.Controls.Add(this.btnQuestProperty);
            this.panelQuest.Controls.Add(this.btnQstMedia);
            this.panelQuest.Controls.Add(this.btnQstImage);
            resources.ApplyResources(this.panelQuest, "panelQuest");
            this.panelQuest.Name = "panelQuest";
            // 
            // ctrlTextFormatQst
            // 
            resources.ApplyResources(this.ctrlTextFormatQst, "ctrlTextFormatQst");
            this.ctrlTextFormatQst.Name = "ctrlTextFormatQst";
            // 
            // panelQstHeader
            // 
            resources.ApplyResources(this.panelQstHeader, "panelQstHeader");
            this.panelQstHeader.BackColor = System.Drawing.Color.PowderBlue;
            this.panelQstHeader.Controls.Add(this.pbExcluded);
            this.panelQstHeader.Controls.Add(this.lbNumOfQst);
            this.panelQstHeader.Controls.Add(this.labelOfQst);
            this.panelQstHeader.Controls.Add(this.nudQuestionNum);
            this.panelQstHeader.Controls.Add(this.labelQuestion);
            this.panelQstHeader.Name = "panelQstHeader";
            // 
            // pbExcluded
            // 
            resources.ApplyResources(this.pbExcluded, "pbExcluded");
            this.pbExcluded.Image = global::QuizFaber.Properties.Resources.Segnale_divieto_accesso;
            this.pbExcluded.Name = "pbExcluded";
            this.pbExcluded.TabStop = false;
            // 
            // lbNumOfQst
            // 
            resources.ApplyResources(this.lbNumOfQst, "lbNumOfQst");
            this.lbNumOfQst.Name = "lbNumOfQst";
            // 
            // labelOfQst
            // 
            resources.ApplyResources(this.labelOfQst, "labelOfQst");
            this.labelOfQst.Name = "labelOfQst";
            // 
            // nudQuestionNum
            // 
            resources.ApplyResources(this.nudQuestionNum, "nudQuestionNum");
            this.nudQuestionNum.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.nudQuestionNum.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudQuestionNum.Name = "nudQuestionNum";
            this.nudQuestionNum.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudQuestionNum.ValueChanged += new System.EventHandler(this.nudQuestionNum_ValueChanged);
            // 
            // labelQuestion
            // 
            resources.ApplyResources(this.labelQuestion, "labelQuestion");
            this.labelQuestion.Name = "labelQuestion";
            // 
            // tbQuestion
            // 
            this.tbQuestion.AllowDrop = true;
            resources.ApplyResources(this.tbQuestion, "tbQuestion");
            this.tbQuestion.ContextMenuStrip = this.contextMenuStripForTextBox;
            this.tbQuestion.HiglightColor = Khendys.Controls.RtfColor.White;
            this.tbQuestion.Name = "tbQuestion";
            this.tbQuestion.TextColor = Khendys.Controls.RtfColor.Black;
            this.tbQuestion.SelectionChanged += new System.EventHandler(this.tbQuestion_SelectionChanged);
            this.tbQuestion.TextChanged += new System.EventHandler(this.tbQuestion_TextChanged);
            this.tbQuestion.DoubleClick += new System.EventHandler(this.tbQuestion_DoubleClick);
            this.tbQuestion.Enter += new System.EventHandler(this.tbQuestion_Enter);
            this.tbQuestion.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbQuestion_KeyDown);
            this.tbQuestion.Leave += new System.EventHandler(this.tbQuestion_Leave);
            // 
            // contextMenuStripForTextBox
            // 
            this.contextMenuStripForTextBox.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemUndo,
            this.toolStripSeparator20,
            this.toolStripMenuItemCut,
            this.toolStripMenuItemCopy,
            this.toolStripMenuItemPaste,
            this.toolStripMenuItemCancel,
            this.toolStripSeparator21,
            this.toolStripMenuItemSelectAll});
            this.contextMenuStripForTextBox.Name = "contextMenuStripForTextBox";
            resources.ApplyResources(this.contextMenuStripForTextBox, "contextMenuStripForTextBox");
            // 
            // toolStripMenuItemUndo
            // 
            this.toolStripMenuItemUndo.Name = "toolStripMenuItemUndo";
            resources.ApplyResources(this.toolStripMenuItemUndo, "toolStripMenuItemUndo");
            this.toolStripMenuItemUndo.Click += new System.EventHandler(this.toolStripMenuItemUndo_Click);
            // 
            // toolStripSeparator20
            // 
            this.toolStripSeparator20.Name = "toolStripSeparator20";
            resources.ApplyResources(this.toolStripSeparator20, "toolStripSeparator20");
            // 
            // toolStripMenuItemCut
            // 
            this.toolStripMenuItemCut.Image = global::QuizFaber.Properties.Resources.taglia;
            this.toolStripMenuItemCut.Name = "toolStripMenuItemCut";
            resources.ApplyResources(this.toolStripMenuItemCut, "toolStripMenuItemCut");
            this.toolStripMenuItemCut.Click += new System.EventHandler(this.toolStripMenuItemCut_Click);
            // 
            // toolStripMenuItemCopy
            // 
            this.toolStripMenuItemCopy.Image = global::QuizFaber.Properties.Resources.copia;
            this.toolStripMenuItemCopy.Name = "toolStripMenuItemCopy";
            resources.ApplyResources(this.toolStripMenuItemCopy, "toolStripMenuItemCopy");
            this.toolStripMenuItemCopy.Click += new System.EventHandler(this.toolStripMenuItemCopy_Click);
            // 
            // toolStripMenuItemPaste
            // 
            this.toolStripMenuItemPaste.Image = global::QuizFaber.Properties.Resources.paste;
            this.toolStripMenuItemPaste.Name = "toolStripMenuItemPaste";
            resources.ApplyResources(this.toolStripMenuItemPaste, "toolStripMenuItemPaste");
            this.toolStripMenuItemPaste.Click += new System.EventHandler(this.toolStripMenuItemPaste_Click);
            // 
            // toolStripMenuItemCancel
            // 
            this.toolStripMenuItemCancel.Image = global::QuizFaber.Properties.Resources.canc;
            this.toolStripMenuItemCancel.Name = "toolStripMenuItemCancel";
            resources.ApplyResources(this.toolStripMenuItemCancel, "toolStripMenuItemCancel");
            this.toolStripMenuItemCancel.Click += new System.EventHandler(this.toolStripMenuItemCancel_Click);
            // 
            // toolStripSeparator21
            // 
            this.toolStripSeparator21.Name = "toolStripSeparator21";
            resources.ApplyResources(this.toolStripSeparator21, "toolStripSeparator21");
            // 
            // toolStripMenuItemSelectAll
            // 
            this.toolStripMenuItemSelectAll.Name = "toolStripMenuItemSelectAll";
            resources.ApplyResources(this.toolStripMenuItemSelectAll, "toolStripMenuItemSelectAll");
            this.toolStripMenuItemSelectAll.Click += new System.EventHandler(this.toolStripMenuItemSelectAll_Click);
            // 
            // btnQuestProperty
            // 
            resources.ApplyResources(this.btnQuestProperty, "btnQuestProperty");
            this.btnQuestProperty.Image = global::QuizFaber.Properties.Resources.property;
            this.btnQuestProperty.Name = "btnQuestProperty";
            this.btnQuestProperty.UseVisualStyleBackColor = true;
            this.btnQuestProperty.Click += new System.EventHandler(this.btnQuestProperty_Click);
            // 
            // btnQstMedia
            // 
            resources.ApplyResources(this.btnQstMedia, "btnQstMedia");
            this.btnQstMedia.Image = global::QuizFaber.Properties.Resources.insert_media;
            this.btnQstMedia.Name = "btnQstMedia";
            this.btnQstMedia.UseVisualStyleBackColor = true;
            this.btnQstMedia.Click += new System.EventHandler(this.btnQstMedia_Click);
            // 
            // btnQstImage
            // 
            resources.ApplyResources(this.btnQstImage, "btnQstImage");
            this.btnQstImage.Image = global::QuizFaber.Properties.Resources.insert_image;
            this.btnQstImage.Name = "btnQstImage";
            this.btnQstImage.UseVisualStyleBackColor = true;
            this.btnQstImage.Click += new System.EventHandler(this.btnQstImage_Click);
            // 
            // panelAns
            // 
            this.panelAns.Controls.Add(this.btnCustomProperty);
            this.panelAns.Controls.Add(this.panelMatching2);
            this.panelAns.Controls.Add(this.btnHelpTypeOfQuestion);
            this.panelAns.Controls.Add(this.ctrlTextFormatAns);
            this.panelAns.Controls.Add(this.panelMatching1);
            this.panelAns.Controls.Add(this.btnAnsProperty);
            this.panelAns.Controls.Add(this.tbAnswer);
            this.panelAns.Controls.Add(this.panelAnsHeader);
            this.panelAns.Controls.Add(this.labelTypeOfQuestion);
            this.panelAns.Controls.Add(this.cbSubType);
            this.panelAns.Controls.Add(this.cbTypeOfQuestion);
            this.panelAns.Controls.Add(this.btnAnsImage);
            this.panelAns.Controls.Add(this.btnAnsMedia);
            this.panelAns.Controls.Add(this.dataGridViewCustomParams);
            resources.ApplyResources(this.panelAns, "panelAns");
            this.panelAns.Name = "panelAns";
            // 
            // btnCustomProperty
            // 
            this.btnCustomProperty.Image = global::QuizFaber.Properties.Resources.settings;
            resources.ApplyResources(this.btnCustomProperty, "btnCustomProperty");
            this.btnCustomProperty.Name = "btnCustomProperty";
            this.btnCustomProperty.UseVisualStyleBackColor = true;
            this.btnCustomProperty.Click += new System.EventHandler(this.btnCustomProperty_Click);
            // 
            // panelMatching2
            // 
            resources.ApplyResources(this.panelMatching2, "panelMatching2");
            this.panelMatching2.Controls.Add(this.labelTextLeft2);
            this.panelMatching2.Controls.Add(this.labelTextRight2);
            this.panelMatching2.Controls.Add(this.tbRightText2);
            this.panelMatching2.Controls.Add(this.tbLeft);
            this.panelMatching2.Name = "panelMatching2";
            // 
            // labelTextLeft2
            // 
            resources.ApplyResources(this.labelTextLeft2, "labelTextLeft2");
            this.labelTextLeft2.Name = "labelTextLeft2";
            // 
            // labelTextRight2
            // 
            resources.ApplyResources(this.labelTextRight2, "labelTextRight2");
            this.labelTextRight2.Name = "labelTextRight2";
            // 
            // tbRightText2
            // 
            resources.ApplyResources(this.tbRightText2, "tbRightText2");
            this.tbRightText2.Name = "tbRightText2";
            // 
            // tbLeft
            // 
            this.tbLeft.AllowDrop = true;
            resources.ApplyResources(this.tbLeft, "tbLeft");
            this.tbLeft.ContextMenuStrip = this.contextMenuStripForTextBox;
            this.tbLeft.HiglightColor = Khendys.Controls.RtfColor.White;
            this.tbLeft.Name = "tbLeft";
            this.tbLeft.TextColor = Khendys.Controls.RtfColor.Black;
            this.tbLeft.SelectionChanged += new System.EventHandler(this.tbLeft_SelectionChanged);
            this.tbLeft.TextChanged += new System.EventHandler(this.tbLeft_TextChanged);
            this.tbLeft.DoubleClick += new System.EventHandler(this.tbLeft_DoubleClick);
            this.tbLeft.Enter += new System.EventHandler(this.tbLeft_Enter);
            this.tbLeft.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbLeft_KeyDown);
            this.tbLeft.Leave += new System.EventHandler(this.tbLeft_Leave);
            // 
            // btnHelpTypeOfQuestion
            // 
            this.btnHelpTypeOfQuestion.Image = global::QuizFaber.Properties.Resources.help;
            resources.ApplyResources(this.btnHelpTypeOfQuestion, "btnHelpTypeOfQuestion");
            this.btnHelpTypeOfQuestion.Name = "btnHelpTypeOfQuestion";
            this.btnHelpTypeOfQuestion.UseVisualStyleBackColor = true;
            this.btnHelpTypeOfQuestion.Click += new System.EventHandler(this.btnHelpTypeOfQuestion_Click);
            // 
            // ctrlTextFormatAns
            // 
            resources.ApplyResources(this.ctrlTextFormatAns, "ctrlTextFormatAns");
            this.ctrlTextFormatAns.Name = "ctrlTextFormatAns";
            // 
            // panelMatching1
            // 
            resources.ApplyResources(this.panelMatching1, "panelMatching1");
            this.panelMatching1.Controls.Add(this.tbRightText);
            this.panelMatching1.Controls.Add(this.labelTextRight);
            this.panelMatching1.Controls.Add(this.tbLeftText);
            this.panelMatching1.Controls.Add(this.labelTextLeft);
            this.panelMatching1.Name = "panelMatching1";
            // 
            // tbRightText
            // 
            resources.ApplyResources(this.tbRightText, "tbRightText");
            this.tbRightText.Name = "tbRightText";
            // 
            // labelTextRight
            // 
            resources.ApplyResources(this.labelTextRight, "labelTextRight");
            this.labelTextRight.Name = "labelTextRight";
            // 
            // tbLeftText
            // 
            resources.ApplyResources(this.tbLeftText, "tbLeftText");
            this.tbLeftText.Name = "tbLeftText";
            // 
            // labelTextLeft
            // 
            resources.ApplyResources(this.labelTextLeft, "labelTextLeft");
            this.labelTextLeft.Name = "labelTextLeft";
            // 
            // btnAnsProperty
            // 
            resources.ApplyResources(this.btnAnsProperty, "btnAnsProperty");
            this.btnAnsProperty.Image = global::QuizFaber.Properties.Resources.property;
            this.btnAnsProperty.Name = "btnAnsProperty";
            this.btnAnsProperty.UseVisualStyleBackColor = true;
            this.btnAnsProperty.Click += new System.EventHandler(this.btnAnsProperty_Click);
            // 
            // tbAnswer
            // 
            this.tbAnswer.AllowDrop = true;
            resources.ApplyResources(this.tbAnswer, "tbAnswer");
            this.tbAnswer.ContextMenuStrip = this.contextMenuStripForTextBox;
            this.tbAnswer.HiglightColor = Khendys.Controls.RtfColor.White;
            this.tbAnswer.Name = "tbAnswer";
            this.tbAnswer.TextColor = Khendys.Controls.RtfColor.Black;
            this.tbAnswer.SelectionChanged += new System.EventHandler(this.tbAnswer_SelectionChanged);
            this.tbAnswer.TextChanged += new System.EventHandler(this.tbAnswer_TextChanged);
            this.tbAnswer.DoubleClick += new System.EventHandler(this.tbAnswer_DoubleClick);
            this.tbAnswer.Enter += new System.EventHandler(this.tbAnswer_Enter);
            this.tbAnswer.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbAnswer_KeyDown);
            this.tbAnswer.Leave += new System.EventHandler(this.tbAnswer_Leave);
            // 
            // panelAnsHeader
            // 
            resources.ApplyResources(this.panelAnsHeader, "panelAnsHeader");
            this.panelAnsHeader.BackColor = System.Drawing.Color.PowderBlue;
            this.panelAnsHeader.Controls.Add(this.rbFalse);
            this.panelAnsHeader.Controls.Add(this.rbTrue);
            this.panelAnsHeader.Controls.Add(this.cbRightAns);
            this.panelAnsHeader.Controls.Add(this.lbNumOfAns);
            this.panelAnsHeader.Controls.Add(this.labelOfAns);
            this.panelAnsHeader.Controls.Add(this.nudAnswerNum);
            this.panelAnsHeader.Controls.Add(this.labelAnswer);
            this.panelAnsHeader.Name = "panelAnsHeader";
            // 
            // rbFalse
            // 
            resources.ApplyResources(this.rbFalse, "rbFalse");
            this.rbFalse.Name = "rbFalse";
            this.rbFalse.TabStop = true;
            this.rbFalse.UseVisualStyleBackColor = true;
            this.rbFalse.CheckedChanged += new System.EventHandler(this.rbFalse_CheckedChanged);
            // 
            // rbTrue
            // 
            resources.ApplyResources(this.rbTrue, "rbTrue");
            this.rbTrue.Name = "rbTrue";
            this.rbTrue.TabStop = true;
            this.rbTrue.UseVisualStyleBackColor = true;
            this.rbTrue.CheckedChanged += new System.EventHandler(this.rbTrue_CheckedChanged);
            // 
            // cbRightAns
            // 
            resources.ApplyResources(this.cbRightAns, "cbRightAns");
            this.cbRightAns.Name = "cbRightAns";
            this.cbRightAns.UseVisualStyleBackColor = true;
            this.cbRightAns.CheckedChanged += new System.EventHandler(this.cbRightAns_CheckedChanged);
            // 
            // lbNumOfAns
            // 
            resources.ApplyResources(this.lbNumOfAns, "lbNumOfAns");
            this.lbNumOfAns.Name = "lbNumOfAns";
            // 
            // labelOfAns
            // 
            resources.ApplyResources(this.labelOfAns, "labelOfAns");
            this.labelOfAns.Name = "labelOfAns";
            // 
            // nudAnswerNum
            // 
            resources.ApplyResources(this.nudAnswerNum, "nudAnswerNum");
            this.nudAnswerNum.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.nudAnswerNum.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudAnswerNum.Name = "nudAnswerNum";
            this.nudAnswerNum.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudAnswerNum.ValueChanged += new System.EventHandler(this.nudAnswerNum_ValueChanged);
            // 
            // labelAnswer
            // 
            resources.ApplyResources(this.labelAnswer, "labelAnswer");
            this.labelAnswer.Name = "labelAnswer";
            // 
            // labelTypeOfQuestion
            // 
            resources.ApplyResources(this.labelTypeOfQuestion, "labelTypeOfQuestion");
            this.labelTypeOfQuestion.Name = "labelTypeOfQuestion";
            // 
            // cbSubType
            // 
            this.cbSubType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSubType.FormattingEnabled = true;
            resources.ApplyResources(this.cbSubType, "cbSubType");
            this.cbSubType.Name = "cbSubType";
            this.cbSubType.SelectedIndexChanged += new System.EventHandler(this.cbSubType_SelectedIndexChanged);
            // 
            // cbTypeOfQuestion
            // 
            resources.ApplyResources(this.cbTypeOfQuestion, "cbTypeOfQuestion");
            this.cbTypeOfQuestion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTypeOfQuestion.FormattingEnabled = true;
            this.cbTypeOfQuestion.Name = "cbTypeOfQuestion";
            this.cbTypeOfQuestion.SelectedIndexChanged += new System.EventHandler(this.cbTypeOfQuestion_SelectedIndexChanged);
            // 
            // btnAnsImage
            // 
            resources.ApplyResources(this.btnAnsImage, "btnAnsImage");
            this.btnAnsImage.Image = global::QuizFaber.Properties.Resources.insert_image;
            this.btnAnsImage.Name = "btnAnsImage";
            this.btnAnsImage.UseVisualStyleBackColor = true;
            this.btnAnsImage.Click += new System.EventHandler(this.btnAnsImage_Click);
            // 
            // btnAnsMedia
            // 
            resources.ApplyResources(this.btnAnsMedia, "btnAnsMedia");
            this.btnAnsMedia.Image = global::QuizFaber.Properties.Resources.insert_media;
            this.btnAnsMedia.Name = "btnAnsMedia";
            this.btnAnsMedia.UseVisualStyleBackColor = true;
            this.btnAnsMedia.Click += new System.EventHandler(this.btnAnsMedia_Click);
            // 
            // dataGridViewCustomParams
            // 
            this.dataGridViewCustomParams.AllowUserToAddRows = false;
            this.dataGridViewCustomParams.AllowUserToDeleteRows = false;
            resources.ApplyResources(this.dataGridViewCustomParams, "dataGridViewCustomParams");
            this.dataGridViewCustomParams.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewCustomParams.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewCustomParams.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ParamName,
            this.ParamValue});
            this.dataGridViewCustomParams.Name = "dataGridViewCustomParams";
            // 
            // ParamName
            // 
            resources.ApplyResources(this.ParamName, "ParamName");
            this.ParamName.Name = "ParamName";
            this.ParamName.ReadOnly = true;
            // 
            // ParamValue
            // 
            resources.ApplyResources(this.ParamValue, "ParamValue");
            this.ParamValue.Name = "ParamValue";
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.databaseToolStripMenuItem,
            this.modificaToolStripMenuItem,
            this.documentoToolStripMenuItem,
            this.quizToolStripMenuItem,
            this.strumentiToolStripMenuItem,
            this.helpStripMenuItem1});
            resources.ApplyResources(this.menuStrip, "menuStrip");
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.MenuActivate += new System.EventHandler(this.menuStrip_MenuActivate);
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nuovoToolStripMenuItem,
            this.apriToolStripMenuItem,
            this.salvaToolStripMenuItem,
            this.salvaConNomeToolStripMenuItem,
            this.chiudiToolStripMenuItem,
            this.toolStripSeparator1,
            this.importQuizToolStripMenuItem,
            this.exportQuizToolStripMenuItem,
            this.toolStripSeparator2,
            this.impostaPaginaToolStripMenuItem,
            this.anteprimaDiStampaToolStripMenuItem,
            this.stampaToolStripMenuItem,
            this.toolStripSeparator3,
            this.esciToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            resources.ApplyResources(this.fileToolStripMenuItem, "fileToolStripMenuItem");
            // 
            // nuovoToolStripMenuItem
            // 
            resources.ApplyResources(this.nuovoToolStripMenuItem, "nuovoToolStripMenuItem");
            this.nuovoToolStripMenuItem.Name = "nuovoToolStripMenuItem";
            this.nuovoToolStripMenuItem.Click += new System.EventHandler(this.newToolStripMenuItem_Click);
            // 
            // apriToolStripMenuItem
            // 
            resources.ApplyResources(this.apriToolStripMenuItem, "apriToolStripMenuItem");
            this.apriToolStripMenuItem.Name = "apriToolStripMenuItem";
            this.apriToolStripMenuItem.Click += new System.EventHandler(this.loadQuizToolStripMenuItem_Click);
            // 
            // salvaToolStripMenuItem
            // 
            resources.ApplyResources(this.salvaToolStripMenuItem, "salvaToolStripMenuItem");
            this.salvaToolStripMenuItem.Name = "salvaToolStripMenuItem";
            this.salvaToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // salvaConNomeToolStripMenuItem
            // 
            this.salvaConNomeToolStripMenuItem.Name = "salvaConNomeToolStripMenuItem";
            resources.ApplyResources(this.salvaConNomeToolStripMenuItem, "salvaConNomeToolStripMenuItem");
            this.salvaConNomeToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
            // 
            // chiudiToolStripMenuItem
            // 
            this.chiudiToolStripMenuItem.Name = "chiudiToolStripMenuItem";
            resources.ApplyResources(this.chiudiToolStripMenuItem, "chiudiToolStripMenuItem");
            this.chiudiToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // importQuizToolStripMenuItem
            // 
            this.importQuizToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.importXQZToolStripMenuItem,
            this.moodleToolStripMenuItem,
            this.importAccessToolStripMenuItem,
            this.importOtherFormatToolStripMenuItem});
            this.importQuizToolStripMenuItem.Name = "importQuizToolStripMenuItem";
            resources.ApplyResources(this.importQuizToolStripMenuItem, "importQuizToolStripMenuItem");
            // 
            // importXQZToolStripMenuItem
            // 
            this.importXQZToolStripMenuItem.Name = "importXQZToolStripMenuItem";
            resources.ApplyResources(this.importXQZToolStripMenuItem, "importXQZToolStripMenuItem");
            this.importXQZToolStripMenuItem.Click += new System.EventHandler(this.importXQZToolStripMenuItem_Click);
            // 
            // moodleToolStripMenuItem
            // 
            this.moodleToolStripMenuItem.Name = "moodleToolStripMenuItem";
            resources.ApplyResources(this.moodleToolStripMenuItem, "moodleToolStripMenuItem");
            this.moodleToolStripMenuItem.Click += new System.EventHandler(this.moodleToolStripMenuItem_Click);
            // 
            // importAccessToolStripMenuItem
            // 
            this.importAccessToolStripMenuItem.Name = "importAccessToolStripMenuItem";
            resources.ApplyResources(this.importAccessToolStripMenuItem, "importAccessToolStripMenuItem");
            this.importAccessToolStripMenuItem.Click += new System.EventHandler(this.importAccessToolStripMenuItem_Click);
            // 
            // importOtherFormatToolStripMenuItem
            // 
            this.importOtherFormatToolStripMenuItem.Name = "importOtherFormatToolStripMenuItem";
            resources.ApplyResources(this.importOtherFormatToolStripMenuItem, "importOtherFormatToolStripMenuItem");
            this.importOtherFormatToolStripMenuItem.Click += new System.EventHandler(this.importOtherFormatToolStripMenuItem_Click);
            // 
            // exportQuizToolStripMenuItem
            // 
            this.exportQuizToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exportFileToolStripMenuItem,
            this.exportMoodleToolStripMenuItem});
            this.exportQuizToolStripMenuItem.Name = "exportQuizToolStripMenuItem";
            resources.ApplyResources(this.exportQuizToolStripMenuItem, "exportQuizToolStripMenuItem");
            // 
            // exportFileToolStripMenuItem
            // 
            this.exportFileToolStripMenuItem.Name = "exportFileToolStripMenuItem";
            resources.ApplyResources(this.exportFileToolStripMenuItem, "exportFileToolStripMenuItem");
            this.exportFileToolStripMenuItem.Click += new System.EventHandler(this.exportFileToolStripMenuItem_Click);
            // 
            // exportMoodleToolStripMenuItem
            // 
            this.exportMoodleToolStripMenuItem.Name = "exportMoodleToolStripMenuItem";
            resources.ApplyResources(this.exportMoodleToolStripMenuItem, "exportMoodleToolStripMenuItem");
            this.exportMoodleToolStripMenuItem.Click += new System.EventHandler(this.exportMoodleToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // impostaPaginaToolStripMenuItem
            // 
            this.impostaPaginaToolStripMenuItem.Name = "impostaPaginaToolStripMenuItem";
            resources.ApplyResources(this.impostaPaginaToolStripMenuItem, "impostaPaginaToolStripMenuItem");
            this.impostaPaginaToolStripMenuItem.Click += new System.EventHandler(this.impostaPaginaToolStripMenuItem_Click);
            // 
            // anteprimaDiStampaToolStripMenuItem
            // 
            this.anteprimaDiStampaToolStripMenuItem.Name = "anteprimaDiStampaToolStripMenuItem";
            resources.ApplyResources(this.anteprimaDiStampaToolStripMenuItem, "anteprimaDiStampaToolStripMenuItem");
            this.anteprimaDiStampaToolStripMenuItem.Click += new System.EventHandler(this.anteprimaDiStampaToolStripMenuItem_Click);
            // 
            // stampaToolStripMenuItem
            // 
            resources.ApplyResources(this.stampaToolStripMenuItem, "stampaToolStripMenuItem");
            this.stampaToolStripMenuItem.Name = "stampaToolStripMenuItem";
            this.stampaToolStripMenuItem.Click += new System.EventHandler(this.printToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // esciToolStripMenuItem
            // 
            this.esciToolStripMenuItem.Name = "esciToolStripMenuItem";
            resources.ApplyResources(this.esciToolStripMenuItem, "esciToolStripMenuItem");
            this.esciToolStripMenuItem.Click += new System.EventHandler(this.quitToolStripMenuItem_Click);
            // 
            // databaseToolStripMenuItem
            // 
            this.databaseToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openLocalDBToolStripMenuItem,
            this.connectRemoteDBToolStripMenuItem,
            this.toolStripSeparator22,
            this.dbImportQuizToolStripMenuItem,
            this.dbExportQuizToolStripMenuItem,
            this.toolStripSeparator8,
            this.dbManagerToolStripMenuItem,
            this.assignQuizIDToolStripMenuItem,
            this.toolStripSeparator32,
            this.disconnectDBToolStripMenuItem});
            this.databaseToolStripMenuItem.Name = "databaseToolStripMenuItem";
            resources.ApplyResources(this.databaseToolStripMenuItem, "databaseToolStripMenuItem");
            this.databaseToolStripMenuItem.DropDownOpening += new System.EventHandler(this.databaseToolStripMenuItem_DropDownOpening);
            // 
            // openLocalDBToolStripMenuItem
            // 
            this.openLocalDBToolStripMenuItem.Name = "openLocalDBToolStripMenuItem";
            resources.ApplyResources(this.openLocalDBToolStripMenuItem, "openLocalDBToolStripMenuItem");
            this.openLocalDBToolStripMenuItem.Click += new System.EventHandler(this.openLocalDBToolStripMenuItem_Click);
            // 
            // connectRemoteDBToolStripMenuItem
            // 
            this.connectRemoteDBToolStripMenuItem.Name = "connectRemoteDBToolStripMenuItem";
            resources.ApplyResources(this.connectRemoteDBToolStripMenuItem, "connectRemoteDBToolStripMenuItem");
            this.connectRemoteDBToolStripMenuItem.Click += new System.EventHandler(this.connectRemoteDBToolStripMenuItem_Click);
            // 
            // toolStripSeparator22
            // 
            this.toolStripSeparator22.Name = "toolStripSeparator22";
            resources.ApplyResources(this.toolStripSeparator22, "toolStripSeparator22");
            // 
            // dbImportQuizToolStripMenuItem
            // 
            this.dbImportQuizToolStripMenuItem.Name = "dbImportQuizToolStripMenuItem";
            resources.ApplyResources(this.dbImportQuizToolStripMenuItem, "dbImportQuizToolStripMenuItem");
            this.dbImportQuizToolStripMenuItem.Click += new System.EventHandler(this.dbImportQuizToolStripMenuItem_Click);
            // 
            // dbExportQuizToolStripMenuItem
            // 
            this.dbExportQuizToolStripMenuItem.Name = "dbExportQuizToolStripMenuItem";
            resources.ApplyResources(this.dbExportQuizToolStripMenuItem, "dbExportQuizToolStripMenuItem");
            this.dbExportQuizToolStripMenuItem.Click += new System.EventHandler(this.dbExportQuizToolStripMenuItem_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
            // 
            // dbManagerToolStripMenuItem
            // 
            this.dbManagerToolStripMenuItem.Name = "dbManagerToolStripMenuItem";
            resources.ApplyResources(this.dbManagerToolStripMenuItem, "dbManagerToolStripMenuItem");
            this.dbManagerToolStripMenuItem.Click += new System.EventHandler(this.dbManagerToolStripMenuItem_Click);
            // 
            // assignQuizIDToolStripMenuItem
            // 
            this.assignQuizIDToolStripMenuItem.Name = "assignQuizIDToolStripMenuItem";
            resources.ApplyResources(this.assignQuizIDToolStripMenuItem, "assignQuizIDToolStripMenuItem");
            this.assignQuizIDToolStripMenuItem.Click += new System.EventHandler(this.assignQuizIDToolStripMenuItem_Click);
            // 
            // toolStripSeparator32
            // 
            this.toolStripSeparator32.Name = "toolStripSeparator32";
            resources.ApplyResources(this.toolStripSeparator32, "toolStripSeparator32");
            // 
            // disconnectDBToolStripMenuItem
            // 
            this.disconnectDBToolStripMenuItem.Name = "disconnectDBToolStripMenuItem";
            resources.ApplyResources(this.disconnectDBToolStripMenuItem, "disconnectDBToolStripMenuItem");
            this.disconnectDBToolStripMenuItem.Click += new System.EventHandler(this.disconnectDBToolStripMenuItem_Click);
            // 
            // modificaToolStripMenuItem
            // 
            this.modificaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.annullaToolStripMenuItem,
            this.toolStripSeparator9,
            this.tagliaToolStripMenuItem,
            this.copiaToolStripMenuItem,
            this.incollaToolStripMenuItem,
            this.eliminaToolStripMenuItem,
            this.selezionaTuttoToolStripMenuItem,
            this.toolStripSeparator10,
            this.trovaToolStripMenuItem,
            this.sostituisciToolStripMenuItem,
            this.toolStripSeparator28,
            this.convertTextIntoToolStripMenuItem});
            this.modificaToolStripMenuItem.Name = "modificaToolStripMenuItem";
            resources.ApplyResources(this.modificaToolStripMenuItem, "modificaToolStripMenuItem");
            // 
            // annullaToolStripMenuItem
            // 
            this.annullaToolStripMenuItem.Name = "annullaToolStripMenuItem";
            resources.ApplyResources(this.annullaToolStripMenuItem, "annullaToolStripMenuItem");
            this.annullaToolStripMenuItem.Click += new System.EventHandler(this.annullaToolStripMenuItem_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            resources.ApplyResources(this.toolStripSeparator9, "toolStripSeparator9");
            // 
            // tagliaToolStripMenuItem
            // 
            resources.ApplyResources(this.tagliaToolStripMenuItem, "tagliaToolStripMenuItem");
            this.tagliaToolStripMenuItem.Name = "tagliaToolStripMenuItem";
            this.tagliaToolStripMenuItem.Click += new System.EventHandler(this.tagliaToolStripMenuItem_Click);
            // 
            // copiaToolStripMenuItem
            // 
            resources.ApplyResources(this.copiaToolStripMenuItem, "copiaToolStripMenuItem");
            this.copiaToolStripMenuItem.Name = "copiaToolStripMenuItem";
            this.copiaToolStripMenuItem.Click += new System.EventHandler(this.copiaToolStripMenuItem_Click);
            // 
            // incollaToolStripMenuItem
            // 
            resources.ApplyResources(this.incollaToolStripMenuItem, "incollaToolStripMenuItem");
            this.incollaToolStripMenuItem.Name = "incollaToolStripMenuItem";
            this.incollaToolStripMenuItem.Click += new System.EventHandler(this.incollaToolStripMenuItem_Click);
            // 
            // eliminaToolStripMenuItem
            // 
            resources.ApplyResources(this.eliminaToolStripMenuItem, "eliminaToolStripMenuItem");
            this.eliminaToolStripMenuItem.Name = "eliminaToolStripMenuItem";
            this.eliminaToolStripMenuItem.Click += new System.EventHandler(this.eliminaToolStripMenuItem_Click);
            // 
            // selezionaTuttoToolStripMenuItem
            // 
            this.selezionaTuttoToolStripMenuItem.Name = "selezionaTuttoToolStripMenuItem";
            resources.ApplyResources(this.selezionaTuttoToolStripMenuItem, "selezionaTuttoToolStripMenuItem");
            this.selezionaTuttoToolStripMenuItem.Click += new System.EventHandler(this.selezionaTuttoToolStripMenuItem_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            resources.ApplyResources(this.toolStripSeparator10, "toolStripSeparator10");
            // 
            // trovaToolStripMenuItem
            // 
            resources.ApplyResources(this.trovaToolStripMenuItem, "trovaToolStripMenuItem");
            this.trovaToolStripMenuItem.Name = "trovaToolStripMenuItem";
            this.trovaToolStripMenuItem.Click += new System.EventHandler(this.trovaToolStripMenuItem_Click);
            // 
            // sostituisciToolStripMenuItem
            // 
            this.sostituisciToolStripMenuItem.Name = "sostituisciToolStripMenuItem";
            resources.ApplyResources(this.sostituisciToolStripMenuItem, "sostituisciToolStripMenuItem");
            this.sostituisciToolStripMenuItem.Click += new System.EventHandler(this.sostituisciToolStripMenuItem_Click);
            // 
            // toolStripSeparator28
            // 
            this.toolStripSeparator28.Name = "toolStripSeparator28";
            resources.ApplyResources(this.toolStripSeparator28, "toolStripSeparator28");
            // 
            // convertTextIntoToolStripMenuItem
            // 
            this.convertTextIntoToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.convertToRTFToolStripMenuItem,
            this.convertToHtmlToolStripMenuItem,
            this.convertToPlainTextToolStripMenuItem});
            this.convertTextIntoToolStripMenuItem.Name = "convertTextIntoToolStripMenuItem";
            resources.ApplyResources(this.convertTextIntoToolStripMenuItem, "convertTextIntoToolStripMenuItem");
            // 
            // convertToRTFToolStripMenuItem
            // 
            this.convertToRTFToolStripMenuItem.Name = "convertToRTFToolStripMenuItem";
            resources.ApplyResources(this.convertToRTFToolStripMenuItem, "convertToRTFToolStripMenuItem");
            this.convertToRTFToolStripMenuItem.Click += new System.EventHandler(this.convertToRTFToolStripMenuItem_Click);
            // 
            // convertToHtmlToolStripMenuItem
            // 
            this.convertToHtmlToolStripMenuItem.Name = "convertToHtmlToolStripMenuItem";
            resources.ApplyResources(this.convertToHtmlToolStripMenuItem, "convertToHtmlToolStripMenuItem");
            this.convertToHtmlToolStripMenuItem.Click += new System.EventHandler(this.convertToHtmlToolStripMenuItem_Click);
            // 
            // convertToPlainTextToolStripMenuItem
            // 
            this.convertToPlainTextToolStripMenuItem.Name = "convertToPlainTextToolStripMenuItem";
            resources.ApplyResources(this.convertToPlainTextToolStripMenuItem, "convertToPlainTextToolStripMenuItem");
            this.convertToPlainTextToolStripMenuItem.Click += new System.EventHandler(this.convertToPlainTextToolStripMenuItem_Click);
            // 
            // documentoToolStripMenuItem
            // 
            this.documentoToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.stileDocumentoToolStripMenuItem,
            this.toolStripSeparator17,
            this.nuovoStileToolStripMenuItem,
            this.apriStileToolStripMenuItem,
            this.salvaStileToolStripMenuItem,
            this.toolStripSeparator16,
            this.commentoInizialeToolStripMenuItem,
            this.commentoFinaleToolStripMenuItem});
            this.documentoToolStripMenuItem.Name = "documentoToolStripMenuItem";
            resources.ApplyResources(this.documentoToolStripMenuItem, "documentoToolStripMenuItem");
            // 
            // stileDocumentoToolStripMenuItem
            // 
            this.stileDocumentoToolStripMenuItem.Name = "stileDocumentoToolStripMenuItem";
            resources.ApplyResources(this.stileDocumentoToolStripMenuItem, "stileDocumentoToolStripMenuItem");
            this.stileDocumentoToolStripMenuItem.Click += new System.EventHandler(this.stileDocumentoToolStripMenuItem_Click);
            // 
            // toolStripSeparator17
            // 
            this.toolStripSeparator17.Name = "toolStripSeparator17";
            resources.ApplyResources(this.toolStripSeparator17, "toolStripSeparator17");
            // 
            // nuovoStileToolStripMenuItem
            // 
            this.nuovoStileToolStripMenuItem.Name = "nuovoStileToolStripMenuItem";
            resources.ApplyResources(this.nuovoStileToolStripMenuItem, "nuovoStileToolStripMenuItem");
            this.nuovoStileToolStripMenuItem.Click += new System.EventHandler(this.nuovoStileToolStripMenuItem_Click);
            // 
            // apriStileToolStripMenuItem
            // 
            this.apriStileToolStripMenuItem.Name = "apriStileToolStripMenuItem";
            resources.ApplyResources(this.apriStileToolStripMenuItem, "apriStileToolStripMenuItem");
            this.apriStileToolStripMenuItem.Click += new System.EventHandler(this.apriStileToolStripMenuItem_Click);
            // 
            // salvaStileToolStripMenuItem
            // 
            this.salvaStileToolStripMenuItem.Name = "salvaStileToolStripMenuItem";
            resources.ApplyResources(this.salvaStileToolStripMenuItem, "salvaStileToolStripMenuItem");
            this.salvaStileToolStripMenuItem.Click += new System.EventHandler(this.salvaStileToolStripMenuItem_Click);
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            resources.ApplyResources(this.toolStripSeparator16, "toolStripSeparator16");
            // 
            // commentoInizialeToolStripMenuItem
            // 
            this.commentoInizialeToolStripMenuItem.Name = "commentoInizialeToolStripMenuItem";
            resources.ApplyResources(this.commentoInizialeToolStripMenuItem, "commentoInizialeToolStripMenuItem");
            this.commentoInizialeToolStripMenuItem.Click += new System.EventHandler(this.commentoInizialeToolStripMenuItem_Click);
            // 
            // commentoFinaleToolStripMenuItem
            // 
            this.commentoFinaleToolStripMenuItem.Name = "commentoFinaleToolStripMenuItem";
            resources.ApplyResources(this.commentoFinaleToolStripMenuItem, "commentoFinaleToolStripMenuItem");
            this.commentoFinaleToolStripMenuItem.Click += new System.EventHandler(this.commentoFinaleToolStripMenuItem_Click);
            // 
            // quizToolStripMenuItem
            // 
            this.quizToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.creaQuizInHTMLToolStripMenuItem,
            this.stampaQuizToolStripMenuItem,
            this.eseguiQuizToolStripMenuItem,
            this.pubblicaQuizToolStripMenuItem,
            this.risultatiQuizToolStripMenuItem,
            this.toolStripSeparator11,
            this.manageCustomQstToolStripMenuItem,
            this.propertiesQuizToolStripMenuItem});
            this.quizToolStripMenuItem.Name = "quizToolStripMenuItem";
            resources.ApplyResources(this.quizToolStripMenuItem, "quizToolStripMenuItem");
            // 
            // creaQuizInHTMLToolStripMenuItem
            // 
            resources.ApplyResources(this.creaQuizInHTMLToolStripMenuItem, "creaQuizInHTMLToolStripMenuItem");
            this.creaQuizInHTMLToolStripMenuItem.Name = "creaQuizInHTMLToolStripMenuItem";
            this.creaQuizInHTMLToolStripMenuItem.Click += new System.EventHandler(this.creaQuizInHTMLToolStripMenuItem_Click);
            // 
            // stampaQuizToolStripMenuItem
            // 
            this.stampaQuizToolStripMenuItem.Name = "stampaQuizToolStripMenuItem";
            resources.ApplyResources(this.stampaQuizToolStripMenuItem, "stampaQuizToolStripMenuItem");
            this.stampaQuizToolStripMenuItem.Click += new System.EventHandler(this.stampaQuizToolStripMenuItem_Click);
            // 
            // eseguiQuizToolStripMenuItem
            // 
            resources.ApplyResources(this.eseguiQuizToolStripMenuItem, "eseguiQuizToolStripMenuItem");
            this.eseguiQuizToolStripMenuItem.Name = "eseguiQuizToolStripMenuItem";
            this.eseguiQuizToolStripMenuItem.Click += new System.EventHandler(this.eseguiQuizToolStripMenuItem_Click);
            // 
            // pubblicaQuizToolStripMenuItem
            // 
            this.pubblicaQuizToolStripMenuItem.Image = global::QuizFaber.Properties.Resources.world;
            this.pubblicaQuizToolStripMenuItem.Name = "pubblicaQuizToolStripMenuItem";
            resources.ApplyResources(this.pubblicaQuizToolStripMenuItem, "pubblicaQuizToolStripMenuItem");
            this.pubblicaQuizToolStripMenuItem.Click += new System.EventHandler(this.pubblicaQuizToolStripMenuItem_Click);
            // 
            // risultatiQuizToolStripMenuItem
            // 
            this.risultatiQuizToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.readLocalResultToolStripMenuItem,
            this.readResultsToolStripMenuItem,
            this.leggiRisultatiDalFileDiLogToolStripMenuItem});
            this.risultatiQuizToolStripMenuItem.Name = "risultatiQuizToolStripMenuItem";
            resources.ApplyResources(this.risultatiQuizToolStripMenuItem, "risultatiQuizToolStripMenuItem");
            this.risultatiQuizToolStripMenuItem.DropDownOpening += new System.EventHandler(this.risultatiQuizToolStripMenuItem_DropDownOpening);
            // 
            // readLocalResultToolStripMenuItem
            // 
            this.readLocalResultToolStripMenuItem.Name = "readLocalResultToolStripMenuItem";
            resources.ApplyResources(this.readLocalResultToolStripMenuItem, "readLocalResultToolStripMenuItem");
            this.readLocalResultToolStripMenuItem.Click += new System.EventHandler(this.readLocalResultToolStripMenuItem_Click);
            // 
            // readResultsToolStripMenuItem
            // 
            this.readResultsToolStripMenuItem.Name = "readResultsToolStripMenuItem";
            resources.ApplyResources(this.readResultsToolStripMenuItem, "readResultsToolStripMenuItem");
            this.readResultsToolStripMenuItem.Click += new System.EventHandler(this.readResultsToolStripMenuItem_Click);
            // 
            // leggiRisultatiDalFileDiLogToolStripMenuItem
            // 
            this.leggiRisultatiDalFileDiLogToolStripMenuItem.Name = "leggiRisultatiDalFileDiLogToolStripMenuItem";
            resources.ApplyResources(this.leggiRisultatiDalFileDiLogToolStripMenuItem, "leggiRisultatiDalFileDiLogToolStripMenuItem");
            this.leggiRisultatiDalFileDiLogToolStripMenuItem.Click += new System.EventHandler(this.leggiRisultatiDalFileDiLogToolStripMenuItem_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            resources.ApplyResources(this.toolStripSeparator11, "toolStripSeparator11");
            // 
            // manageCustomQstToolStripMenuItem
            // 
            this.manageCustomQstToolStripMenuItem.Image = global::QuizFaber.Properties.Resources.custom_type;
            this.manageCustomQstToolStripMenuItem.Name = "manageCustomQstToolStripMenuItem";
            resources.ApplyResources(this.manageCustomQstToolStripMenuItem, "manageCustomQstToolStripMenuItem");
            this.manageCustomQstToolStripMenuItem.Click += new System.EventHandler(this.manageCustomQstToolStripMenuItem_Click);
            // 
            // propertiesQuizToolStripMenuItem
            // 
            resources.ApplyResources(this.propertiesQuizToolStripMenuItem, "propertiesQuizToolStripMenuItem");
            this.propertiesQuizToolStripMenuItem.Name = "propertiesQuizToolStripMenuItem";
            this.propertiesQuizToolStripMenuItem.Click += new System.EventHandler(this.propertiesQuizToolStripMenuItem_Click);
            // 
            // strumentiToolStripMenuItem
            // 
            this.strumentiToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.serverSalvataggioRisultatiToolStripMenuItem,
            this.toolStripSeparator12,
            this.cambiaLinguaToolStripMenuItem,
            this.opzioniToolStripMenuItem});
            this.strumentiToolStripMenuItem.Name = "strumentiToolStripMenuItem";
            resources.ApplyResources(this.strumentiToolStripMenuItem, "strumentiToolStripMenuItem");
            // 
            // serverSalvataggioRisultatiToolStripMenuItem
            // 
            this.serverSalvataggioRisultatiToolStripMenuItem.Name = "serverSalvataggioRisultatiToolStripMenuItem";
            resources.ApplyResources(this.serverSalvataggioRisultatiToolStripMenuItem, "serverSalvataggioRisultatiToolStripMenuItem");
            this.serverSalvataggioRisultatiToolStripMenuItem.Click += new System.EventHandler(this.serverSalvataggioRisultatiToolStripMenuItem_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            resources.ApplyResources(this.toolStripSeparator12, "toolStripSeparator12");
            // 
            // cambiaLinguaToolStripMenuItem
            // 
            this.cambiaLinguaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.englishToolStripMenuItem,
            this.italianoToolStripMenuItem,
            this.portuguêsToolStripMenuItem});
            this.cambiaLinguaToolStripMenuItem.Name = "cambiaLinguaToolStripMenuItem";
            resources.ApplyResources(this.cambiaLinguaToolStripMenuItem, "cambiaLinguaToolStripMenuItem");
            this.cambiaLinguaToolStripMenuItem.DropDownOpened += new System.EventHandler(this.cambiaLinguaToolStripMenuItem_DropDownOpened);
            // 
            // englishToolStripMenuItem
            // 
            this.englishToolStripMenuItem.Name = "englishToolStripMenuItem";
            resources.ApplyResources(this.englishToolStripMenuItem, "englishToolStripMenuItem");
            this.englishToolStripMenuItem.Click += new System.EventHandler(this.englishToolStripMenuItem_Click);
            // 
            // italianoToolStripMenuItem
            // 
            this.italianoToolStripMenuItem.Name = "italianoToolStripMenuItem";
            resources.ApplyResources(this.italianoToolStripMenuItem, "italianoToolStripMenuItem");
            this.italianoToolStripMenuItem.Click += new System.EventHandler(this.italianoToolStripMenuItem_Click);
            // 
            // portuguêsToolStripMenuItem
            // 
            this.portuguêsToolStripMenuItem.Name = "portuguêsToolStripMenuItem";
            resources.ApplyResources(this.portuguêsToolStripMenuItem, "portuguêsToolStripMenuItem");
            this.portuguêsToolStripMenuItem.Click += new System.EventHandler(this.portuguêsToolStripMenuItem_Click);
            // 
            // opzioniToolStripMenuItem
            // 
            this.opzioniToolStripMenuItem.Name = "opzioniToolStripMenuItem";
            resources.ApplyResources(this.opzioniToolStripMenuItem, "opzioniToolStripMenuItem");
            this.opzioniToolStripMenuItem.Click += new System.EventHandler(this.settingsToolStripMenuItem_Click);
            // 
            // helpStripMenuItem1
            // 
            this.helpStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.istruzioniToolStripMenuItem,
            this.tipOfTheDayToolStripMenuItem,
            this.toolStripSeparator4,
            this.quizFaberWebSiteToolStripMenuItem,
            this.paginaFacebookDiQuizFaberToolStripMenuItem,
            this.cercaAggiornamentiOnlineToolStripMenuItem,
            this.toolStripSeparator27,
            this.donateToolStripMenuItem,
            this.informazioniSuQuizFaberToolStripMenuItem});
            this.helpStripMenuItem1.Name = "helpStripMenuItem1";
            resources.ApplyResources(this.helpStripMenuItem1, "helpStripMenuItem1");
            this.helpStripMenuItem1.DropDownOpening += new System.EventHandler(this.helpStripMenuItem1_DropDownOpening);
            // 
            // istruzioniToolStripMenuItem
            // 
            resources.ApplyResources(this.istruzioniToolStripMenuItem, "istruzioniToolStripMenuItem");
            this.istruzioniToolStripMenuItem.Name = "istruzioniToolStripMenuItem";
            this.istruzioniToolStripMenuItem.Click += new System.EventHandler(this.istruzioniToolStripMenuItem_Click);
            // 
            // tipOfTheDayToolStripMenuItem
            // 
            this.tipOfTheDayToolStripMenuItem.Name = "tipOfTheDayToolStripMenuItem";
            resources.ApplyResources(this.tipOfTheDayToolStripMenuItem, "tipOfTheDayToolStripMenuItem");
            this.tipOfTheDayToolStripMenuItem.Click += new System.EventHandler(this.tipOfTheDayToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // quizFaberWebSiteToolStripMenuItem
            // 
            this.quizFaberWebSiteToolStripMenuItem.Name = "quizFaberWebSiteToolStripMenuItem";
            resources.ApplyResources(this.quizFaberWebSiteToolStripMenuItem, "quizFaberWebSiteToolStripMenuItem");
            this.quizFaberWebSiteToolStripMenuItem.Click += new System.EventHandler(this.quizFaberWebSiteToolStripMenuItem_Click);
            // 
            // paginaFacebookDiQuizFaberToolStripMenuItem
            // 
            this.paginaFacebookDiQuizFaberToolStripMenuItem.Name = "paginaFacebookDiQuizFaberToolStripMenuItem";
            resources.ApplyResources(this.paginaFacebookDiQuizFaberToolStripMenuItem, "paginaFacebookDiQuizFaberToolStripMenuItem");
            this.paginaFacebookDiQuizFaberToolStripMenuItem.Click += new System.EventHandler(this.paginaFacebookDiQuizFaberToolStripMenuItem_Click);
            // 
            // cercaAggiornamentiOnlineToolStripMenuItem
            // 
            this.cercaAggiornamentiOnlineToolStripMenuItem.Name = "cercaAggiornamentiOnlineToolStripMenuItem";
            resources.ApplyResources(this.cercaAggiornamentiOnlineToolStripMenuItem, "cercaAggiornamentiOnlineToolStripMenuItem");
            this.cercaAggiornamentiOnlineToolStripMenuItem.Click += new System.EventHandler(this.cercaAggiornamentiOnlineToolStripMenuItem_Click);
            // 
            // toolStripSeparator27
            // 
            this.toolStripSeparator27.Name = "toolStripSeparator27";
            resources.ApplyResources(this.toolStripSeparator27, "toolStripSeparator27");
            // 
            // donateToolStripMenuItem
            // 
            this.donateToolStripMenuItem.Name = "donateToolStripMenuItem";
            resources.ApplyResources(this.donateToolStripMenuItem, "donateToolStripMenuItem");
            this.donateToolStripMenuItem.Click += new System.EventHandler(this.donateToolStripMenuItem_Click);
            // 
            // informazioniSuQuizFaberToolStripMenuItem
            // 
            this.informazioniSuQuizFaberToolStripMenuItem.Name = "informazioniSuQuizFaberToolStripMenuItem";
            resources.ApplyResources(this.informazioniSuQuizFaberToolStripMenuItem, "informazioniSuQuizFaberToolStripMenuItem");
            this.informazioniSuQuizFaberToolStripMenuItem.Click += new System.EventHandler(this.aboutQuizFaberToolStripMenuItem_Click);
            // 
            // labelTitle
            // 
            resources.ApplyResources(this.labelTitle, "labelTitle");
            this.labelTitle.Name = "labelTitle";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripButton,
            this.openToolStripButton,
            this.saveToolStripButton,
            this.printToolStripButton,
            this.toolStripSeparator,
            this.cutToolStripButton,
            this.copyToolStripButton,
            this.pasteToolStripButton,
            this.deleteToolStripButton,
            this.findToolStripButton,
            this.toolStripSeparator6,
            this.customTypesToolStripButton,
            this.toolStripSeparator5,
            this.propertiesToolStripButton,
            this.createTooStripButton,
            this.runToolStripButton,
            this.worldToolStripButton,
            this.toolStripSeparator7,
            this.helpToolStripButton});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            // 
            // newToolStripButton
            // 
            this.newToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.newToolStripButton, "newToolStripButton");
            this.newToolStripButton.Name = "newToolStripButton";
            this.newToolStripButton.Click += new System.EventHandler(this.newToolStripButton_Click);
            // 
            // openToolStripButton
            // 
            this.openToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.openToolStripButton, "openToolStripButton");
            this.openToolStripButton.Name = "openToolStripButton";
            this.openToolStripButton.Click += new System.EventHandler(this.openToolStripButton_Click);
            // 
            // saveToolStripButton
            // 
            this.saveToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.saveToolStripButton, "saveToolStripButton");
            this.saveToolStripButton.Name = "saveToolStripButton";
            this.saveToolStripButton.Click += new System.EventHandler(this.saveToolStripButton_Click);
            // 
            // printToolStripButton
            // 
            this.printToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.printToolStripButton, "printToolStripButton");
            this.printToolStripButton.Name = "printToolStripButton";
            this.printToolStripButton.Click += new System.EventHandler(this.printToolStripButton_Click);
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Name = "toolStripSeparator";
            resources.ApplyResources(this.toolStripSeparator, "toolStripSeparator");
            // 
            // cutToolStripButton
            // 
            this.cutToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.cutToolStripButton, "cutToolStripButton");
            this.cutToolStripButton.Name = "cutToolStripButton";
            this.cutToolStripButton.Click += new System.EventHandler(this.cutToolStripButton_Click);
            // 
            // copyToolStripButton
            // 
            this.copyToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.copyToolStripButton, "copyToolStripButton");
            this.copyToolStripButton.Name = "copyToolStripButton";
            this.copyToolStripButton.Click += new System.EventHandler(this.copyToolStripButton_Click);
            // 
            // pasteToolStripButton
            // 
            this.pasteToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.pasteToolStripButton, "pasteToolStripButton");
            this.pasteToolStripButton.Name = "pasteToolStripButton";
            this.pasteToolStripButton.Click += new System.EventHandler(this.pasteToolStripButton_Click);
            // 
            // deleteToolStripButton
            // 
            this.deleteToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.deleteToolStripButton, "deleteToolStripButton");
            this.deleteToolStripButton.Name = "deleteToolStripButton";
            this.deleteToolStripButton.Click += new System.EventHandler(this.deleteToolStripButton_Click);
            // 
            // findToolStripButton
            // 
            this.findToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.findToolStripButton, "findToolStripButton");
            this.findToolStripButton.Name = "findToolStripButton";
            this.findToolStripButton.Click += new System.EventHandler(this.findToolStripButton_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // customTypesToolStripButton
            // 
            this.customTypesToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.customTypesToolStripButton.Image = global::QuizFaber.Properties.Resources.custom_type;
            resources.ApplyResources(this.customTypesToolStripButton, "customTypesToolStripButton");
            this.customTypesToolStripButton.Name = "customTypesToolStripButton";
            this.customTypesToolStripButton.Click += new System.EventHandler(this.customTypesToolStripButton_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // propertiesToolStripButton
            // 
            this.propertiesToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.propertiesToolStripButton, "propertiesToolStripButton");
            this.propertiesToolStripButton.Name = "propertiesToolStripButton";
            this.propertiesToolStripButton.Click += new System.EventHandler(this.propertiesToolStripButton_Click);
            // 
            // createTooStripButton
            // 
            this.createTooStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.createTooStripButton, "createTooStripButton");
            this.createTooStripButton.Name = "createTooStripButton";
            this.createTooStripButton.Click += new System.EventHandler(this.createTooStripButton_Click);
            // 
            // runToolStripButton
            // 
            this.runToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.runToolStripButton, "runToolStripButton");
            this.runToolStripButton.Name = "runToolStripButton";
            this.runToolStripButton.Click += new System.EventHandler(this.runToolStripButton_Click);
            // 
            // worldToolStripButton
            // 
            this.worldToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.worldToolStripButton, "worldToolStripButton");
            this.worldToolStripButton.Name = "worldToolStripButton";
            this.worldToolStripButton.Click += new System.EventHandler(this.worldToolStripButton_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            // 
            // helpToolStripButton
            // 
            this.helpToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.helpToolStripButton, "helpToolStripButton");
            this.helpToolStripButton.Name = "helpToolStripButton";
            this.helpToolStripButton.Click += new System.EventHandler(this.helpToolStripButton_Click);
            // 
            // panelTitle
            // 
            resources.ApplyResources(this.panelTitle, "panelTitle");
            this.panelTitle.Controls.Add(this.tbTitle);
            this.panelTitle.Controls.Add(this.labelTitle);
            this.panelTitle.Name = "panelTitle";
            // 
            // tbTitle
            // 
            this.tbTitle.AllowDrop = true;
            resources.ApplyResources(this.tbTitle, "tbTitle");
            this.tbTitle.HiglightColor = Khendys.Controls.RtfColor.White;
            this.tbTitle.Name = "tbTitle";
            this.tbTitle.TextColor = Khendys.Controls.RtfColor.Black;
            this.tbTitle.TextChanged += new System.EventHandler(this.tbTitle_TextChanged);
            this.tbTitle.Enter += new System.EventHandler(this.tbTitle_Enter);
            this.tbTitle.Leave += new System.EventHandler(this.tbTitle_Leave);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnQFServer,
            this.btnDatabase,
            this.btnLogEventCtrl,
            this.toolStripProgressBar1,
            this.btnCancel,
            this.toolStripStatusLabel});
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Name = "statusStrip1";
            // 
            // btnQFServer
            // 
            this.btnQFServer.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnQFServer.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnQFServer.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.startServerToolStripMenuItem,
            this.stopServerToolStripMenuItem,
            this.toolStripSeparator23,
            this.configServerToolStripMenuItem,
            this.viewQuizResultsToolStripMenuItem,
            this.toolStripSeparator24,
            this.exitServerToolStripMenuItem});
            this.btnQFServer.Image = global::QuizFaber.Properties.Resources.status_semaphore_red;
            resources.ApplyResources(this.btnQFServer, "btnQFServer");
            this.btnQFServer.Name = "btnQFServer";
            this.btnQFServer.DropDownOpening += new System.EventHandler(this.btnQFServer_DropDownOpening);
            // 
            // startServerToolStripMenuItem
            // 
            this.startServerToolStripMenuItem.Name = "startServerToolStripMenuItem";
            resources.ApplyResources(this.startServerToolStripMenuItem, "startServerToolStripMenuItem");
            this.startServerToolStripMenuItem.Click += new System.EventHandler(this.startServerToolStripMenuItem_Click);
            // 
            // stopServerToolStripMenuItem
            // 
            this.stopServerToolStripMenuItem.Name = "stopServerToolStripMenuItem";
            resources.ApplyResources(this.stopServerToolStripMenuItem, "stopServerToolStripMenuItem");
            this.stopServerToolStripMenuItem.Click += new System.EventHandler(this.stopServerToolStripMenuItem_Click);
            // 
            // toolStripSeparator23
            // 
            this.toolStripSeparator23.Name = "toolStripSeparator23";
            resources.ApplyResources(this.toolStripSeparator23, "toolStripSeparator23");
            // 
            // configServerToolStripMenuItem
            // 
            this.configServerToolStripMenuItem.Name = "configServerToolStripMenuItem";
            resources.ApplyResources(this.configServerToolStripMenuItem, "configServerToolStripMenuItem");
            this.configServerToolStripMenuItem.Click += new System.EventHandler(this.configServerToolStripMenuItem_Click);
            // 
            // viewQuizResultsToolStripMenuItem
            // 
            this.viewQuizResultsToolStripMenuItem.Name = "viewQuizResultsToolStripMenuItem";
            resources.ApplyResources(this.viewQuizResultsToolStripMenuItem, "viewQuizResultsToolStripMenuItem");
            this.viewQuizResultsToolStripMenuItem.Click += new System.EventHandler(this.showRisultatiDelQuizToolStripMenuItem_Click);
            // 
            // toolStripSeparator24
            // 
            this.toolStripSeparator24.Name = "toolStripSeparator24";
            resources.ApplyResources(this.toolStripSeparator24, "toolStripSeparator24");
            // 
            // exitServerToolStripMenuItem
            // 
            this.exitServerToolStripMenuItem.Name = "exitServerToolStripMenuItem";
            resources.ApplyResources(this.exitServerToolStripMenuItem, "exitServerToolStripMenuItem");
            this.exitServerToolStripMenuItem.Click += new System.EventHandler(this.exitServerToolStripMenuItem_Click);
            // 
            // btnDatabase
            // 
            this.btnDatabase.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDatabase.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripOpenLocalDb,
            this.toolStripOpenRemoteDb,
            this.toolStripSeparator30,
            this.toolStripCloseDB});
            this.btnDatabase.Image = global::QuizFaber.Properties.Resources.database_icon_gray;
            resources.ApplyResources(this.btnDatabase, "btnDatabase");
            this.btnDatabase.Name = "btnDatabase";
            this.btnDatabase.DropDownOpening += new System.EventHandler(this.btnDatabase_DropDownOpening);
            // 
            // toolStripOpenLocalDb
            // 
            this.toolStripOpenLocalDb.Name = "toolStripOpenLocalDb";
            resources.ApplyResources(this.toolStripOpenLocalDb, "toolStripOpenLocalDb");
            this.toolStripOpenLocalDb.Click += new System.EventHandler(this.toolStripOpenLocalDb_Click);
            // 
            // toolStripOpenRemoteDb
            // 
            this.toolStripOpenRemoteDb.Name = "toolStripOpenRemoteDb";
            resources.ApplyResources(this.toolStripOpenRemoteDb, "toolStripOpenRemoteDb");
            this.toolStripOpenRemoteDb.Click += new System.EventHandler(this.toolStripOpenRemoteDb_Click);
            // 
            // toolStripSeparator30
            // 
            this.toolStripSeparator30.Name = "toolStripSeparator30";
            resources.ApplyResources(this.toolStripSeparator30, "toolStripSeparator30");
            // 
            // toolStripCloseDB
            // 
            this.toolStripCloseDB.Name = "toolStripCloseDB";
            resources.ApplyResources(this.toolStripCloseDB, "toolStripCloseDB");
            this.toolStripCloseDB.Click += new System.EventHandler(this.toolStripCloseDB_Click);
            // 
            // btnLogEventCtrl
            // 
            this.btnLogEventCtrl.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnLogEventCtrl.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.serverConsoleToolStripMenuItem1,
            this.toolStripSeparator13,
            this.enableLoggingToolStripMenuItem,
            this.showLogEventsToolStripMenuItem,
            this.toolStripSeparator18,
            this.verbosityToolStripMenuItem,
            this.toolStripSeparator19,
            this.clearAllEventsToolStripMenuItem});
            this.btnLogEventCtrl.Image = global::QuizFaber.Properties.Resources.control;
            resources.ApplyResources(this.btnLogEventCtrl, "btnLogEventCtrl");
            this.btnLogEventCtrl.Name = "btnLogEventCtrl";
            // 
            // serverConsoleToolStripMenuItem1
            // 
            this.serverConsoleToolStripMenuItem1.Name = "serverConsoleToolStripMenuItem1";
            resources.ApplyResources(this.serverConsoleToolStripMenuItem1, "serverConsoleToolStripMenuItem1");
            this.serverConsoleToolStripMenuItem1.Click += new System.EventHandler(this.serverConsoleToolStripMenuItem_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            resources.ApplyResources(this.toolStripSeparator13, "toolStripSeparator13");
            // 
            // enableLoggingToolStripMenuItem
            // 
            this.enableLoggingToolStripMenuItem.Checked = true;
            this.enableLoggingToolStripMenuItem.CheckOnClick = true;
            this.enableLoggingToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.enableLoggingToolStripMenuItem.Name = "enableLoggingToolStripMenuItem";
            resources.ApplyResources(this.enableLoggingToolStripMenuItem, "enableLoggingToolStripMenuItem");
            this.enableLoggingToolStripMenuItem.CheckStateChanged += new System.EventHandler(this.enableLoggingToolStripMenuItem_CheckStateChanged);
            // 
            // showLogEventsToolStripMenuItem
            // 
            this.showLogEventsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ShowLogGUIMenuItem,
            this.ShowLogServerMenuItem});
            this.showLogEventsToolStripMenuItem.Name = "showLogEventsToolStripMenuItem";
            resources.ApplyResources(this.showLogEventsToolStripMenuItem, "showLogEventsToolStripMenuItem");
            // 
            // ShowLogGUIMenuItem
            // 
            this.ShowLogGUIMenuItem.Name = "ShowLogGUIMenuItem";
            resources.ApplyResources(this.ShowLogGUIMenuItem, "ShowLogGUIMenuItem");
            this.ShowLogGUIMenuItem.Click += new System.EventHandler(this.showLogGUIMenuItem_Click);
            // 
            // ShowLogServerMenuItem
            // 
            this.ShowLogServerMenuItem.Name = "ShowLogServerMenuItem";
            resources.ApplyResources(this.ShowLogServerMenuItem, "ShowLogServerMenuItem");
            this.ShowLogServerMenuItem.Click += new System.EventHandler(this.showLogServerMenuItem_Click);
            // 
            // toolStripSeparator18
            // 
            this.toolStripSeparator18.Name = "toolStripSeparator18";
            resources.ApplyResources(this.toolStripSeparator18, "toolStripSeparator18");
            // 
            // verbosityToolStripMenuItem
            // 
            this.verbosityToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fullVerbosityToolStripMenuItem,
            this.onlyWarningsAndErrosToolStripMenuItem,
            this.onlyErrorsToolStripMenuItem,
            this.debugVerbosityToolStripMenuItem});
            this.verbosityToolStripMenuItem.Name = "verbosityToolStripMenuItem";
            resources.ApplyResources(this.verbosityToolStripMenuItem, "verbosityToolStripMenuItem");
            this.verbosityToolStripMenuItem.DropDownOpened += new System.EventHandler(this.verbosityToolStripMenuItem_DropDownOpened);
            // 
            // fullVerbosityToolStripMenuItem
            // 
            this.fullVerbosityToolStripMenuItem.CheckOnClick = true;
            this.fullVerbosityToolStripMenuItem.Name = "fullVerbosityToolStripMenuItem";
            resources.ApplyResources(this.fullVerbosityToolStripMenuItem, "fullVerbosityToolStripMenuItem");
            this.fullVerbosityToolStripMenuItem.Click += new System.EventHandler(this.fullVerbosityToolStripMenuItem_Click);
            // 
            // onlyWarningsAndErrosToolStripMenuItem
            // 
            this.onlyWarningsAndErrosToolStripMenuItem.CheckOnClick = true;
            this.onlyWarningsAndErrosToolStripMenuItem.Name = "onlyWarningsAndErrosToolStripMenuItem";
            resources.ApplyResources(this.onlyWarningsAndErrosToolStripMenuItem, "onlyWarningsAndErrosToolStripMenuItem");
            this.onlyWarningsAndErrosToolStripMenuItem.Click += new System.EventHandler(this.onyWarningsAndErrosToolStripMenuItem_Click);
            // 
            // onlyErrorsToolStripMenuItem
            // 
            this.onlyErrorsToolStripMenuItem.CheckOnClick = true;
            this.onlyErrorsToolStripMenuItem.Name = "onlyErrorsToolStripMenuItem";
            resources.ApplyResources(this.onlyErrorsToolStripMenuItem, "onlyErrorsToolStripMenuItem");
            this.onlyErrorsToolStripMenuItem.Click += new System.EventHandler(this.onlyErrorsToolStripMenuItem_Click);
            // 
            // debugVerbosityToolStripMenuItem
            // 
            this.debugVerbosityToolStripMenuItem.CheckOnClick = true;
            this.debugVerbosityToolStripMenuItem.Name = "debugVerbosityToolStripMenuItem";
            resources.ApplyResources(this.debugVerbosityToolStripMenuItem, "debugVerbosityToolStripMenuItem");
            this.debugVerbosityToolStripMenuItem.Click += new System.EventHandler(this.debugVerbosityToolStripMenuItem_Click);
            // 
            // toolStripSeparator19
            // 
            this.toolStripSeparator19.Name = "toolStripSeparator19";
            resources.ApplyResources(this.toolStripSeparator19, "toolStripSeparator19");
            // 
            // clearAllEventsToolStripMenuItem
            // 
            this.clearAllEventsToolStripMenuItem.Name = "clearAllEventsToolStripMenuItem";
            resources.ApplyResources(this.clearAllEventsToolStripMenuItem, "clearAllEventsToolStripMenuItem");
            this.clearAllEventsToolStripMenuItem.Click += new System.EventHandler(this.clearAllEventsToolStripMenuItem_Click);
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            resources.ApplyResources(this.toolStripProgressBar1, "toolStripProgressBar1");
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.ButtonClick += new System.EventHandler(this.btnCancel_ButtonClick);
            // 
            // toolStripStatusLabel
            // 
            this.toolStripStatusLabel.Name = "toolStripStatusLabel";
            resources.ApplyResources(this.toolStripStatusLabel, "toolStripStatusLabel");
            // 
            // backgroundLoader
            // 
            this.backgroundLoader.WorkerReportsProgress = true;
            this.backgroundLoader.WorkerSupportsCancellation = true;
            this.backgroundLoader.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundLoader_DoWork);
            this.backgroundLoader.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundLoader_ProgressChanged);
            this.backgroundLoader.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundLoader_RunWorkerCompleted);
            // 
            // mainPanel
            // 
            resources.ApplyResources(this.mainPanel, "mainPanel");
            this.mainPanel.Controls.Add(this.splitContainerLeft);
            this.mainPanel.Controls.Add(this.panelTitle);
            this.mainPanel.Name = "mainPanel";
            // 
            // toolbarImageList
            // 
            this.toolbarImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("toolbarImageList.ImageStream")));
            this.toolbarImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.toolbarImageList.Images.SetKeyName(0, "nuovo.bmp");
            this.toolbarImageList.Images.SetKeyName(1, "apri.bmp");
            this.toolbarImageList.Images.SetKeyName(2, "salva.bmp");
            this.toolbarImageList.Images.SetKeyName(3, "stampa.bmp");
            this.toolbarImageList.Images.SetKeyName(4, "show.bmp");
            this.toolbarImageList.Images.SetKeyName(5, "undo.bmp");
            this.toolbarImageList.Images.SetKeyName(6, "taglia.bmp");
            this.toolbarImageList.Images.SetKeyName(7, "copia.bmp");
            this.toolbarImageList.Images.SetKeyName(8, "paste.bmp");
            this.toolbarImageList.Images.SetKeyName(9, "canc.bmp");
            this.toolbarImageList.Images.SetKeyName(10, "goto.bmp");
            this.toolbarImageList.Images.SetKeyName(11, "hammer.bmp");
            this.toolbarImageList.Images.SetKeyName(12, "prop.bmp");
            this.toolbarImageList.Images.SetKeyName(13, "check.bmp");
            this.toolbarImageList.Images.SetKeyName(14, "run.bmp");
            this.toolbarImageList.Images.SetKeyName(15, "pages.bmp");
            this.toolbarImageList.Images.SetKeyName(16, "help.bmp");
            this.toolbarImageList.Images.SetKeyName(17, "world.bmp");
            // 
            // backgroundSave
            // 
            this.backgroundSave.WorkerReportsProgress = true;
            this.backgroundSave.WorkerSupportsCancellation = true;
            this.backgroundSave.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundSave_DoWork);
            this.backgroundSave.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundSave_ProgressChanged);
            this.backgroundSave.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundSave_RunWorkerCompleted);
            // 
            // backgroundImportQuiz
            // 
            this.backgroundImportQuiz.WorkerReportsProgress = true;
            this.backgroundImportQuiz.WorkerSupportsCancellation = true;
            this.backgroundImportQuiz.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundImportQuiz_DoWork);
            this.backgroundImportQuiz.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundImportQuiz_ProgressChanged);
            this.backgroundImportQuiz.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundImportQuiz_RunWorkerCompleted);
            // 
            // backgroundExportQuiz
            // 
            this.backgroundExportQuiz.WorkerReportsProgress = true;
            this.backgroundExportQuiz.WorkerSupportsCancellation = true;
            this.backgroundExportQuiz.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundExportQuiz_DoWork);
            this.backgroundExportQuiz.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundExportQuiz_ProgressChanged);
            this.backgroundExportQuiz.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundExportQuiz_RunWorkerCompleted);
            // 
            // ThePrintDocument
            // 
            this.ThePrintDocument.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.ThePrintDocument_BeginPrint);
            this.ThePrintDocument.EndPrint += new System.Drawing.Printing.PrintEventHandler(this.ThePrintDocument_EndPrint);
            this.ThePrintDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.ThePrintDocument_PrintPage);
            // 
            // backgroundCreateHtmlQuiz
            // 
            this.backgroundCreateHtmlQuiz.WorkerReportsProgress = true;
            this.backgroundCreateHtmlQuiz.WorkerSupportsCancellation = true;
            this.backgroundCreateHtmlQuiz.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundCreateHtmlQuiz_DoWork);
            this.backgroundCreateHtmlQuiz.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundCreateHtmlQuiz_ProgressChanged);
            this.backgroundCreateHtmlQuiz.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundCreateHtmlQuiz_RunWorkerCompleted);
            // 
            // backgroundDownloadFile
            // 
            this.backgroundDownloadFile.WorkerReportsProgress = true;
            this.backgroundDownloadFile.WorkerSupportsCancellation = true;
            this.backgroundDownloadFile.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundDownloadFile_DoWork);
            this.backgroundDownloadFile.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundDownloadFile_ProgressChanged);
            this.backgroundDownloadFile.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundDownloadFile_RunWorkerCompleted);
            // 
            // backgroundImportDB
            // 
            this.backgroundImportDB.WorkerReportsProgress = true;
            this.backgroundImportDB.WorkerSupportsCancellation = true;
            this.backgroundImportDB.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundImportDB_DoWork);
            this.backgroundImportDB.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundImportDB_ProgressChanged);
            this.backgroundImportDB.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundImportDB_RunWorkerCompleted);
            // 
            // backgroundPublishQuiz
            // 
            this.backgroundPublishQuiz.WorkerReportsProgress = true;
            this.backgroundPublishQuiz.WorkerSupportsCancellation = true;
            this.backgroundPublishQuiz.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundPublishQuiz_DoWork);
            this.backgroundPublishQuiz.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundPublishQuiz_ProgressChanged);
            this.backgroundPublishQuiz.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundPublishQuiz_RunWorkerCompleted);
            // 
            // backgroundExportDB
            // 
            this.backgroundExportDB.WorkerReportsProgress = true;
            this.backgroundExportDB.WorkerSupportsCancellation = true;
            this.backgroundExportDB.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundExportDB_DoWork);
            this.backgroundExportDB.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundExportDB_ProgressChanged);
            this.backgroundExportDB.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundExportDB_RunWorkerCompleted);
            // 
            // backgroundOpenDB
            // 
            this.backgroundOpenDB.WorkerReportsProgress = true;
            this.backgroundOpenDB.WorkerSupportsCancellation = true;
            this.backgroundOpenDB.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundOpenDB_DoWork);
            this.backgroundOpenDB.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundOpenDB_ProgressChanged);
            this.backgroundOpenDB.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundOpenDB_RunWorkerCompleted);
            // 
            // backgroundCloseDB
            // 
            this.backgroundCloseDB.WorkerReportsProgress = true;
            this.backgroundCloseDB.WorkerSupportsCancellation = true;
            this.backgroundCloseDB.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundCloseDB_DoWork);
            this.backgroundCloseDB.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundCloseDB_ProgressChanged);
            this.backgroundCloseDB.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundCloseDB_RunWorkerCompleted);
            // 
            // backgroundConnectToWebServer
            // 
            this.backgroundConnectToWebServer.WorkerReportsProgress = true;
            this.backgroundConnectToWebServer.WorkerSupportsCancellation = true;
            this.backgroundConnectToWebServer.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundConnectToWebServer_DoWork);
            this.backgroundConnectToWebServer.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundConnectToWebServer_ProgressChanged);
            this.backgroundConnectToWebServer.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundConnectToWebServer_RunWorkerCompleted);
            // 
            // backgroundReadResultsFromWebServer
            // 
            this.backgroundReadResultsFromWebServer.WorkerReportsProgress = true;
            this.backgroundReadResultsFromWebServer.WorkerSupportsCancellation = true;
            this.backgroundReadResultsFromWebServer.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundReadResultsFromWebServer_DoWork);
            this.backgroundReadResultsFromWebServer.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundReadResultsFromWebServer_ProgressChanged);
            this.backgroundReadResultsFromWebServer.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundReadResultsFromWebServer_RunWorkerCompleted);
            // 
            // frmScenario
            // 
            this.frmScenario.AllowDrop = true;
            resources.ApplyResources(this.frmScenario, "frmScenario");
            this.frmScenario.BackColor = System.Drawing.SystemColors.Control;
            this.frmScenario.Name = "frmScenario";
            this.frmScenario.SelectedNew += new QuizFaber.Controls.FrmScenario.SelectedScenarioEventHandler(this.frmScenario_SelectedNew);
            this.frmScenario.SelectedLoad += new QuizFaber.Controls.FrmScenario.SelectedScenarioEventHandler(this.frmScenario_SelectedLoad);
            // 
            // MainForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip);
            this.Controls.Add(this.mainPanel);
            this.Controls.Add(this.frmScenario);
            this.Controls.Add(this.statusStrip1);
            this.MainMenuStrip = this.menuStrip;
            this.Name = "MainForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.MainForm_KeyPress);
            this.splitContainerLeft.Panel1.ResumeLayout(false);
            this.splitContainerLeft.Panel1.PerformLayout();
            this.splitContainerLeft.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerLeft)).EndInit();
            this.splitContainerLeft.ResumeLayout(false);
            this.panelExplore.ResumeLayout(false);
            this.tabControlNavigation.ResumeLayout(false);
            this.tabPageQuests.ResumeLayout(false);
            this.toolStripQuestionTree.ResumeLayout(false);
            this.toolStripQuestionTree.PerformLayout();
            this.contextMenuStripForTree.ResumeLayout(false);
            this.tabPageCategories.ResumeLayout(false);
            this.toolStripCategory.ResumeLayout(false);
            this.toolStripCategory.PerformLayout();
            this.contextMenuStripForCategoryTree.ResumeLayout(false);
            this.tabPageSlides.ResumeLayout(false);
            this.toolStripSlide.ResumeLayout(false);
            this.toolStripSlide.PerformLayout();
            this.contextMenuStripForSlideTree.ResumeLayout(false);
            this.splitContainerRight.Panel1.ResumeLayout(false);
            this.splitContainerRight.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerRight)).EndInit();
            this.splitContainerRight.ResumeLayout(false);
            this.panelQuest.ResumeLayout(false);
            this.panelQstHeader.ResumeLayout(false);
            this.panelQstHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbExcluded)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudQuestionNum)).EndInit();
            this.contextMenuStripForTextBox.ResumeLayout(false);
            this.panelAns.ResumeLayout(false);
            this.panelAns.PerformLayout();
            this.panelMatching2.ResumeLayout(false);
            this.panelMatching2.PerformLayout();
            this.panelMatching1.ResumeLayout(false);
            this.panelMatching1.PerformLayout();
            this.panelAnsHeader.ResumeLayout(false);
            this.panelAnsHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudAnswerNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCustomParams)).EndInit();
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panelTitle.ResumeLayout(false);
            this.panelTitle.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.mainPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
