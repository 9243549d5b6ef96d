/*
 * The main editor window of the quiz authoring program. The constructor builds the controls, loads
 * the localized resource set and fills the question-type combo and its tooltips. MainForm_Load
 * then reads the saved settings, creates the local server wrapper, the tip-of-the-day objects and
 * the print, export and search parameter holders. It then opens a quiz named on the command line,
 * or shows the recent-files list, or starts a new scenario. The window has two modes: the editing
 * panel with menu and toolbar, or the scenario control with recent files, and ShowQuizPanel and
 * ShowRecentFilesList switch between them. Closing writes the settings back, disconnects an open
 * database and asks whether to save before letting the form go.
 */
using System;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Net;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Khendys.Controls;
using QuizFaber.Common;
using QuizFaber.Common.Utils;
using QuizFaber.Controls;
using QuizFaber.Database;
using QuizFaber.GUI;
using QuizFaber.LocalServer;
using QuizFaber.Search;
using QuizFaber.Tips;
using QuizFaber.Updater;
using QuizFaber.Utils;

namespace QuizFaber
{
	[Guid("42cf9d9b-70b9-4c16-a846-85b435a5f213")]
	public partial class MainForm : Form
	{
		#region Instance Variables
		/// <summary>
		/// The quiz being edited; MainForm_Load sets it to null, and FormClosing checks it before
		/// touching the database, while InitPanelQuestion dereferences it and so needs a loaded
		/// scenario.
		/// </summary>
		QmakeScenario scenario; 
		/// <summary>
		/// Created in MainForm_Load; on close it is asked whether a database is open only when a
		/// scenario exists.
		/// </summary>
		QmakeDatabaseIO database; 
		/// <summary>
		/// Replaced in MainForm_Load by the values read from the ini file, falling back to defaults
		/// when the read yields null, and written back to the same file on close.
		/// </summary>
		QmakeSettings settings; 
		QmakeImportExportQuizParams printParams; //QmakeImportExportQuizParams per contenere l' intervallo di stampe (inizialmente lo consieriamo a null)
		QmakeImportExportQuizParams exportParams;
		QmakeSearchTextParams searchParams; //QmakeSearchTextParams per contenere i risultati di ricerca e sostituzione del testo (inizalmente null)
		TipOfTheDay tipOfTheDay;  
		TipOfTheDayDialog tipsDlg; 
		/// <summary>
		/// Created in the constructor but filled only in MainForm_Load by Load(), which runs before
		/// frmScenario.Init receives it.
		/// </summary>
		RecentFiles recentFiles;
		/// <summary>
		/// Built in MainForm_Load from the server info held in the loaded settings, so it reflects
		/// the saved configuration rather than defaults.
		/// </summary>
		QmakeNodeJS server;

		ThreadName currentThreadName; //enum per il nome del thread in esecuzione
		ThreadName previousThreadName; //enum per thread in esecuzione precedentemente
		BackgroundWorker bgWorkerThread; //ogetto BackgroundWorker della libreria .Net
		/// <summary>
		/// On close, any pending asynchronous call on this client is cancelled, but only when the
		/// field is not null.
		/// </summary>
		WebClient webClientThread; //oggetto WebClient per la chiamata al server web
		UpdaterManager updateManager;

		/// <summary>
		/// Must be assigned by InitResourceManager before any GetString call; the constructor
		/// relies on this when it fills the type combo, the tooltips and the two node labels.
		/// </summary>
		ResourceManager resourceManager; //il ResourceManager della libreria .Net 
		/// <summary>
		/// Read from the resources in the constructor, after InitResourceManager has run.
		/// </summary>
		string LABEL_QST_NODE; //la stringa contenente il nome della label che contiene la domanda (per evitare di cancellarla dall' albero)
		string LABEL_ANS_NODE; //Same..

		ToolTip typeOfQuestToolTip; //il tooltip dellla combo box per il tipo di domanda
		ToolTip subTypeToolTip; //il tooltip dellla combo box per il sottotipo di domanda
		string[] typeOfQuestToolTipText; //il testo per il tooltip della tp
		string[] subTypeOfQuestToolTipText; //il testo per il tooltip della stp

		/// <summary>
		/// Starts as null in the constructor, so no text box counts as current until one is chosen.
		/// </summary>
		ExRichTextBox currTextBox; 
		ActionAfterSaveType actionAfterSave; //azione da intraprendere dopo aver eseguito una operazione di salvataggio (se richiesta dall' utente che ha cliccato su New/Open/Print/Exit)
		string quizToOpen; //nome del file da aprire (se specificato)
		int numOfPage; //numero di pagine puntate con Page Up/Down
		/// <summary>
		/// Holds three X coordinates captured once in the constructor, in a fixed order: index 0 is
		/// nudAnswerNum, 1 is labelOfAns and 2 is lbNumOfAns.
		/// </summary>
		int[] baseAnsPosX; //posizioni X della lista delle answers
		/// <summary>
		/// Created in MainForm_Load from the executable path and the program name, and reused in
		/// FormClosing to save the settings.
		/// </summary>
		IniFile settingsIniFile; //il nome del file di settaggio

		/// <summary>
		/// All three tree flags start as true, meaning collapsed.
		/// </summary>
		bool questionsTreeCollapsed = true;
		bool categoriesTreeCollapsed = true;
		bool slidesTreeCollapsed = true;
		#endregion

		#region Controls
		IContainer components;
		MenuStrip menuStrip;
		ToolStripMenuItem fileToolStripMenuItem;
		ToolStripMenuItem nuovoToolStripMenuItem;
		ToolStripMenuItem apriToolStripMenuItem;
		ToolStripMenuItem salvaToolStripMenuItem;
		ToolStripMenuItem salvaConNomeToolStripMenuItem;
		ToolStripSeparator toolStripSeparator1;
		ToolStripMenuItem importQuizToolStripMenuItem;
		ToolStripMenuItem exportQuizToolStripMenuItem;
		ToolStripSeparator toolStripSeparator2;
		ToolStripMenuItem impostaPaginaToolStripMenuItem;
		ToolStripMenuItem stampaToolStripMenuItem;
		ToolStripMenuItem modificaToolStripMenuItem;
		ToolStripMenuItem quizToolStripMenuItem;
		ToolStripMenuItem documentoToolStripMenuItem;
		ToolStripMenuItem strumentiToolStripMenuItem;
		ToolStripMenuItem helpStripMenuItem1;
		ToolStripSeparator toolStripSeparator3;
		ToolStripMenuItem esciToolStripMenuItem;
		Label labelTitle;
		ToolStrip toolStrip1;
		Panel panelTitle;
		TreeView tvQuestionsTree;
		StatusStrip statusStrip1;
		BackgroundWorker backgroundLoader;
		ToolStripStatusLabel toolStripStatusLabel;
		ToolStripMenuItem istruzioniToolStripMenuItem;
		ToolStripSeparator toolStripSeparator4;
		ToolStripMenuItem informazioniSuQuizFaberToolStripMenuItem;
		ToolStripSplitButton btnCancel;
		ToolStripMenuItem chiudiToolStripMenuItem;
		FrmScenario frmScenario;
		Panel mainPanel;
		ToolStripMenuItem opzioniToolStripMenuItem;
		ImageList treeQstImageList;
		ImageList toolbarImageList;
		ToolStripButton newToolStripButton;
		ToolStripButton openToolStripButton;
		ToolStripButton saveToolStripButton;
		ToolStripButton printToolStripButton;
		ToolStripSeparator toolStripSeparator;
		ToolStripButton cutToolStripButton;
		ToolStripButton copyToolStripButton;
		ToolStripButton pasteToolStripButton;
		ToolStripSeparator toolStripSeparator6;
		ToolStripButton helpToolStripButton;
		ToolStripButton propertiesToolStripButton;
		ToolStripSeparator toolStripSeparator5;
		ToolStripButton deleteToolStripButton;
		ToolStripButton findToolStripButton;
		ToolStripButton worldToolStripButton;
		ToolStripSeparator toolStripSeparator7;
		ToolStripButton createTooStripButton;
		ToolStripButton runToolStripButton;
		ToolStripMenuItem annullaToolStripMenuItem;
		ToolStripSeparator toolStripSeparator9;
		ToolStripMenuItem tagliaToolStripMenuItem;
		ToolStripMenuItem copiaToolStripMenuItem;
		ToolStripMenuItem incollaToolStripMenuItem;
		ToolStripMenuItem eliminaToolStripMenuItem;
		ToolStripMenuItem selezionaTuttoToolStripMenuItem;
		ToolStripSeparator toolStripSeparator10;
		ToolStripMenuItem trovaToolStripMenuItem;
		ToolStripMenuItem sostituisciToolStripMenuItem;
		ToolStripMenuItem creaQuizInHTMLToolStripMenuItem;
		ToolStripMenuItem stampaQuizToolStripMenuItem;
		ToolStripMenuItem eseguiQuizToolStripMenuItem;
		ToolStripSeparator toolStripSeparator11;
		ToolStripMenuItem propertiesQuizToolStripMenuItem;
		ToolStripMenuItem stileDocumentoToolStripMenuItem;
		ToolStripMenuItem commentoInizialeToolStripMenuItem;
		ToolStripMenuItem quizFaberWebSiteToolStripMenuItem;
		ContextMenuStrip contextMenuStripForTree;
		ToolStripMenuItem menuItemInclExcl;
		ToolStripMenuItem menuItemDelete;
		SplitContainer splitContainerLeft;
		SplitContainer splitContainerRight;
		Panel panelQstHeader;
		Label lbNumOfQst;
		Label labelOfQst;
		NumericUpDown nudQuestionNum;
		Label labelQuestion;
		ExRichTextBox tbQuestion;
		Button btnQuestProperty;
		Button btnQstMedia;
		Button btnQstImage;
		ComboBox cbTypeOfQuestion;
		Label labelTypeOfQuestion;
		Panel panelAnsHeader;
		Label lbNumOfAns;
		Label labelOfAns;
		NumericUpDown nudAnswerNum;
		Label labelAnswer;
		Button btnAnsMedia;
		CheckBox cbRightAns;
		Button btnAnsImage;
		Button btnAnsProperty;
		ExRichTextBox tbAnswer;
		RadioButton rbFalse;
		RadioButton rbTrue;
		ComboBox cbSubType;
		Panel panelMatching1;
		ToolStripSeparator toolStripSeparator14;
		ToolStripMenuItem menuItemCopy;
		ToolStripMenuItem menuItemCut;
		ToolStripMenuItem menuItemPaste;
		PictureBox pbExcluded;
		BackgroundWorker backgroundSave;
		CtrlTextFormat ctrlTextFormatQst;
		CtrlTextFormat ctrlTextFormatAns;
		BackgroundWorker backgroundImportQuiz;
		BackgroundWorker backgroundExportQuiz;
		PrintDocument ThePrintDocument;
		ToolStripMenuItem anteprimaDiStampaToolStripMenuItem;
		ToolStripMenuItem commentoFinaleToolStripMenuItem;
		BackgroundWorker backgroundCreateHtmlQuiz;
		Label labelTextRight;
		Label labelTextLeft;
		TextBox tbLeftText;
		TextBox tbRightText;
		Panel panelMatching2;
		Label labelTextRight2;
		Label labelTextLeft2;
		TextBox tbRightText2;
		ExRichTextBox tbLeft;
		ToolStripSeparator toolStripSeparator17;
		ToolStripMenuItem nuovoStileToolStripMenuItem;
		ToolStripMenuItem apriStileToolStripMenuItem;
		ToolStripMenuItem salvaStileToolStripMenuItem;
		ToolStripSeparator toolStripSeparator16;
		ToolStripDropDownButton btnLogEventCtrl;
		ToolStripMenuItem enableLoggingToolStripMenuItem;
		ToolStripMenuItem showLogEventsToolStripMenuItem;
		ToolStripSeparator toolStripSeparator18;
		ToolStripMenuItem verbosityToolStripMenuItem;
		ToolStripMenuItem fullVerbosityToolStripMenuItem;
		ToolStripMenuItem onlyWarningsAndErrosToolStripMenuItem;
		ToolStripMenuItem onlyErrorsToolStripMenuItem;
		ToolStripSeparator toolStripSeparator19;
		ToolStripMenuItem clearAllEventsToolStripMenuItem;
		ExRichTextBox tbTitle;
		ContextMenuStrip contextMenuStripForTextBox;
		ToolStripMenuItem toolStripMenuItemCut;
		ToolStripMenuItem toolStripMenuItemCopy;
		ToolStripMenuItem toolStripMenuItemPaste;
		ToolStripMenuItem toolStripMenuItemCancel;
		ToolStripMenuItem toolStripMenuItemUndo;
		ToolStripSeparator toolStripSeparator20;
		ToolStripSeparator toolStripSeparator21;
		ToolStripMenuItem toolStripMenuItemSelectAll;
		ToolStripMenuItem cercaAggiornamentiOnlineToolStripMenuItem;
		BackgroundWorker backgroundDownloadFile;
		ToolStripProgressBar toolStripProgressBar1;
		ToolStripMenuItem menuItemInsertNew;
		ToolStripMenuItem cambiaLinguaToolStripMenuItem;
		ToolStripMenuItem englishToolStripMenuItem;
		ToolStripMenuItem italianoToolStripMenuItem;
		Button btnHelpTypeOfQuestion;
		ToolStripMenuItem portuguêsToolStripMenuItem;
		ToolStripMenuItem databaseToolStripMenuItem;
		ToolStripMenuItem openLocalDBToolStripMenuItem;
		ToolStripMenuItem connectRemoteDBToolStripMenuItem;
		BackgroundWorker backgroundImportDB;
		ToolStripSeparator toolStripSeparator22;
		ToolStripMenuItem disconnectDBToolStripMenuItem;
		ToolStripMenuItem risultatiQuizToolStripMenuItem;
		ToolStripMenuItem serverSalvataggioRisultatiToolStripMenuItem;
		ToolStripSeparator toolStripSeparator12;
		ToolStripDropDownButton btnQFServer;
		ToolStripMenuItem viewQuizResultsToolStripMenuItem;
		ToolStripSeparator toolStripSeparator23;
		ToolStripMenuItem stopServerToolStripMenuItem;
		ToolStripMenuItem startServerToolStripMenuItem;
		ToolStripMenuItem exitServerToolStripMenuItem;
		ToolStripSeparator toolStripSeparator24;
		ToolStripMenuItem readResultsToolStripMenuItem;
		Panel panelQuest;
		Panel panelAns;
		Panel panelExplore;
		ToolStripSeparator toolStripSeparator25;
		ToolStripMenuItem menuItemInclExclAll;
		TabControl tabControlNavigation;
		TabPage tabPageQuests;
		TabPage tabPageCategories;
		TreeView tvCategoriesTree;
		ContextMenuStrip contextMenuStripForCategoryTree;
		ToolStripMenuItem newCategoryMenuItem;
		ToolStripMenuItem deleteCategoryMenuItem;
		ToolStripMenuItem editCategoryMenuItem;
		ToolStrip toolStripCategory;
		ToolStripButton toolStripBtnNewCategory;
		ToolStripButton toolStripBtnDeleteCategory;
		ToolStripButton toolStripBtnModifyCategory;
		ToolStripSeparator toolStripSeparator26;
		ToolStrip toolStripQuestionTree;
		ToolStripButton toolStripBtnNewQuestion;
		ToolStripButton toolStripBtnDeleteQuestion;
		ToolStripButton toolStripBtnProperty;
		ToolStripButton toolStripBtnInclExclQuestion;
		ToolStripMenuItem menuItemProperty;
		ToolStripMenuItem importXQZToolStripMenuItem;
		ToolStripMenuItem moodleToolStripMenuItem;
		ToolStripMenuItem exportFileToolStripMenuItem;
		ToolStripMenuItem exportMoodleToolStripMenuItem;
		DataGridView dataGridViewCustomParams;
		ToolStripMenuItem tipOfTheDayToolStripMenuItem;
		ToolStripMenuItem donateToolStripMenuItem;
		ToolStripSeparator toolStripSeparator27;
		Button btnCustomProperty;
		ToolStripButton customTypesToolStripButton;
		ToolStripMenuItem manageCustomQstToolStripMenuItem;
		ToolStripSeparator toolStripSeparator28;
		ToolStripMenuItem convertTextIntoToolStripMenuItem;
		ToolStripMenuItem convertToRTFToolStripMenuItem;
		ToolStripMenuItem convertToHtmlToolStripMenuItem;
		ToolStripMenuItem convertToPlainTextToolStripMenuItem;
		ToolStripMenuItem menuItemExpandCollapseAll;
		ToolStripMenuItem ExpandCollapseCategoryMenuItem;
		ToolStripSeparator toolStripSeparator29;
		ToolStripMenuItem menuItemAddNew;
		DataGridViewTextBoxColumn ParamName;
		DataGridViewTextBoxColumn ParamValue;
		ToolStripMenuItem importOtherFormatToolStripMenuItem;
		TabPage tabPageSlides;
		TreeView tvSlidesTree;
		ToolStrip toolStripSlide;
		ToolStripButton toolStripNewSlide;
		ToolStripButton toolStripDeleteSlide;
		ToolStripButton toolStripEditSlide;
		ContextMenuStrip contextMenuStripForSlideTree;
		ToolStripMenuItem ExpandCollapseSlideMenuItem;
		ToolStripMenuItem deleteSlideMenuItem;
		ToolStripMenuItem editSlideMenuItem;
		ToolStripMenuItem newSlideMenuItem;
		ToolStripMenuItem pubblicaQuizToolStripMenuItem;
		BackgroundWorker backgroundPublishQuiz;
		ToolStripSeparator toolStripSeparator8;
		ToolStripMenuItem dbImportQuizToolStripMenuItem;
		ToolStripMenuItem dbExportQuizToolStripMenuItem;
		BackgroundWorker backgroundExportDB;
		BackgroundWorker backgroundOpenDB;
		ToolStripMenuItem dbManagerToolStripMenuItem;
		ToolStripSeparator toolStripSeparator32;
		ToolStripSeparator toolStripSeparator31;
		ToolStripSeparator toolStripSeparator33;
		BackgroundWorker backgroundCloseDB;
		ToolStripDropDownButton btnDatabase;
		ToolStripMenuItem toolStripOpenLocalDb;
		ToolStripMenuItem toolStripCloseDB;
		ToolStripMenuItem toolStripOpenRemoteDb;
		ToolStripSeparator toolStripSeparator30;
		ToolStripMenuItem importAccessToolStripMenuItem;
		BackgroundWorker backgroundConnectToWebServer;
		BackgroundWorker backgroundReadResultsFromWebServer;
		ToolStripMenuItem configServerToolStripMenuItem;
		ToolStripMenuItem leggiRisultatiDalFileDiLogToolStripMenuItem;
		ToolStripMenuItem readLocalResultToolStripMenuItem;
		ToolStripMenuItem assignQuizIDToolStripMenuItem;
		ToolStripMenuItem paginaFacebookDiQuizFaberToolStripMenuItem;
		ToolStripMenuItem serverConsoleToolStripMenuItem1;
		ToolStripSeparator toolStripSeparator13;
		ToolStripMenuItem debugVerbosityToolStripMenuItem;
		ToolStripMenuItem ShowLogGUIMenuItem;
		ToolStripMenuItem ShowLogServerMenuItem;
		#endregion

		/// <summary>
		/// The order matters here: logging is set up before anything else, the designer controls
		/// must exist before the resource manager fills them, and the resource manager must exist
		/// before the combo, tooltips and node labels read strings.
		/// </summary>
		public MainForm()
		{
			//Logger
			InitLog();

			InitializeComponent();
			// Set after InitializeComponent, so the controls scale with the screen DPI rather than
			// with the font.
			AutoScaleMode = AutoScaleMode.Dpi;

			// Under Mono the culture is switched at runtime on this form and on the scenario
			// control. The transparent tree toolbars also get the system control colour.
			if(Utility.IsRunningOnMono())
            {
				QuizFaber.Utils.RuntimeLocalizer.ChangeCulture(this, Constants.QUIZFABER_CULTURE);
				// Mono disegna di nero le barre trasparenti degli alberi
				toolStripQuestionTree.BackColor = toolStripCategory.BackColor = toolStripSlide.BackColor = System.Drawing.SystemColors.Control;
				ChangeCulture(Constants.QUIZFABER_CULTURE);
				frmScenario.ChangeCulture(Constants.QUIZFABER_CULTURE);
            }

			// The resource set name combines the resources base name and the culture constant, for
			// example a culture "en" gives "<base>-en".
			InitResourceManager(Constants.QUIZFABER_CULTURE);
			InitTypeOfQuestion();
			SetQuestTooltip();
			SetAnsTooltip();
			
			// Binds each formatting toolbar to its own rich text box, one for the question and one
			// for the answer.
			ctrlTextFormatQst.Init(tbQuestion);
			ctrlTextFormatAns.Init(tbAnswer);
			
			LABEL_QST_NODE = resourceManager.GetString("Label_QuestionNode");
			LABEL_ANS_NODE = resourceManager.GetString("Label_AnswerNode");

			currTextBox = null;
			actionAfterSave = ActionAfterSaveType.NONE;
			// An empty message makes the caption just the program name and version.
			SetTitleBar(""); //set the caption of the frame

			// The three matching-pair text boxes accept at most 80 characters each.
			tbRightText.MaxLength = 80;
			tbRightText2.MaxLength = 80;
			tbLeftText.MaxLength = 80;

			// The log control is shown only when logging is enabled in the constants.
			btnLogEventCtrl.Visible = Constants.QUIZFABER_LOG_ENABLED;

			numOfPage = 0;

			//Initialize a vector with the base position of the controls for "Answer"
			baseAnsPosX = new int[3];
			// Records the starting X of the answer header controls, so they can later be placed
			// relative to their original spots.
			baseAnsPosX[0] = nudAnswerNum.Location.X;
			baseAnsPosX[1] = labelOfAns.Location.X;
			baseAnsPosX[2] = lbNumOfAns.Location.X;

			//Crea oggetto recentlist
			recentFiles = new RecentFiles();

			//Crea la form di tips 
			tipsDlg = new TipOfTheDayDialog();

			// Online update checking is disabled when running on Mono.
			cercaAggiornamentiOnlineToolStripMenuItem.Enabled = !Utility.IsRunningOnMono();

			// Subscribes to a static event of the data access layer, so ProcTable is called
			// whenever that layer raises ProcessingTable.
			QuizFaber_Database.DataAccess.IDataAccess.ProcessingTable += new QuizFaber_Database.DataAccess.IDataAccess.DataEventHandler(ProcTable);
		}
		#region EventHandler

		/// <summary>
		/// Runs once when the form first loads, after the constructor. The settings must be ready
		/// before the language, server and tips are set up, and the recent list must be loaded
		/// before the scenario control and the startup choice use it.
		/// </summary>
		private void MainForm_Load(object sender, EventArgs e)
		{
			updateManager = null;
			//inizializza oggetto QmakeScenario
			scenario = null;
			// This default object is overwritten by the file read below and is kept only through
			// the null fallback.
			settings = new QmakeSettings(); //crea l' oggetto Settings e i parametri di default
			database = new QmakeDatabaseIO(); //crea l oggetto database

			//QuizFaber dir name
			string UserPath = WinUtility.GetExecutablePath();
			
			//read settings
			settingsIniFile = new IniFile(UserPath, Constants.QUIZFABER_NAME);
			settings = settingsIniFile.OpenFile<QmakeSettings>(); //leggi Settings
			
			if(settings == null)
			{
				settings = new QmakeSettings();
			}	
			// Applies the user's chosen menu language, which can differ from the culture used in
			// the constructor.
			ChangeCulture(settings.LocalLanguage); //lingua dei menu scelta dall'utente
			server = new QmakeNodeJS(settings.LocalServerSettings.ServerInfo);
			ChangeServerSemaphore();
			//inizializza oggetto TipOfTheDay
			tipOfTheDay = new TipOfTheDay(settings); 
			// The tips need the executable path before the dialog is initialized with them.
			tipOfTheDay.Init(UserPath); 

			//Inizializza dialogo Tip of the Day
			tipsDlg.Init(tipOfTheDay);

			printParams = new QmakeImportExportQuizParams();	//Crea oggetto printInfo
			exportParams = new QmakeImportExportQuizParams();
			searchParams = new QmakeSearchTextParams();			//Crea oggetto searchInfo
			
			/* Se settato, mostra bmp del logo QuizFaber all' avvio */
			if(!settings.HideIntroBmp)
			{
				// The intro dialog is modal, so loading pauses until the user closes it.
				IntroDlg introDlg = new IntroDlg();						
				introDlg.ShowDialog();
			}

			//Inizializza labels della statusbar
			ResetStatusBar();
			HideCancelBtn();

			//Carica la lista dei recenti
			recentFiles.Load();

			//Inizializza controllo scenario
			frmScenario.Init(recentFiles);

			//Leggi argomenti se presenti...
			string[] arguments = Environment.GetCommandLineArgs();
			// Index 0 of GetCommandLineArgs is the program itself, so a length above 1 means a
			// file was passed. For example, launching with "quiz.qz" gives arguments[1] =
			// "quiz.qz", which is added to the recent list and loaded, and the return skips the
			// recent-list screen.
			if(arguments.Length > 1)
			{
				ShowQuizPanel();
				recentFiles.UpdateRecentFiles(arguments[1]);
				GUI_LoadQuiz(arguments[1]);
				return;
			}

			//Altrimenti visualizza la lista dei recenti o viene aperto un nuovo quiz
			if(recentFiles.NumOfRecentFiles() > 0)
				ShowRecentFilesList();
			else
				NewScenario();
		}
		/// <summary>
		/// Switches to editing mode by showing the panel, menu and toolbar and hiding the scenario
		/// control.
		/// </summary>
		private void ShowQuizPanel()
		{
			mainPanel.Show();
			menuStrip.Show();
			toolStrip1.Show();

			frmScenario.Hide();

			// The tip dialog appears at most once per session: only when it is initialized, tips
			// on startup are enabled and none has been shown yet. The flag is set after the modal
			// dialog closes.
			if (tipsDlg.IsInit && tipOfTheDay.ShowTipsOnStartUp && !tipOfTheDay.AlreadyShown)
			{
				tipsDlg.ShowDialog();
				tipOfTheDay.AlreadyShown = true;
			}
		}
		/// <summary>
		/// The reverse of ShowQuizPanel: it hides the editor, menu and toolbar and shows the
		/// recent-files list.
		/// </summary>
		private void ShowRecentFilesList()
		{
			mainPanel.Hide();
			menuStrip.Hide();
			toolStrip1.Hide();
			frmScenario.Show();
			frmScenario.ShowRecentFiles();
		}
		/// <summary>
		/// Builds the culture-specific resource set name and shares the new manager with DLG, so
		/// dialogs use the same strings as the form.
		/// </summary>
		private bool InitResourceManager(string cultureStr)
		{
			Assembly assembly = this.GetType().Assembly;
			string theResName = Constants.QUIZFABER_RESOURCES + "-" + cultureStr;

			resourceManager = new ResourceManager(theResName, assembly);
			if(resourceManager != null)
			{
				DLG.ResourceManager = resourceManager;
				return true;
			}
			else
				throw (new System.Exception("Resource not found : " + theResName));
		}
		/// <summary>
		/// Returns a manager for the first manifest resource whose name contains ctrlName as a
		/// substring, in the order the assembly lists them, or null when none matches.
		/// </summary>
		private ResourceManager GetResourceManager(string ctrlName)
		{
			foreach(string res in Assembly.GetExecutingAssembly().GetManifestResourceNames())
			{
				if(res.Contains(ctrlName))
				{
					Assembly assembly = this.GetType().Assembly;
					return new ResourceManager(res, assembly);
				}	
			}
			return null;
		}
		private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// The settings are written first, so they are saved even if the user later cancels the
			// exit.
			settingsIniFile.WriteFile<QmakeSettings>(settings);
			
			if(webClientThread != null)
			{
				webClientThread.CancelAsync();
			}

			if(scenario != null)
			{
				// The database is disconnected before the save prompt, so this happens whatever
				// the user answers. A failed disconnect only shows an error and does not stop the
				// close.
				if(database.IsDBOpened())
				{
					//Siamo nel caso di operazione di disconnessione dal db
					if (!database.DisconnectDB())
						DLG.ShowError(resourceManager.GetString("DLG_ERROR"), database.ErrorMessage, database.ErrorDescription);
				}
			}

			// Yes starts a save with EXIT as the follow-up action and cancels this close so the
			// form stays open while saving. No closes the scenario and lets the form close. Any
			// other answer cancels the exit.
			DialogResult option = GUI_AskSaveScenario();
			switch(option)
			{
				case DialogResult.Yes:
					GUI_SaveScenario(ActionAfterSaveType.EXIT);
					e.Cancel = true; //You must cancel and wait exiting after save format
					break;
				case DialogResult.No:
					GUI_CloseScenario();
					break;
				default:
					e.Cancel = true; //User has cancelled the exit
					break;
			}
		}
		#endregion

		#region Other Methods
		/// <summary>
		/// Puts the message in front of the program name and version. For example, "quiz1.qz" gives
		/// "quiz1.qz  ---  &lt;name&gt; &lt;version&gt;", while a null or blank message gives only
		/// "&lt;name&gt; &lt;version&gt;".
		/// </summary>
		private void SetTitleBar(string message)
		{
			string title  = Common.Constants.QUIZFABER_NAME + " " + Common.Utils.Utility.QuizFaberVersion;

			if(message != null && message.Trim().Length > 0)
				this.Text = message + "  ---  " + title;
			else
				this.Text = title;
		}

		/// <summary>
		/// Fills the editing panel from the current scenario. It needs a non-null scenario.
		/// </summary>
		private void InitPanelQuestion()
		{
			SetTitleBar(scenario.Filename);

			// A quiz with no questions gets one new question, and it becomes question 1, so the
			// panel always has something to show.
			if(scenario.NumOfQuestions == 0)
			{
				scenario.NewQuestion();
				scenario.Num = 1;
			}
			lbNumOfQst.Text = scenario.NumOfQuestions.ToString();
			((Control)tbTitle).Text = scenario.Title;
			// The handler is removed before the value is reset to 1 and added back right after.
			// Setting Value would otherwise raise ValueChanged, as if the user had changed
			// question.
			nudQuestionNum.ValueChanged -= new System.EventHandler(nudQuestionNum_ValueChanged); // non memorizza nel quiz nuovo la domanda mostrata prima
			nudQuestionNum.Value = Decimal.One;
			nudQuestionNum.ValueChanged += new System.EventHandler(nudQuestionNum_ValueChanged);

			ShowCurrentQuestion();
			InitQuestionsTree();
			InitCategoriesTree();

			// Selects the questions tab and removes the slides tab from the navigation control.
			tabControlNavigation.SelectedTab = tabControlNavigation.TabPages["tabPageQuests"];
			tabControlNavigation.TabPages.Remove(tabPageSlides);

			ShowQuizPanel();
			// Cleared last, after all the setup calls, so the quiz just loaded starts out
			// unmodified.
			scenario.HasChanges = false;		
		}
		
		/// <summary>
		/// The seven items are appended in a fixed order, and that order defines the combo indices
		/// 0 to 6, which must match the tooltip text array. For example, index 5 is the matching
		/// type. Calling this a second time would add the items again.
		/// </summary>
		private void InitTypeOfQuestion()
		{
			cbTypeOfQuestion.Items.Add(resourceManager.GetString("CB_TYPE_SINGLEANS"));
			cbTypeOfQuestion.Items.Add(resourceManager.GetString("CB_TYPE_MULTIANS"));
			cbTypeOfQuestion.Items.Add(resourceManager.GetString("CB_TYPE_BOOLEANANS"));
			cbTypeOfQuestion.Items.Add(resourceManager.GetString("CB_TYPE_OPENANS"));
			cbTypeOfQuestion.Items.Add(resourceManager.GetString("CB_TYPE_FILLGAP"));
			cbTypeOfQuestion.Items.Add(resourceManager.GetString("CB_TYPE_MATCHING"));
			cbTypeOfQuestion.Items.Add(resourceManager.GetString("CB_TYPE_CUSTOMQST"));

			InitTypeOfQuestionTooltips();
			InitSubTypeOfQuestionTooltips();
		}

		/// <summary>
		/// The tooltip stays up for 8000 ms, appears after 500 ms and reappears after 500 ms.
		/// ShowAlways makes it show even when the form is not active.
		/// </summary>
		private void InitTypeOfQuestionTooltips()
		{
			typeOfQuestToolTip = new ToolTip();
			typeOfQuestToolTip.AutoPopDelay = 8000;
			typeOfQuestToolTip.InitialDelay = 500;
			typeOfQuestToolTip.ReshowDelay = 500;
			typeOfQuestToolTip.ShowAlways = true;

			// Seven entries, one per combo item and in the same order, so the selected combo index
			// picks the matching text.
			typeOfQuestToolTipText = new string[7];
			typeOfQuestToolTipText[0] = resourceManager.GetString("TOOLTIP_QST_SINGLEANS");
			typeOfQuestToolTipText[1] = resourceManager.GetString("TOOLTIP_QST_MULTIANS");
			typeOfQuestToolTipText[2] = resourceManager.GetString("TOOLTIP_QST_BOOLEANANS");
			typeOfQuestToolTipText[3] = resourceManager.GetString("TOOLTIP_QST_OPENANS");
			typeOfQuestToolTipText[4] = resourceManager.GetString("TOOLTIP_QST_FILLGAPS");
			typeOfQuestToolTipText[5] = resourceManager.GetString("TOOLTIP_QST_MATCHING");
			typeOfQuestToolTipText[6] = resourceManager.GetString("TOOLTIP_QST_CUSTOM");
		}

	    #endregion Other Methods
	}
}
