/*
 * The main window's event handlers: menu items and toolbar buttons each forward to a GUI_*
 * operation or a dialog that works on the shared scenario, settings, database and local server
 * fields. The bgWorkerThread and webClientThread fields act as a busy flag. ShowCancelBtn sets
 * them, HideCancelBtn clears them, and RunningSomeThread lets loading, closing, database and
 * quiz-creation commands refuse to start while work is pending. Switching language sets the
 * current thread's UI culture and then reapplies this form's resources to the menu strip and four
 * toolbar dropdowns. The log-results command reads a log file, asks for a password if the file
 * needs one, and then alternates between a filter dialog and a results dialog.
 */
using Khendys.Controls;
using QuizFaber.Common;
using QuizFaber.Common.FileSystem;
using QuizFaber.Common.Processes;
using QuizFaber.Common.Utils;
using QuizFaber.Database;
using QuizFaber.GUI;
using QuizFaber.GUI.About;
using QuizFaber.GUI.Database;
using QuizFaber.GUI.Results;
using QuizFaber.LocalServer;
using QuizFaber.Model.Layouts;
using QuizFaber.Model.Questions;
using QuizFaber.Model.Quiz;
using QuizFaber.Properties;
using QuizFaber.Search;
using QuizFaber.Utils;
using QuizFaber.Utils.Help;
using QuizFaber_Database.DataAccess;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using static QuizFaber.GUI.DLG;

namespace QuizFaber
{
    /// <summary>Interfaccia principale dell'applicazione</summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// Inizializzazione
        /// </summary>
        private void InitLog()
        {
            // attivazione del log
            LOGS.SetLogDir(Path.Combine(EnvironmentDirectory.GetLocalApplicationData(), "QuizFaber", "Logs"));
            // The log directory is set before logging is switched on, so entries go under
            // QuizFaber\Logs in local application data; whether anything is written depends on a
            // compile-time constant.
            LOGS.Enable = Constants.QUIZFABER_LOG_ENABLED;
            // After this subscription, every log line raised through ProcessingLog also reaches
            // ProcLog.
            LOGS.ProcessingLog += ProcLog;

            LOGS.WriteLine("Interi nel frammento");

            // Startup diagnostics: each well-known folder is logged so path problems can be traced
            // from the log file.
            LOGS.WriteLine("AppData dir = " + EnvironmentDirectory.GetLocalApplicationData());
            LOGS.WriteLine("document dir = " + EnvironmentDirectory.GetMyDocumentsFolder());
            // The null-conditional means a null result from GetProgramFilesFolders is logged as
            // empty text instead of throwing.
            LOGS.WriteLine("program file dir = " + EnvironmentDirectory.GetProgramFilesFolders()?.ToString());
            LOGS.WriteLine("Temp dir = " + EnvironmentDirectory.GetTempFolder());
            LOGS.WriteLine("Get exe dir = " + WinUtility.GetExecutablePath());
        }

        #region Gestione menu File

        /// <summary>
        /// Empty handler, kept only as an event hook for menu activation.
        /// </summary>
        private void menuStrip_MenuActivate(object sender, EventArgs e)
        {
        }

        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GUI_NewScenario();
        }

        private void loadQuizToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Busy guard: while a background worker or web client is registered by ShowCancelBtn,
            // the command only shows a warning and returns.
            if (RunningSomeThread())
            {
                ShowWarning(resourceManager.GetString("DLG_WAIT_PROCESS"));
                return;
            }

            // OpenQuizName returns null when the user cancels, and then nothing is loaded.
            string fileName = frmScenario.OpenQuizName(settings.WorkingDir);
            if (fileName != null)
            {
                GUI_LoadQuiz(fileName);
            }
        }

        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GUI_SaveScenario(ActionAfterSaveType.NONE);
        }

        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // GUI_SaveScenarioAs takes no action argument, so the follow-up field is reset here; a
            // CLOSE_SCENARIO left over from an earlier prompt cannot then fire after this save.
            actionAfterSave = ActionAfterSaveType.NONE;
            GUI_SaveScenarioAs();
        }

        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (RunningSomeThread())
            {
                ShowWarning(resourceManager.GetString("DLG_WAIT_PROCESS"));
                return;
            }

            // Yes saves with CLOSE_SCENARIO, so the close happens after the save. No closes at
            // once and shows the recent-files list. Any other answer, such as Cancel, leaves the
            // scenario open.
            switch (GUI_AskSaveScenario())
            {
                case DialogResult.Yes:
                    GUI_SaveScenario(ActionAfterSaveType.CLOSE_SCENARIO);
                    break;

                case DialogResult.No:
                    GUI_CloseScenario();
                    ShowRecentFilesList();
                    break;
            }
        }

        private void importXQZToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The XQZ import uses the same picker as loading but passes the file to
            // GUI_ImportScenario.
            string fileName = frmScenario.OpenQuizName(settings.WorkingDir);
            if (fileName != null)
            {
                GUI_ImportScenario(fileName);
            }
        }

        private void moodleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The Moodle XML, XQZ and "all files" imports all end in GUI_ImportScenario; only the
            // dialog title and filter differ.
            var fileName = DLG.OpenFileName(DLG.ResourceManager.GetString("DLG_IMPORT"), "Import/export Moodle files (*.xml)|*.xml", settings.WorkingDir);
            if (fileName != null)
            {
                GUI_ImportScenario(fileName);
            }
        }

        private void importAccessToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Access .MDB files go to a separate import path, GUI_ImportDBAccess.
            var fileName = DLG.OpenFileName(DLG.ResourceManager.GetString("DLG_IMPORT"), "Microsoft Access files (*.MDB)|*.MDB", settings.WorkingDir);
            if (fileName != null)
            {
                GUI_ImportDBAccess(fileName);
            }
        }

        private void importOtherFormatToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string fileName = DLG.OpenFileName(DLG.ResourceManager.GetString("DLG_IMPORT"), "All files (*.*)|*.*", settings.WorkingDir);
            if (fileName != null)
            {
                GUI_ImportScenario(fileName);
            }
        }

        private void exportFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The export runs only when ShowExportDlg returns true; the form field exportParams is
            // then passed along with the same destination.
            if (ShowExportDlg(QmakeImpExpOriginDestination.FILE))
            {
                GUI_ExportScenario(exportParams, QmakeImpExpOriginDestination.FILE);
            }
        }

        private void exportMoodleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ShowExportDlg(QmakeImpExpOriginDestination.MOODLE))
            {
                GUI_ExportScenario(exportParams, QmakeImpExpOriginDestination.MOODLE);
            }
        }

        private void impostaPaginaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // ThePrintDocument is shared by page setup, print preview and printing, so page
            // settings chosen here carry over to them.
            ShowPageSetupDialog(ThePrintDocument);
        }

        private void anteprimaDiStampaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The preview opens only after ShowPrintDlg is confirmed; its false flag matches the
            // one the File > Print command passes.
            if (ShowPrintDlg(resourceManager.GetString("DLG_PRINT_PREVIEW"), false))
            {
                ShowPrintPreviewDialog(ThePrintDocument);
            }
        }

        private void printToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // File > Print passes false, while Quiz > Print (stampaQuiz) passes true to the same
            // method.
            GUI_PrintScenario(false);
        }

        private void quitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Application.Exit raises FormClosing on the open forms, so closing logic there still
            // runs.
            Application.Exit();
        }

        private void databaseToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            // Enabling is recomputed each time the dropdown opens. Open and connect are offered
            // only with no database open, and the other items only with one open.
            openLocalDBToolStripMenuItem.Enabled = !database.IsDBOpened();
            connectRemoteDBToolStripMenuItem.Enabled = !database.IsDBOpened();
            dbImportQuizToolStripMenuItem.Enabled = database.IsDBOpened();
            dbExportQuizToolStripMenuItem.Enabled = database.IsDBOpened();
            dbManagerToolStripMenuItem.Enabled = database.IsDBOpened();
            // Quiz IDs can be assigned with remote NODEJS saving, or with NODEJS_LOCAL while the
            // local server runs. For example, NODEJS_LOCAL with the server stopped gives false,
            // and the item stays disabled.
            var bChangeQID = scenario.Options.Saving.SaveLevel == QmakeSavingLevel.QMAKE_SEND_NODEJS ||
                                (server.IsRunning && scenario.Options.Saving.SaveLevel == QmakeSavingLevel.QMAKE_SEND_NODEJS_LOCAL);
            assignQuizIDToolStripMenuItem.Enabled = bChangeQID && database.IsDBOpened();
            disconnectDBToolStripMenuItem.Enabled = database.IsDBOpened();
        }

        private void openLocalDBToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (RunningSomeThread())
            {
                ShowWarning(resourceManager.GetString("DLG_WAIT_PROCESS"));
                return;
            }

            GUI_OpenLocalDatabase();
        }

        private void connectRemoteDBToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (RunningSomeThread())
            {
                ShowWarning(resourceManager.GetString("DLG_WAIT_PROCESS"));
                return;
            }

            GUI_OpenRemoteDatabase();
        }

        private void disconnectDBToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (RunningSomeThread())
            {
                ShowWarning(resourceManager.GetString("DLG_WAIT_PROCESS"));
                return;
            }

            GUI_DisconnectDatabase();
        }

        private void dbImportQuizToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (RunningSomeThread())
            {
                ShowWarning(resourceManager.GetString("DLG_WAIT_PROCESS"));
                return;
            }

            GUI_ImportDBQuiz();
        }

        private void dbExportQuizToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (RunningSomeThread())
            {
                ShowWarning(resourceManager.GetString("DLG_WAIT_PROCESS"));
                return;
            }

            GUI_ExportDBQuiz();
        }

        private void dbManagerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The manager dialog works on the shared database object with the database settings;
            // the menu enables it only while a database is open.
            DbManagerDlg dlg = new DbManagerDlg();
            dlg.Init(database, settings.DbConfig);
            dlg.ShowDialog();
        }

        private void assignQuizIDToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AssignQuizIdDlg dlg = new AssignQuizIdDlg();
            // The second Init argument selects which server settings apply: the scenario's own
            // saving options when saving remotely, or the local server settings. Both branches
            // repeat the conditions that enable this menu item.
            if (scenario.Options.Saving.SaveLevel == QmakeSavingLevel.QMAKE_SEND_NODEJS)
            {
                dlg.Init(server, scenario.Options.Saving, scenario.Options.Saving);
            }
            else if (server.IsRunning && scenario.Options.Saving.SaveLevel == QmakeSavingLevel.QMAKE_SEND_NODEJS_LOCAL)
            {
                dlg.Init(server, settings.LocalServerSettings, scenario.Options.Saving);
            }
            dlg.ShowDialog();
        }

        #endregion Gestione menu File

        #region Gestione menu Modifica

        private void tagliaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The Edit menu items and the matching toolbar buttons call the same
            // Cut/Copy/Paste/Delete methods.
            Cut();
        }

        private void copiaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Copy();
        }

        private void incollaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Paste();
        }

        private void eliminaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Delete();
        }

        private void selezionaTuttoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SelectAll();
        }

        private void annullaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Undo();
        }

        private void trovaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Find and Replace open the same dialog; only the mode stored in searchParams differs.
            ShowFindReplaceDlg(QmakeSearchMode.FIND);
        }

        private void sostituisciToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowFindReplaceDlg(QmakeSearchMode.REPLACE);
        }

        private void convertToRTFToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each conversion asks for confirmation first, then converts the text of the whole
            // scenario.
            ConvertToRTF();
        }

        private void convertToHtmlToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ConvertToHtml();
        }

        private void convertToPlainTextToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ConvertToPlainText();
        }

        #endregion Gestione menu Modifica

        #region Gestione menu Quiz

        private void creaQuizInHTMLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Quiz creation is refused while a thread is running, and it starts only if the create
            // dialog returns true.
            if (RunningSomeThread())
            {
                ShowWarning(resourceManager.GetString("DLG_WAIT_PROCESS"));
                return;
            }

            if (ShowCreateQuiz())
            {
                GUI_CreateQuiz();
            }
        }

        private void stampaQuizToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GUI_PrintScenario(true);
        }

        private void eseguiQuizToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GUI_RunQuiz();
        }

        private void pubblicaQuizToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GUI_PublishQuiz();
        }

        private void readResultsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GUI_ShowResults();
        }

        private void readLocalResultToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GUI_ShowLocalResults();
        }

        private void leggiRisultatiDalFileDiLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The log picker starts in My Documents and accepts .lqz, .log and .csv files.
            string fileName = DLG.OpenFileName(resourceManager.GetString("DLG_IMPORT"), "QuizFaber Log Result files / CSV (*.lqz,*.log,*.csv)|*.lqz;*.log;*.csv", EnvironmentDirectory.GetMyDocumentsFolder());
            if (fileName != null)
            {
                int numInvalidRecord;
                // A false result means the file's format was not recognised. The out flags report
                // whether the file is password-protected and whether it may be opened without the
                // password.
                var bHasPassword= scenario.Report.ImportLogHasPassword(fileName, out bool bPasswordProtected, out bool bAllowForceOpen);
                if (bHasPassword == false)
                {
                    ShowError(resourceManager.GetString("ERR_IMPORT_LOG_FILE"));
                    return; //Errore di formato file
                }

                string password = ""; //Inizializzazione parametri di default
                // If the user cancels the password prompt, the import goes on with an empty
                // password only when forced opening is allowed; otherwise the handler returns.
                if(bPasswordProtected == true)
                {
                    PasswordDlg dlgPassword = new PasswordDlg();
                    var bConfirm = dlgPassword.ShowDialog();
                    if (bConfirm == DialogResult.Cancel)
                    {
                        if (bAllowForceOpen == false)
                            return;
                    }
                    else password = dlgPassword.Password;
                }

                // Languages are loaded first because ImportLog is given the scenario's default
                // language; a parse failure stops the import and shows the parser's message.
                var paramsManager = new QuizParamsManager(scenario.QuizParams);
                if (paramsManager.LoadLanguages(out string errore) == false)
                {
                    ShowError(resourceManager.GetString("ERR_PARSING_LANG_FILE") + " : " + errore);
                    return;
                }
                // numInvalidRecord tells failures apart: -1 with false means the file could not be
                // imported at all, and a positive count with false means a partial import.
                var bResult = scenario.Report.ImportLog(fileName, password
                                                        , scenario.QuizParams.GetDefLanguage(), out numInvalidRecord);

                if (bResult == false && numInvalidRecord == -1)
                {
                    ShowError(resourceManager.GetString("ERR_IMPORT_LOG_FILE"));
                    return;
                }

                // For example, with 3 invalid records the warning shows 3 and the valid records
                // are still browsed. A false result with zero invalid records gets no message and
                // also continues.
                if (bResult == false && numInvalidRecord > 0) //Parziale successo
                {
                    ShowWarning(string.Format(resourceManager.GetString("WARN_IMPORT_LOG_FILE"), numInvalidRecord));
                }

                //Dialog per visualizzazione risultati
                bool bRepeat = true;
                // The filter starts cleared and set to the current quiz title. SearchParams lives
                // on the report, so each later loop round reopens with the last filter used.
                scenario.Report.SearchParams.Clear();
                scenario.Report.SearchParams.QuizTitle = scenario.Quiz.Title;
                // The loop alternates filter dialog and results dialog. A non-OK filter dialog
                // ends it, Cancel in the results dialog ends it, and any other result from the
                // results dialog reopens the filter.
                while (bRepeat == true)
                {
                    SearchResultsDlg dlgFilter = new SearchResultsDlg();
                    dlgFilter.Init(scenario.Report, scenario.Report.SearchParams);
                    var bAction = dlgFilter.ShowDialog();
                    if (bAction != DialogResult.OK) break; //Terminazione se non premo su OK

                    var setOfResults = scenario.Report.ApplyFilters();
                    ResultsDlg dlg = new ResultsDlg();
                    // The results are tagged as LOCAL_FROM_LOG_FILE, so the results dialog knows
                    // they came from an imported log and not from a server.
                    dlg.Init(scenario, setOfResults, SourceQuizResults.LOCAL_FROM_LOG_FILE, database, settings, true);
                    var bAction2 = dlg.ShowDialog();
                    if (bAction2 == DialogResult.Cancel) break;
                }//Fine while repeat
            }//Fine DialogOK for selectLogFilename
        }//Fine Evento onClick

        #endregion Gestione menu Quiz

        #region Gestione menu Opzioni

        private void manageCustomQstToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GUI_ShowCustomTypeList();
        }

        private void propertiesQuizToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GUI_ShowOptions();
        }

        private void risultatiQuizToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            // Same saving-level conditions as quiz-ID assignment: remote results need NODEJS, and
            // local results need NODEJS_LOCAL with the local server running.
            readResultsToolStripMenuItem.Enabled = scenario.Options.Saving.SaveLevel == QmakeSavingLevel.QMAKE_SEND_NODEJS;
            readLocalResultToolStripMenuItem.Enabled = server.IsRunning && scenario.Options.Saving.SaveLevel == QmakeSavingLevel.QMAKE_SEND_NODEJS_LOCAL;
        }

        private void stileDocumentoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GUI_ShowLayout();
        }

        private void nuovoStileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // After confirmation the current layout is replaced with a new one; HasChanges marks
            // the scenario so a later close asks to save.
            DialogResult dlgRes = ShowQueryYesNo(resourceManager.GetString("DLG_LAYOUT_CONFIRM_NEW"));
            if (dlgRes == DialogResult.Yes)
            {
                scenario.NewLayout();
                scenario.HasChanges = true;
            }
        }

        private void apriStileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Style files are looked up in the installation folder, and loading one replaces the
            // current layout only after a second confirmation.
            string fileName = DLG.OpenFileName(resourceManager.GetString("DLG_IMPORT"), "QuizFaber Style files (*.xqs)|*.xqs", WinUtility.GetQFInstallationPath());
            if (fileName != null)
            {
                DialogResult dlgRes = ShowQueryYesNo(resourceManager.GetString("DLG_LAYOUT_CONFIRM_REPLACE"));
                if (dlgRes == DialogResult.Yes)
                {
                    // HasChanges is set only when OpenLayout succeeds; on failure the scenario
                    // stays marked as before.
                    if (scenario.OpenLayout(fileName))
                    {
                        scenario.HasChanges = true;
                        ShowInfo(String.Format(resourceManager.GetString("DLG_LAYOUT_OPEN_DONE"), fileName));
                    }
                    else
                    {
                        ShowError(String.Format(resourceManager.GetString("DLG_LAYOUT_ERROR_OPENING"), fileName));
                    }
                }
            }
        }

        private void salvaStileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The save dialog proposes the current layout name as the file name; null means
            // cancelled.
            string fileName = DLG.SaveFileName(resourceManager.GetString("DLG_EXPORT"), "QuizFaber Style files (*.xqs)|*.xqs", WinUtility.GetQFInstallationPath(), scenario.Layout.Name);

            if (fileName != null)
            {
                if (scenario.SaveLayout(fileName))
                {
                    ShowInfo(resourceManager.GetString("DLG_LAYOUT_SAVE_DONE"));
                }
                else
                {
                    ShowError(String.Format(resourceManager.GetString("DLG_LAYOUT_ERROR_SAVING"), fileName));
                }
            }
        }

        private void commentoInizialeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The editor is built with the intro text format. The scenario text changes only on
            // OK, and Cancel keeps the old text and the change flag as they were.
            TextEditorDlg dlg = new TextEditorDlg(scenario.Quiz.IntroTextFormat);

            dlg.Init(resourceManager.GetString("TITLE_INTRODUCTION"), scenario.IntroText, scenario.Layout.QstBeforeAfterFormat, Color.Empty);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                scenario.HasChanges = true;
                scenario.IntroText = dlg.TextBox;
            }
        }

        private void commentoFinaleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same flow as the introduction, using the epilogue text and its format.
            TextEditorDlg dlg = new TextEditorDlg(scenario.Quiz.EpilogueTextFormat);

            dlg.Init(resourceManager.GetString("TITLE_EPILOGUE"), scenario.EpilogueText, scenario.Layout.QstBeforeAfterFormat, Color.Empty);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                scenario.HasChanges = true;
                scenario.EpilogueText = dlg.TextBox;
            }
        }

        private void settingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SettingsDlg dlg = new SettingsDlg();
            // The settings dialog gets the current quiz and layout along with the settings and is
            // shown modally, owned by this form.
            dlg.Init(settings, scenario.Quiz, scenario.Layout);
            dlg.ShowDialog(this);
        }

        #endregion Gestione menu Opzioni

        #region Gestione menu Lingua

        private void serverSalvataggioRisultatiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LocalServerStartStopDlg dlg = new LocalServerStartStopDlg();
            // The dialog can start or stop the server, so ChangeServerSemaphore runs afterwards to
            // bring the server indicator in line with the result.
            dlg.Init(settings.LocalServerSettings, server);
            dlg.ShowDialog();
            ChangeServerSemaphore(); //Refresh menu
        }

        private void cambiaLinguaToolStripMenuItem_DropDownOpened(object sender, System.EventArgs e)
        {
            CheckLanguageItems();
        }

        private void englishToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each language item follows the same order: store the code in settings, update the
            // check marks, then switch the UI culture.
            settings.LocalLanguage = "en";
            CheckLanguageItems();
            ChangeCulture(settings.LocalLanguage);
        }

        private void italianoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            settings.LocalLanguage = "it";
            CheckLanguageItems();
            ChangeCulture(settings.LocalLanguage);
        }

        private void portuguêsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            settings.LocalLanguage = "pt-BR";
            CheckLanguageItems();
            ChangeCulture(settings.LocalLanguage);
        }

        private void ChangeCulture(string cultureStr)
        {
            // Only CurrentUICulture of the current thread changes, so later resource lookups on
            // this thread use the new language; formatting culture is left as it was.
            var cultureInfo = new System.Globalization.CultureInfo(cultureStr);
            System.Threading.Thread.CurrentThread.CurrentUICulture = cultureInfo;
            ChangeCultureToolStripItemCollection(cultureInfo);
        }

        private void ChangeCultureToolStripItemCollection(System.Globalization.CultureInfo culture)
        {
            // ComponentResourceManager over this form's type reads the form's designer resources;
            // the culture is passed explicitly to each apply call.
            var resources = new System.ComponentModel.ComponentResourceManager(GetType());
            // Only the menu strip and the four toolbar dropdowns below are re-localized here;
            // other controls keep their current text.
            RuntimeLocalizer.ApplyResourceToToolStripItemCollection(menuStrip.Items, resources, culture);
            RuntimeLocalizer.ApplyResourceToToolStripItemCollection(btnQFServer.DropDownItems, resources, culture);
            RuntimeLocalizer.ApplyResourceToToolStripItemCollection(btnDatabase.DropDownItems, resources, culture);
            RuntimeLocalizer.ApplyResourceToToolStripItemCollection(btnLogEventCtrl.DropDownItems, resources, culture);
            RuntimeLocalizer.ApplyResourceToToolStripItemCollection(btnCancel.DropDownItems, resources, culture);
        }

        private void CheckLanguageItems()
        {
            // A language code other than en, it or pt-BR leaves all three check marks as they
            // were.
            if (settings.LocalLanguage == "en")
            {
                englishToolStripMenuItem.Checked = true;
                italianoToolStripMenuItem.Checked = false;
                portuguêsToolStripMenuItem.Checked = false;
            }
            else if (settings.LocalLanguage == "it")
            {
                englishToolStripMenuItem.Checked = false;
                italianoToolStripMenuItem.Checked = true;
                portuguêsToolStripMenuItem.Checked = false;
            }
            else if (settings.LocalLanguage == "pt-BR")
            {
                englishToolStripMenuItem.Checked = false;
                italianoToolStripMenuItem.Checked = false;
                portuguêsToolStripMenuItem.Checked = true;
            }
        }

        #endregion Gestione menu Lingua

        #region Gestione menu Aiuto

        private void helpStripMenuItem1_DropDownOpening(object sender, EventArgs e)
        {
            // The licence is compared case-insensitively through ToUpper. Any licence other than
            // FREEWARE hides the donate and update items, and nothing here makes them visible
            // again.
            if (Constants.QUIZFABER_LICENCE.ToUpper() != "FREEWARE")
            {
                donateToolStripMenuItem.Visible = false;
                cercaAggiornamentiOnlineToolStripMenuItem.Visible = false;
            }
        }

        private void aboutQuizFaberToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Aboutdlg dlg = new Aboutdlg();
            dlg.ShowDialog();
        }

        private void tipOfTheDayToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // If the tips dialog is not initialised, the command does nothing.
            if (tipsDlg.IsInit)
            {
                tipsDlg.ShowDialog();
            }
        }

        private void quizFaberWebSiteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The website and Facebook constants are passed to ProcessHelper.OpenDocument, as
            // documents are.
            ProcessHelper.OpenDocument(Constants.QUIZFABER_WEBSITE);
        }

        private void paginaFacebookDiQuizFaberToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ProcessHelper.OpenDocument(Constants.QUIZFABER_FACEBOOK);
        }

        private void donateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The donation label text comes from the shared DLG resources and is passed to the
            // PayPal helper.
            Common.Utils.Utility.DonatePayPal(DLG.ResourceManager.GetString("LABEL_DONATION_FOR_QF"));
        }

        private void cercaAggiornamentiOnlineToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GUI_CheckUpdate();
        }

        private void istruzioniToolStripMenuItem_Click(object sender, EventArgs e)
        {
            QmakeHelp.OpenHelp(QmakeHelp.TopicId.IDH_INDEX);
        }

        #endregion Gestione menu Aiuto

        #region Gestione bottoni

        /// <summary>
        /// The toolbar buttons call the same operations as the matching menu items, including the
        /// busy guard on open and create.
        /// </summary>
        private void newToolStripButton_Click(object sender, EventArgs e)
        {
            GUI_NewScenario();
        }

        private void openToolStripButton_Click(object sender, EventArgs e)
        {
            if (RunningSomeThread())
            {
                ShowWarning(resourceManager.GetString("DLG_WAIT_PROCESS"));
                return;
            }

            string fileName = frmScenario.OpenQuizName(settings.WorkingDir);
            if (fileName != null)
            {
                GUI_LoadQuiz(fileName);
            }
        }

        private void saveToolStripButton_Click(object sender, EventArgs e)
        {
            GUI_SaveScenario(ActionAfterSaveType.NONE);
        }

        private void printToolStripButton_Click(object sender, EventArgs e)
        {
            GUI_PrintScenario(false);
        }

        private void cutToolStripButton_Click(object sender, EventArgs e)
        {
            Cut();
        }

        private void copyToolStripButton_Click(object sender, EventArgs e)
        {
            Copy();
        }

        private void pasteToolStripButton_Click(object sender, EventArgs e)
        {
            Paste();
        }

        private void deleteToolStripButton_Click(object sender, EventArgs e)
        {
            Delete();
        }

        private void findToolStripButton_Click(object sender, EventArgs e)
        {
            ShowFindReplaceDlg(QmakeSearchMode.FIND);
        }

        private void propertiesToolStripButton_Click(object sender, EventArgs e)
        {
            GUI_ShowOptions();
        }

        private void customTypesToolStripButton_Click(object sender, EventArgs e)
        {
            GUI_ShowCustomTypeList();
        }

        private void createTooStripButton_Click(object sender, EventArgs e)
        {
            if (RunningSomeThread())
            {
                ShowWarning(resourceManager.GetString("DLG_WAIT_PROCESS"));
                return;
            }

            if (ShowCreateQuiz())
            {
                GUI_CreateQuiz();
            }
        }

        private void runToolStripButton_Click(object sender, EventArgs e)
        {
            GUI_RunQuiz();
        }

        private void worldToolStripButton_Click(object sender, EventArgs e)
        {
            GUI_PublishQuiz();
        }

        private void helpToolStripButton_Click(object sender, EventArgs e)
        {
            QmakeHelp.OpenHelp(QmakeHelp.TopicId.IDH_INDEX);
        }

        #endregion Gestione bottoni

        #region Barra di stato

        /// <summary>
        /// Messaggio sulla barra di stato
        /// </summary>
        private void SetStatusBar(string text)
        {
            // DoEvents processes pending messages so the label repaints during long work on the UI
            // thread; queued user input can also run at this point.
            toolStripStatusLabel.Text = text;
            Application.DoEvents();
        }

        /// <summary>
        /// Reset della barra di stato
        /// </summary>
        private void ResetStatusBar()
        {
            // Unlike SetStatusBar, this does not pump messages, so the cleared label is redrawn at
            // the next normal paint.
            toolStripStatusLabel.Text = "";
        }

        /// <summary>
        /// Evento sul database
        /// </summary>
        private void ProcTable(object sender, DataEventArgs e)
        {
            // Data-access events may arrive on another thread. Invoke calls this same method on
            // the UI thread and blocks until it returns, and that call takes the else branch.
            if (this.InvokeRequired)
            {
                IDataAccess.DataEventHandler d = new IDataAccess.DataEventHandler(ProcTable);
                this.Invoke(d, new object[] { sender, e });
                return;
            }
            else
            {
                // While a table is being processed its name is shown; the finished event clears
                // the label.
                if (e.finished == false)
                {
                    toolStripStatusLabel.Text = "Processing Table:" + e.TableName;
                }
                else
                {
                    toolStripStatusLabel.Text = "";
                }
            }
        }

        #endregion Barra di stato

        #region Gestione bottone Cancel

        private void CancelThread()
        {
            // CancelAsync only requests cancellation. A BackgroundWorker must poll
            // CancellationPending and throws if WorkerSupportsCancellation is false, while
            // WebClient aborts its pending async operation.
            if (bgWorkerThread != null)
            {
                bgWorkerThread.CancelAsync();
            }
            if (webClientThread != null)
            {
                webClientThread.CancelAsync();
            }
        }

        private void btnCancel_ButtonClick(object sender, EventArgs e)
        {
            CancelThread();
            // The thread fields are not cleared here, so RunningSomeThread stays true until
            // HideCancelBtn runs.
            btnCancel.Visible = false;
        }

        private void ShowCancelBtn(object currThread, ThreadName threadName)
        {
            // TH_WEB_CLIENT expects a WebClient, and every other name a BackgroundWorker; a
            // mismatched object throws InvalidCastException. A new registration overwrites the
            // previous one of the same kind.
            if (threadName == ThreadName.TH_WEB_CLIENT)
            {
                webClientThread = (System.Net.WebClient)currThread;
            }
            else
            {
                bgWorkerThread = (System.ComponentModel.BackgroundWorker)currThread;
            }
            btnCancel.Visible = true;
        }

        private void HideCancelBtn()
        {
            // Clearing both fields ends the busy state that RunningSomeThread reports.
            bgWorkerThread = null;
            webClientThread = null;
            btnCancel.Visible = false;
        }

        private bool RunningSomeThread()
        {
            // The form counts as busy while either a worker or a web client is registered.
            return (bgWorkerThread != null || webClientThread != null);
        }

        #endregion Gestione bottone Cancel

        #region Gestione eventi del controllo Serenario

        private void frmScenario_SelectedNew(object sender, string fileName)
        {
            // The fileName passed by the scenario panel is ignored for New.
            GUI_NewScenario();
        }

        private void frmScenario_SelectedLoad(object sender, string fileName)
        {
            // The scenario panel is hidden only when loading succeeds, so after a failure the user
            // can pick another file.
            if (GUI_LoadQuiz(fileName))
            {
                frmScenario.Hide();
            }
        }

        #endregion Gestione eventi del controllo Serenario

        #region Dialogs

        private void ConvertToRTF()
        {
            if (scenario != null)
            {
                DialogResult ans = ShowQueryYesNo(resourceManager.GetString("WARN_CONVERT_TO_RTF"));
                if (ans == DialogResult.Yes)
                {
                    // The editor's pending edits are stored first so the conversion includes them.
                    // Afterwards the current question and answer are redisplayed in the new
                    // format.
                    StoreCurrentQuestion();
                    scenario.ConvertTextTo(QmakeTextFormat.QMAKE_TXT_RTF);
                    // scenario.Num is cast to int to index Questions; the question's current
                    // answer stays selected.
                    Question question = scenario.Questions[(int)scenario.Num];
                    ShowQuestion(scenario.Num, question.Answer.Curr);
                }
            }
        }

        private void ConvertToHtml()
        {
            if (scenario != null)
            {
                DialogResult ans = ShowQueryYesNo(resourceManager.GetString("WARN_CONVERT_TO_HTML"));
                if (ans == DialogResult.Yes)
                {
                    StoreCurrentQuestion();
                    scenario.ConvertTextTo(QmakeTextFormat.QMAKE_TXT_HTML);
                    Question question = scenario.Questions[(int)scenario.Num];
                    ShowQuestion(scenario.Num, question.Answer.Curr);
                }
            }
        }

        private void ConvertToPlainText()
        {
            if (scenario != null)
            {
                DialogResult ans = ShowQueryYesNo(resourceManager.GetString("WARN_CONVERT_TO_TEXT"));
                if (ans == DialogResult.Yes)
                {
                    StoreCurrentQuestion();
                    scenario.ConvertTextTo(QmakeTextFormat.QMAKE_TXT_TEXT);
                    Question question = scenario.Questions[(int)scenario.Num];
                    ShowQuestion(scenario.Num, question.Answer.Curr);
                }
            }
        }

        private bool ShowFindReplaceDlg(QmakeSearchMode mode)
        {
            // Current edits are stored first so the search sees them. searchParams is a reused
            // field, and its mode and scenario are set again on each call.
            StoreCurrentQuestion();
            FindReplaceDlg dlg = new FindReplaceDlg();
            searchParams.Mode = mode;
            searchParams.Scenario = scenario;
            dlg.Init(searchParams);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                int numOfQuestion = dlg.NumOfQuestion;
                int numOfAnswer = dlg.NumOfAnswer;

                // Se non ho la domanda giusta la cambio
                Question question = scenario.Questions[(int)scenario.Num];
                ShowQuestion(scenario.Num, question.Answer.Curr); // i testi sostituiti nella domanda mostrata
                nudAnswerNum.Value = 1; // prima risposta, prima che la domanda cambi
                nudQuestionNum.Value = numOfQuestion; // la domanda trovata diventa quella corrente
                // A zero answer number leaves the first answer selected. For example, a match in
                // question 4, answer 2 sets the question to 4 and then the answer to 2.
                // NumericUpDown throws if a value lies outside its range.
                if (numOfAnswer != 0)
                {
                    nudAnswerNum.Value = numOfAnswer;
                }
                return true;
            }
            else
            {
                // On cancel the current question is still redisplayed from the model, and false is
                // returned.
                Question question = scenario.Questions[(int)scenario.Num];
                ShowQuestion(scenario.Num, question.Answer.Curr);
                return false;
            }
        }

        #endregion Dialogs
    }
}
