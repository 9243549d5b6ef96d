/*
 * Handles the main window's quiz workflow: printing, the options, custom-type and layout dialogs,
 * creating and closing quizzes, and opening, saving, importing and exporting. Long jobs start
 * through RunBackgroundWorker. Each DoWork handler runs off the UI thread and passes its
 * QmakeScenario or exporter back through e.Result, and the matching RunWorkerCompleted handler
 * shows any error or takes the result. The actionAfterSave field, plus quizToOpen for loading,
 * holds back a follow-up step such as creating, loading or exiting until the background save has
 * finished. Before printing, saving, importing or exporting, StoreCurrentQuestion is called so the
 * questions being edited reach the scenario. Several entry points refuse to start while
 * RunningSomeThread reports a running job.
 */
using Khendys.Controls;
using Qmake;
using QuizFaber.Common;
using QuizFaber.Common.Processes;
using QuizFaber.Common.Utils;
using QuizFaber.Controls;
using QuizFaber.GUI;
using QuizFaber.GUI.MakeQuiz;
using QuizFaber.GUI.QuizOptions;
using QuizFaber.Layout;
using QuizFaber.LocalServer;
using QuizFaber.Model.Questions;
using QuizFaber.Model.Quiz;
using QuizFaber.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace QuizFaber {
    public partial class MainForm : Form {

        #region Printing

        /// <summary>
        /// Fills the shared exportParams for the chosen destination and shows the matching dialog,
        /// returning true only when the user confirms it. For FILE the suggested output path is the
        /// working directory plus the quiz file's base name and the exporter's extension: with
        /// WorkingDir "C:\q", Filename "test.xqz" and an extension of "htm", the suggestion is
        /// "C:\q\test.htm". Every other destination uses ExportDbQuizDlg. MOODLE first asks for an
        /// .xml target file.
        /// </summary>
        private bool ShowExportDlg(QmakeImpExpOriginDestination destination) {
            StoreCurrentQuestion();
            if (destination == QmakeImpExpOriginDestination.FILE) {
                ExportQuizDlg dlg = new ExportQuizDlg();
                exportParams.Scenario = scenario;
                exportParams.FileName = Path.Combine(settings.WorkingDir, Path.GetFileNameWithoutExtension(scenario.Filename) + "." + exportParams.GetExtension());
                dlg.Init(exportParams, settings);
                return dlg.ShowDialog() == DialogResult.OK;
            }

            ExportDbQuizDlg dlg1 = new ExportDbQuizDlg(destination);
            exportParams.Scenario = scenario;

            if (destination == QmakeImpExpOriginDestination.MOODLE) {
                // Stays null for a quiz that has never been saved, so the save dialog gets no
                // suggested name. Otherwise it is the quiz's base name with ".xml", for example
                // "test.xqz" becomes "test.xml".
                string initialFilename = null;
                if (!String.IsNullOrEmpty(scenario.Filename)) {
                    initialFilename = Path.GetFileNameWithoutExtension(scenario.Filename) + ".xml";
                }
                exportParams.FileName = DLG.SaveFileName(DLG.ResourceManager.GetString("DLG_EXPORT"), "Import/export Moodle files (*.xml)|*.xml", settings.WorkingDir, initialFilename);
                // A null name from the save dialog is treated as a cancel, and the export dialog
                // is not shown.
                if (exportParams.FileName == null) {
                    return false;
                }
            }

            dlg1.Init(exportParams);
            return dlg1.ShowDialog() == DialogResult.OK;
        }

        /// <summary>
        /// The forQuiz flag chooses between two versions of the printout. The examinee version
        /// leaves out right answers and options and uses PrintQuizToExamineeDlg. The other version
        /// includes both and uses PrintQuizDlg. Only when the dialog returns OK does
        /// scenario.BeginPrint prepare the scenario with printParams. The actual pages are produced
        /// later by ThePrintDocument's events. A cancelled dialog returns false.
        /// </summary>
        private bool ShowPrintDlg(string title, bool forQuiz) {
            StoreCurrentQuestion();

            printParams.Scenario = scenario;
            printParams.ExportRightAnswer = !forQuiz;
            printParams.ExportOptions = !forQuiz;
            if (!forQuiz) {
                PrintQuizDlg dlg = new PrintQuizDlg();
                dlg.Init(printParams);
                dlg.Text = title;
                if (dlg.ShowDialog() == DialogResult.OK) {
                    scenario.BeginPrint(printParams, forQuiz);
                    return true;
                }
            } else {
                PrintQuizToExamineeDlg dlg = new PrintQuizToExamineeDlg();
                dlg.Init(printParams);
                dlg.Text = title;
                if (dlg.ShowDialog() == DialogResult.OK) {
                    scenario.BeginPrint(printParams, forQuiz);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Runs the steps in order: check that a printer exists, show the quiz print-parameter
        /// dialog, show the system PrintDialog bound to ThePrintDocument, then print. Print raises
        /// the BeginPrint and PrintPage handlers below. An exception from any of these steps ends
        /// up in a single error message.
        /// </summary>
        private void GUI_PrintScenario(bool forQuiz) {
            try {
                if (!Utility.ExistPrinters()) {
                    DLG.ShowError(resourceManager.GetString("DLG_PRINTERS_NOT_FOUND"));
                    return;
                }

                if (ShowPrintDlg(resourceManager.GetString("DLG_PRINT"), forQuiz)) {
                    PrintDialog printDlg = new PrintDialog {
                        Document = ThePrintDocument
                    };
                    if (printDlg.ShowDialog() == DialogResult.OK) {
                        ThePrintDocument.Print();
                    }
                }
            } catch (Exception ex) {
                DLG.ShowError(resourceManager.GetString("DLG_PRINT_ERROR") + " : " + ex.Message);
            }
        }

        /// <summary>
        /// Restarts the footer page counter at 1 for every print job, so a second print or preview
        /// does not carry on the old numbering.
        /// </summary>
        private void ThePrintDocument_BeginPrint(object sender, PrintEventArgs e) {
            numOfPage = 1;
        }

        private void ThePrintDocument_EndPrint(object sender, PrintEventArgs e) {
        }

        /// <summary>
        /// Runs once per printed page. The footer is drawn before the page body. numOfPage goes up
        /// only after the page, so the footer always shows the number of the page being drawn. If
        /// scenario.Print returns false, an error dialog shows the scenario's error message and
        /// description. The page counter still goes up after that.
        /// </summary>
        private void ThePrintDocument_PrintPage(object sender, PrintPageEventArgs ev) {
            if (Utility.IsRunningOnMono() && !ThePrintDocument.PrintController.IsPreview) {
                // con Mono la stampante scrive il testo in punti, i margini della pagina sono in centesimi di pollice
                ev.Graphics.ResetTransform(); // lo stesso Graphics per tutte le pagine
                // The factor 0.72 is 72 points per inch divided by 100 hundredths per inch. A
                // one-inch margin of 100 units is drawn at 72 points. The transform is reset first
                // so the scaling does not build up on the shared Graphics across pages.
                ev.Graphics.ScaleTransform(0.72f, 0.72f);
            }
            if (!ev.Cancel) {
                // stampa footer
                PrintPageFooter(ev.Graphics, ev.MarginBounds.X, ev.MarginBounds.Right, ev.MarginBounds.Bottom);
                // stampa pagina
                if (!scenario.Print(ev)) {
                    DLG.ShowError(resourceManager.GetString("DLG_ERROR_DURING_PRINTING_QUIZ"), scenario.ErrorMessage, scenario.ErrorDescription);
                }
                numOfPage++;
            }
        }

        private void PrintPageFooter(Graphics g, int posX, int marginRight, int marginBottom) {
            Font printFont = new Font("Arial", 9, FontStyle.Italic);
            if (printParams.IncludePageFooter) {
                // data in basso a sinistra
                DateTime date = DateTime.Now;
                String dateStr = date.ToString("dd/MM/yyyy");
                g.DrawString(dateStr, printFont, Brushes.Gray, posX, marginBottom);

                // copyright al centro
                String text = DLG.ResourceManager.GetString("TXT_COPYRIGHT") + " " + Constants.QUIZFABER_VERSION + " " + Constants.QUIZFABER_SUBVERSION;
                SizeF textDim = g.MeasureString(text, printFont);
                g.DrawString(text, printFont, Brushes.Gray, marginRight / 2 - textDim.Width / 2, marginBottom);
            }

            // numero pagina a destra
            string numPage = numOfPage.ToString();
            g.DrawString(numPage, printFont, Brushes.Gray, marginRight, marginBottom);
        }

        #endregion

        #region GUI Menu File

        /// <summary>
        /// Clones the options before the dialog runs, because the dialog is given the live
        /// scenario.Options object. Cancel puts the clone back. Any other result marks the scenario
        /// as changed. ChangeServerSemaphore runs in both cases, so the server indicator shows
        /// whatever options are now in place.
        /// </summary>
        private void GUI_ShowOptions() {
            OptionsDlg optionsDlg = new OptionsDlg();
            QmakeOptions oldOptions = (QmakeOptions)scenario.Options.Clone();
            optionsDlg.Init(scenario.Options, settings, scenario.QuizParams, server);
            if (optionsDlg.ShowDialog() == DialogResult.Cancel) {
                scenario.Options = oldOptions;
            } else {
                scenario.HasChanges = true;
            }
            ChangeServerSemaphore();
        }

        /// <summary>
        /// Works like GUI_ShowOptions, but the other way round: only OK keeps the edited custom
        /// types, and every other result puts the cloned CustomQuestions back. StoreCurrentQuestion
        /// runs first, so the question read back afterwards from scenario.Questions holds the
        /// latest edits.
        /// </summary>
        private void GUI_ShowCustomTypeList() {
            StoreCurrentQuestion();
            CustomQuestions oldCustom = (CustomQuestions)scenario.CustomQst.Clone();
            CustomQstListDlg customQstListDlg = new CustomQstListDlg();
            customQstListDlg.Init(scenario.CustomQst.Items, settings, scenario);
            if (customQstListDlg.ShowDialog() == DialogResult.OK) {
                scenario.HasChanges = true;
                // verifica se la domanda corrente è custom multi choice, nel qual caso aggiorna le risposte con eventuali modifiche
                Question currQuestion = scenario.Questions[(int)scenario.Num];
                if (currQuestion.Type == QuestionType.QMAKE_CUSTOMQST) {
                    // Rebuilds the answer panel and shows the answers again starting from answer
                    // 1, so edits to the custom type show at once on the displayed question.
                    ShowAnswerPanel(currQuestion.Type, 0, false);
                    ShowAnswer(currQuestion, currQuestion.Type, 1);
                }
                UpdateCustomIcons();
            } else {
                scenario.CustomQst = oldCustom;
            }
        }

        /// <summary>
        /// Acts as the gate before a quiz is generated, and returns true only when generation may
        /// go ahead. Languages must load. If VerifyScenarioForQuiz returns no warnings,
        /// CreateQuizDlg is shown. On OK, any incompatible options are only reported as warnings,
        /// the scenario is marked changed, and true is returned. If there are warnings, the list
        /// dialog is shown instead and the method always returns false.
        /// </summary>
        private bool ShowCreateQuiz() {
            StoreCurrentQuestion();
            QuizParamsManager paramsManager = new QuizParamsManager(scenario.QuizParams);
            string errorMessage;
            if (!paramsManager.LoadLanguages(out errorMessage)) {
                DLG.ShowError(resourceManager.GetString("ERR_PARSING_LANG_FILE") + " : " + errorMessage);
                return false;
            }
            List<QmakeWarning> warnings = scenario.VerifyScenarioForQuiz(settings.CheckQuestions);
            if (warnings.Count == 0) {
                CreateQuizDlg dlg = new CreateQuizDlg();
                dlg.Init(scenario, settings);
                if (dlg.ShowDialog() == DialogResult.OK) {
                    List<string> resStrings = scenario.VerifyIncompatibleOptions();
                    if (resStrings.Count > 0) {
                        foreach (string resString in resStrings) {
                            DLG.ShowWarning(resourceManager.GetString(resString));
                        }
                    }

                    scenario.HasChanges = true;
                    return true;
                }
            } else {
                WarningsListDlg dlg = new WarningsListDlg(true);
                dlg.Init(warnings);
                if (dlg.ShowDialog() == DialogResult.OK) {
                    // A value above zero from the warnings dialog is copied into the question or
                    // answer spinner, so the editor moves to the item the warning points to. Zero
                    // leaves the spinner as it is.
                    if (dlg.NumQuest > 0) {
                        nudQuestionNum.Value = dlg.NumQuest;
                    }
                    if (dlg.NumAnswer > 0) {
                        nudAnswerNum.Value = dlg.NumAnswer;
                    }
                }
            }

            return false;
        }


        // BACKGROUND MAKE QUIZ
        private void GUI_RunQuiz() {
            // A non-null QuizGenerator means a quiz was generated before, so it is run straight
            // away. Otherwise the user is offered to generate it first. That path is refused while
            // a background job is running, and GUI_CreateQuiz is called only when ShowCreateQuiz
            // returns true.
            if (scenario.QuizGenerator != null) {
                if (!scenario.QuizGenerator.RunQuiz()) {
                    DLG.ShowError(resourceManager.GetString("DLG_ERROR"), scenario.QuizGenerator.ErrorMessage);
                }
            } else {
                if (DLG.ShowQueryYesNo(resourceManager.GetString("DLG_NEED_MAKE_FIRST")) == DialogResult.Yes) {
                    if (RunningSomeThread()) {
                        DLG.ShowWarning(resourceManager.GetString("DLG_WAIT_PROCESS"));
                        return;
                    }
                    if (ShowCreateQuiz()) {
                        GUI_CreateQuiz();
                    }
                }
            }
        }

        #endregion

        #region GUI Menu Edit

        /// <summary>
        /// Same clone-and-restore pattern for the layout. The clone is taken before
        /// StoreCurrentQuestion and the dialog. If the user accepts, ShowCurrentQuestion redraws
        /// the question with the new layout.
        /// </summary>
        private void GUI_ShowLayout() {
            GUI.Layout.LayoutDlg layoutDlg = new GUI.Layout.LayoutDlg();
            QmakeLayout oldLayout = (QmakeLayout)scenario.Layout.Clone();
            StoreCurrentQuestion();
            layoutDlg.Init(scenario.Layout, settings);
            if (layoutDlg.ShowDialog() == DialogResult.Cancel) {
                scenario.Layout = oldLayout;
            } else {
                ShowCurrentQuestion();
                scenario.HasChanges = true;
            }
        }

        #endregion

        /// <summary>
        /// Returns true when a new quiz has been created or a save that will create one has
        /// started. After Yes, the save carries NEW_SCENARIO, and backgroundSave_RunWorkerCompleted
        /// calls NewScenario only if the save succeeds. After No, the quiz is replaced at once.
        /// Cancel, or a save that could not start, falls through and returns false with the status
        /// bar reset.
        /// </summary>
        private bool GUI_NewScenario() {
            if (RunningSomeThread()) {
                DLG.ShowWarning(resourceManager.GetString("DLG_WAIT_PROCESS"));
                return false;
            }
            SetStatusBar(resourceManager.GetString("STATUS_CREATE_NEW_QUIZ"));
            switch (GUI_AskSaveScenario()) {
                // chiede se salvare 
                case DialogResult.Yes:
                    // salva e poi genera il nuovo quiz
                    if (GUI_SaveScenario(ActionAfterSaveType.NEW_SCENARIO)) {
                        return true;
                    }
                    break;
                case DialogResult.No:
                    // senza salvare genera un quiz nuovo 
                    NewScenario();
                    return true;
            }
            ResetStatusBar();
            return false;
        }

        /// <summary>
        /// Closes first so the old scenario is released and the editor fields and spinners are
        /// cleared. Only then is a fresh scenario with the default layout created and the question
        /// panel set up for it.
        /// </summary>
        private void NewScenario() {
            GUI_CloseScenario();
            scenario = new QmakeScenario(settings);
            scenario.NewLayout();
            InitPanelQuestion();
        }

        /// <summary>
        /// With no scenario open, only the status bar, cancel button, progress bar and window title
        /// are reset. Otherwise the text boxes are cleared and the scenario is closed and set to
        /// null before the spinners go back to 1.
        /// </summary>
        private void GUI_CloseScenario() {
            if (scenario != null) {
                SetStatusBar(resourceManager.GetString("STATUS_CLOSE_QUIZ"));
                tbQuestion.Clear();
                tbTitle.Clear();

                scenario.Close();
                scenario = null;

                nudQuestionNum.Value = 1;
                nudAnswerNum.Value = 1;
            }
            ResetStatusBar();
            HideCancelBtn();
            HideProgressBar();
            Text = Constants.QUIZFABER_NAME + " - " + Constants.QUIZFABER_VERSION + " " + Constants.QUIZFABER_SUBVERSION;
        }

        /// <summary>
        /// Asks only when a scenario exists and has unsaved changes. A quiz without a name is shown
        /// as the UNTITLED resource string. In every other case it returns No, so callers go ahead
        /// without saving.
        /// </summary>
        private DialogResult GUI_AskSaveScenario() {
            if (scenario != null && scenario.HasChanges) {
                String name;
                if (!String.IsNullOrEmpty(scenario.Name)) {
                    name = scenario.Name;
                } else {
                    name = resourceManager.GetString("UNTITLED");
                }
                return DLG.ShowQuery(String.Format(resourceManager.GetString("DLG_ASK_SAVE_QUIZ"), name));
            } else {
                return DialogResult.No;
            }
        }

        /// <summary>
        /// If a media item was selected and the dialog was confirmed, its name is inserted into the
        /// text box. The loop after that runs whatever the dialog result. Every item deleted in the
        /// dialog loses its reference in the text box, if the text contains one, and in currAns
        /// when an answer is given.
        /// </summary>
        private void GUI_ShowMediaList(List<QmakeMultimedia> list, QmakeMediaManager mediaManager, ExRichTextBox textBox, Answer currAns) {
            MediaListDlg mediaListDlg = new MediaListDlg();
            mediaListDlg.Init(list, settings);
            if (mediaListDlg.ShowDialog() == DialogResult.OK) {
                if (mediaListDlg.MediaSelected != null) {
                    QmakeMediaManager.InsertMultimediaIntoTextBox(textBox, mediaListDlg.MediaSelected.Name, Font);
                    scenario.HasChanges = true;
                }
            }
            foreach (QmakeMultimedia mm in mediaListDlg.MediaDeleted) {
                if (mediaManager.FindMultimedia(textBox.Text, mm.Name)) {
                    mediaManager.RemoveMultimedia(textBox, mm.Name);
                }

                if (currAns != null) {
                    currAns.RemoveMultimedia(mm.Name);
                }
            }
        }

        #region Apertura

        // BACKGROUND LOADING QUIZ
        private void RunBackgroundWorker(BackgroundWorker bgWorker, Object workerParam, ThreadName threadName) {
            try {
                previousThreadName = currentThreadName;
                currentThreadName = threadName;
                bgWorker.RunWorkerAsync(workerParam);
                ShowCancelBtn(bgWorker, threadName);
            } catch (Exception ex) {
                HideCancelBtn();
                LOGS.WriteError(ex);
                DLG.ShowError(resourceManager.GetString("DLG_ERROR"), ex.Message);
            }
        }

        /// <summary>
        /// A null file name does nothing and returns false. After Yes, the name is kept in
        /// quizToOpen and loading waits until the save completes with LOAD_SCENARIO. After No, the
        /// file is loaded at once. Any other answer returns false.
        /// </summary>
        private bool GUI_LoadQuiz(string quizFileName) {
            if (quizFileName != null) {
                // chiede se salvare il quiz corrente
                switch (GUI_AskSaveScenario()) {
                    case DialogResult.Yes:
                        // salva e poi carica il quiz scelto
                        quizToOpen = quizFileName;
                        return GUI_SaveScenario(ActionAfterSaveType.LOAD_SCENARIO);
                    case DialogResult.No:
                        return LoadQuiz(quizFileName);
                }
            }
            return false;
        }

        /// <summary>
        /// Extensions are compared in upper case, so ".xqz" and ".XQZ" are treated alike. Only an
        /// encrypted XQZ or QBK file asks for a password. True means the background load was
        /// requested, not that it worked. The outcome is reported in
        /// backgroundLoader_RunWorkerCompleted.
        /// </summary>
        private bool LoadQuiz(string quizFileName) {
            QmakeOpenStoreFileParams fileParams = new QmakeOpenStoreFileParams();
            fileParams.FileName = quizFileName;

            // se è di formato Qz l'utente deve confermare l'apertura
            if (Path.GetExtension(quizFileName).ToUpper() == ".QZ") {
                if (DLG.ShowQueryYesNo(resourceManager.GetString("DLG_QUIZ_FILE_OLD_VERSION")) == DialogResult.No) {
                    return false;
                }
            } else if (Path.GetExtension(quizFileName).ToUpper() == ".XQZ" || Path.GetExtension(quizFileName).ToUpper() == ".QBK") {
                if (Utility.IsEncrypted(quizFileName)) {
                    if (!AskAndStorePassword(fileParams, false)) { // in lettura: serve solo per capire se è criptata o meno
                        DLG.ShowError(resourceManager.GetString("ERR_PASSWORD_NON_INSERITA_IN_LETTURA"));
                        return false;
                    }
                }
            }

            RunBackgroundWorker(backgroundLoader, fileParams, ThreadName.OPENING);
            return true;
        }

        /// <summary>
        /// Builds its own scenario1 and leaves the scenario field alone, so the open quiz is
        /// replaced only on the UI thread in the completion handler. With an unknown extension,
        /// only an error message is set and no open is tried. The completion handler then shows
        /// that message if IsOpened is false.
        /// </summary>
        private void backgroundLoader_DoWork(object sender, DoWorkEventArgs e) {
            BackgroundWorker worker = sender as BackgroundWorker;
            QmakeOpenStoreFileParams fileParams = (QmakeOpenStoreFileParams)e.Argument;
            worker.ReportProgress(0, resourceManager.GetString("STATUS_LOAD_QUIZ"));
            QmakeScenario scenario1 = new QmakeScenario(settings);
            String ext = Path.GetExtension(fileParams.FileName).ToUpper();
            if (ext == ".XQZ" || ext == ".QBK") {
                scenario1.Open(fileParams, worker);
            } else if (ext == ".QZ") {
                scenario1.ImportQZ(fileParams.FileName, worker);
            } else {
                scenario1.ErrorMessage = string.Format(resourceManager.GetString("ERR_UNKNOWN_QUIZ_FILE_EXTENSION"), ext);
                LOGS.WriteError(scenario1.ErrorMessage);
            }

            if (worker.CancellationPending) {
                e.Cancel = true;
            }

            // The result is set even when the job is cancelled. The completion handler checks
            // Cancelled first, because reading Result on a cancelled BackgroundWorker throws.
            e.Result = scenario1;
        }

        /// <summary>
        /// UserState is the status text passed to ReportProgress. This handler runs on the UI
        /// thread, so it can update the status bar.
        /// </summary>
        private void backgroundLoader_ProgressChanged(object sender, ProgressChangedEventArgs e) {
            SetStatusBar(e.UserState.ToString());
        }

        private void backgroundLoader_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            // The loading-error text is formatted with an empty argument and then trimmed, so it
            // can serve as a title without a file name.
            string title = String.Format(resourceManager.GetString("DLG_ERROR_DURING_LOADING_QUIZ"), "").Trim();
            if (e.Cancelled) {
                DLG.ShowError(title, resourceManager.GetString("DLG_OPERATION_WAS_CANCELED"));
            } else if (e.Error != null) {
                DLG.ShowError(title, e.Error.Message, e.Error.StackTrace);
            } else {
                // The result is assigned to the scenario field before the IsOpened check. On
                // failure it is disposed and set to null, so the form is left with no quiz open
                // and goes back to the recent-files list.
                scenario = e.Result as QmakeScenario;
                if (!scenario.IsOpened) {
                    DLG.ShowError(title, scenario.ErrorMessage, scenario.ErrorDescription);
                    scenario.Dispose();
                    scenario = null;
                    SetTitleBar("");
                    frmScenario.RemoveLastFromRecentFiles();
                    ShowRecentFilesList();
                } else {
                    InitPanelQuestion();
                }
            }
            ResetStatusBar();
            HideCancelBtn();
        }

        #endregion

        #region Salvataggio

        /// <summary>
        /// actionAfterSave is stored first so that the Save As path also brings the follow-up
        /// action to the completion handler. A quiz with a file name is saved in place. A backup
        /// file may instead be restored under its original name if the user agrees. It returns
        /// false when a job is running or a required password is refused, and true in every other
        /// case, including after a caught exception.
        /// </summary>
        private bool GUI_SaveScenario(ActionAfterSaveType action) {
            try {
                actionAfterSave = action;
                if (scenario.HasFilename) {
                    if (RunningSomeThread()) {
                        DLG.ShowWarning(resourceManager.GetString("DLG_WAIT_PROCESS"));
                        return false;
                    }

                    StoreCurrentQuestion();
                    QmakeOpenStoreFileParams fileParams = new QmakeOpenStoreFileParams(scenario.Password, scenario.IsCrypted);
                    // An empty FileName tells backgroundSave_DoWork to save under the existing
                    // name instead of doing a Save As.
                    fileParams.FileName = "";

                    if (scenario.IsBackupFile()) {
                        String origFileName = scenario.GetRestoreFileName();
                        if (origFileName != null && (DLG.ShowQueryYesNo(String.Format(resourceManager.GetString("ASK_RESTORE_QUIZ_FILE"), origFileName)) == DialogResult.Yes)) {
                            // chiedi conferma per restore quiz
                            fileParams.Restore = true;
                            // rimuovi il file corrente dalla lista dei recenti
                            recentFiles.RemoveFromRecentFiles(scenario.Filename);
                        }
                    }

                    // A restore takes the backup's name off the recent list. A normal save moves
                    // the current name up in the list.
                    if (fileParams.Restore) {
                        recentFiles.RemoveFromRecentFiles(scenario.Filename);
                    } else {
                        recentFiles.UpdateRecentFiles(scenario.Filename);
                    }

                    // se è attiva la cifratura i file non cifrati devono averne una per forza
                    if (settings.HasQzEncrypt && !scenario.IsCrypted) {
                        // Only a quiz that is not yet encrypted is asked for a new password. An
                        // encrypted one keeps the password copied into fileParams by the
                        // constructor.
                        if (!AskAndStorePassword(fileParams, true)) {
                            DLG.ShowError(resourceManager.GetString("ERR_PASSWORD_NON_INSERITA_IN_SCRITTURA"));
                            return false;
                        }
                    }

                    RunBackgroundWorker(backgroundSave, fileParams, ThreadName.SAVING);
                } else {
                    return GUI_SaveScenarioAs();
                }
            } catch (Exception ex) {
                ResetStatusBar();
                HideCancelBtn();
                LOGS.WriteError(ex);
                DLG.ShowError(resourceManager.GetString("DLG_ERROR_DURING_SAVING_QUIZ"), ex);
            }

            return true;
        }

        /// <summary>
        /// Every Save As writes the XQZ format. A null name from SaveQuizName means the user
        /// cancelled. The recent list is updated before the save starts, and the completion handler
        /// updates it again on success.
        /// </summary>
        private bool GUI_SaveScenarioAs() {
            if (RunningSomeThread()) {
                DLG.ShowWarning(resourceManager.GetString("DLG_WAIT_PROCESS"));
                return false;
            }

            // salvataggio in formato XQZ
            QmakeOpenStoreFileParams fileParams = new QmakeOpenStoreFileParams(scenario.Password, scenario.IsCrypted);
            fileParams.FileName = frmScenario.SaveQuizName(settings.WorkingDir);
            if (fileParams.FileName == null) {
                return false;
            }

            // se è attiva la cifratura i file non cifrati devono averne una per forza
            if (settings.HasQzEncrypt && !scenario.IsCrypted) {
                if (!AskAndStorePassword(fileParams, true)) {
                    DLG.ShowError(resourceManager.GetString("ERR_PASSWORD_NON_INSERITA_IN_SCRITTURA"));
                    return false;
                }
            }

            recentFiles.UpdateRecentFiles(fileParams.FileName);

            StoreCurrentQuestion();
            RunBackgroundWorker(backgroundSave, fileParams, ThreadName.SAVING);
            return true;
        }

        /// <summary>
        /// If isNew is true, NewPasswordDlg sets a password for writing. Otherwise PasswordDlg asks
        /// for the password of an existing file. Both mark fileParams as encrypted and store the
        /// password. A dialog that is not confirmed leaves fileParams unchanged and returns false.
        /// </summary>
        private bool AskAndStorePassword(QmakeOpenStoreFileParams fileParams, bool isNew) {
            if (isNew) {
                NewPasswordDlg dlg = new NewPasswordDlg();
                dlg.Init();
                if (dlg.ShowDialog() != DialogResult.OK) {
                    return false;
                }

                fileParams.IsCrypted = true;
                fileParams.Password = dlg.Password;
            } else {
                PasswordDlg dlg = new PasswordDlg();
                if (dlg.ShowDialog() != DialogResult.OK) {
                    return false;
                }
                fileParams.IsCrypted = true;
                fileParams.Password = dlg.Password;
            }
            return true;
        }

        // BACKGROUND SAVING
        private void backgroundSave_DoWork(object sender, DoWorkEventArgs e) {
            // Unlike the loader, this works on the scenario field itself. It copies the encryption
            // choice into the scenario before saving. Restore saves without a backup and with the
            // restore flag set. A non-empty FileName means Save As. An empty one saves in place.
            // Both of these honour the HasQzBackup setting.
            BackgroundWorker worker = sender as BackgroundWorker;
            QmakeOpenStoreFileParams fileParams = (QmakeOpenStoreFileParams)e.Argument;

            scenario.IsCrypted = fileParams.IsCrypted;
            scenario.Password = fileParams.Password;

            worker.ReportProgress(0, resourceManager.GetString("STATUS_SAVE_QUIZ"));

            if (fileParams.Restore) {
                scenario.Save(false, true);
            } else {
                if (fileParams.FileName != "") {
                    // nuovo filname: Save As
                    scenario.SaveAs(fileParams.FileName, settings.HasQzBackup);
                } else {
                    scenario.Save(settings.HasQzBackup, false);
                }
            }
            if (worker.CancellationPending) {
                e.Cancel = true;
            }

            e.Result = scenario;
        }

        private void backgroundSave_ProgressChanged(object sender, ProgressChangedEventArgs e) {
            SetStatusBar(e.UserState.ToString());
        }

        /// <summary>
        /// Follow-up actions run only when the save reports no error. First the title bar and
        /// recent list are updated, then actionAfterSave decides whether to close, create, load,
        /// install an update or exit.
        /// </summary>
        private void backgroundSave_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            string title = resourceManager.GetString("DLG_ERROR_DURING_SAVING_QUIZ");
            if (e.Cancelled) {
                DLG.ShowError(title, resourceManager.GetString("DLG_OPERATION_WAS_CANCELED"));
            } else if (e.Error != null) {
                DLG.ShowError(title, e.Error.Message, e.Error.StackTrace);
            } else {
                scenario = e.Result as QmakeScenario;
                if (scenario.HasError) {
                    DLG.ShowError(title, scenario.ErrorMessage, scenario.ErrorDescription);
                } else {
                    SetTitleBar(scenario.Filename);

                    // aggiorna la lista dei file recenti
                    recentFiles.UpdateRecentFiles(scenario.Filename);

                    switch (actionAfterSave) {
                        case ActionAfterSaveType.NONE:
                            break;
                        case ActionAfterSaveType.CLOSE_SCENARIO:
                            // chiude il quiz generato
                            GUI_CloseScenario();
                            ShowRecentFilesList();
                            break;
                        case ActionAfterSaveType.NEW_SCENARIO:
                            NewScenario();
                            break;
                        case ActionAfterSaveType.LOAD_SCENARIO:
                            // LoadQuiz is called directly, not through GUI_LoadQuiz, so the user
                            // is not asked about saving a second time. The target file name is the
                            // one kept in quizToOpen.
                            LoadQuiz(quizToOpen);
                            break;
                        case ActionAfterSaveType.INSTALL_UPDATE:
                            // The application exits only if the update installed. On failure an
                            // error is shown and the application keeps running.
                            if (!updateManager.InstallUpdate()) {
                                DLG.ShowError(resourceManager.GetString("DLG_ERROR"), updateManager.ErrorMessage);
                            } else {
                                Application.Exit();
                            }
                            break;
                        case ActionAfterSaveType.EXIT:
                            Application.Exit();
                            break;
                    }
                }
            }
            ResetStatusBar();
            HideCancelBtn();
        }

        #endregion

        #region Importazione

        /// <summary>
        /// An encrypted XQZ source asks for its password first. Other extensions are sent by the
        /// worker to the matching importer. The current question is stored before starting, because
        /// imported questions are added to the live scenario.
        /// </summary>
        private bool GUI_ImportScenario(string quizFileName) {
            QmakeOpenStoreFileParams fileParams = new QmakeOpenStoreFileParams();
            fileParams.FileName = quizFileName;

            if (RunningSomeThread()) {
                DLG.ShowWarning(resourceManager.GetString("DLG_WAIT_PROCESS"));
                return false;
            }

            if (Path.GetExtension(quizFileName).ToUpper() == ".XQZ") {
                if (Utility.IsEncrypted(quizFileName)) {
                    if (!AskAndStorePassword(fileParams, false)) { // in lettura: serve solo per capire se è criptata o meno
                        DLG.ShowError(resourceManager.GetString("ERR_PASSWORD_NON_INSERITA_IN_LETTURA"));
                        return false;
                    }
                }
            }

            StoreCurrentQuestion();
            RunBackgroundWorker(backgroundImportQuiz, fileParams, ThreadName.IMPORT);
            return true;
        }

        // BACKGROUND IMPORT
        private void backgroundImportQuiz_DoWork(object sender, DoWorkEventArgs e) {
            BackgroundWorker worker = sender as BackgroundWorker;
            QmakeOpenStoreFileParams fileParams = (QmakeOpenStoreFileParams)e.Argument;
            worker.ReportProgress(0, resourceManager.GetString("STATUS_IMPORT_QUIZ"));
            QmakeScenario impScenario = new QmakeScenario(settings);
            impScenario.NewLayout(); // importazione -> carica layout standard
            // The origin is set before opening because the completion handler builds ImportQuizDlg
            // from it. By extension: XQZ opens normally, QZ uses the old-format importer, XML uses
            // Moodle, TXT uses ImportOthers. Any other extension only sets an error message.
            impScenario.OriginDestination = QmakeImpExpOriginDestination.FILE;
            String ext = Path.GetExtension(fileParams.FileName).ToUpper();
            if (ext == ".XQZ") {
                impScenario.Open(fileParams, worker);
            } else if (ext == ".QZ") {
                impScenario.ImportQZ(fileParams.FileName, worker);
            } else if (ext == ".XML") {
                impScenario.ImportMoodle(fileParams.FileName, worker);
            } else if (ext == ".TXT") {
                impScenario.ImportOthers(fileParams.FileName, worker);
            } else {
                impScenario.ErrorMessage = string.Format(resourceManager.GetString("ERR_UNKNOWN_QUIZ_FILE_EXTENSION"), ext);
                LOGS.WriteError(impScenario.ErrorMessage);
            }

            if (worker.CancellationPending) {
                e.Cancel = true;
            }
            e.Result = impScenario;
        }

        private void backgroundImportQuiz_ProgressChanged(object sender, ProgressChangedEventArgs e) {
            SetStatusBar(e.UserState.ToString());
        }

        /// <summary>
        /// If the source opened, the user chooses in ImportQuizDlg which questions to bring in.
        /// FromQuest starts at the question currently shown. scenario.Import returns how many
        /// questions were added, and then the count label, question tree and current view are
        /// refreshed. A source that did not open is disposed.
        /// </summary>
        private void backgroundImportQuiz_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            ResetStatusBar();
            HideCancelBtn();
            string title = resourceManager.GetString("DLG_ERROR_DURING_IMPORTING_QUIZ");
            if (e.Cancelled) {
                DLG.ShowError(title, resourceManager.GetString("DLG_OPERATION_WAS_CANCELED"));
            } else if (e.Error != null) {
                DLG.ShowError(title, e.Error.Message, e.Error.StackTrace);
            } else {
                QmakeScenario impScenario = e.Result as QmakeScenario;
                if (!impScenario.IsOpened) {
                    DLG.ShowError(title, impScenario.ErrorMessage, impScenario.ErrorDescription);
                    impScenario.Dispose();
                    impScenario = null;
                } else {
                    QmakeImportExportQuizParams iParams = new QmakeImportExportQuizParams();
                    iParams.Scenario = impScenario;
                    iParams.FromQuest = scenario.Num;
                    ImportQuizDlg dlg = new ImportQuizDlg(impScenario.OriginDestination);
                    dlg.Init(iParams, scenario.NumOfQuestions);
                    if (dlg.ShowDialog() == DialogResult.OK) {
                        nudAnswerNum.Value = 1; // prima risposta della domanda mostrata, prima che la domanda cambi
                        int numOfQst = scenario.Import(iParams);
                        DLG.ShowInfo(string.Format(resourceManager.GetString("DLG_IMPORTED_NUM_QST"), numOfQst));
                        lbNumOfQst.Text = scenario.NumOfQuestions.ToString();
                        InitQuestionsTree();
                        ShowCurrentQuestion();
                        scenario.HasChanges = true;
                    }
                }
            }
        }

        #endregion

        #region Esportazione

        /// <summary>
        /// The destination is stored in scenario.OriginDestination. Both
        /// backgroundExportQuiz_DoWork and its completion handler read it to choose between the
        /// Moodle path and the file path. exportParams is passed as the worker argument.
        /// </summary>
        private bool GUI_ExportScenario(QmakeImportExportQuizParams exportParams, QmakeImpExpOriginDestination destination) {
            if (RunningSomeThread()) {
                DLG.ShowWarning(resourceManager.GetString("DLG_WAIT_PROCESS"));
                return false;
            }

            scenario.OriginDestination = destination;
            StoreCurrentQuestion();
            RunBackgroundWorker(backgroundExportQuiz, exportParams, ThreadName.EXPORT);
            return true;
        }

        /// <summary>
        /// MOODLE exports through ExportMoodle, and the result is read later from scenario. FILE
        /// exports through Export and returns scenario.Exporter as the result. Any other
        /// destination does no work and leaves the result null.
        /// </summary>
        private void backgroundExportQuiz_DoWork(object sender, DoWorkEventArgs e) {
            BackgroundWorker worker = sender as BackgroundWorker;
            QmakeImportExportQuizParams exportParams = (QmakeImportExportQuizParams)e.Argument;
            worker.ReportProgress(0, resourceManager.GetString("STATUS_EXPORT_QUIZ"));
            if (scenario.OriginDestination == QmakeImpExpOriginDestination.MOODLE) {
                scenario.ExportMoodle(exportParams);
            } else if (scenario.OriginDestination == QmakeImpExpOriginDestination.FILE) {
                scenario.Export(exportParams);
                e.Result = scenario.Exporter;
            }
            if (worker.CancellationPending) {
                e.Cancel = true;
            }
        }

        private void backgroundExportQuiz_ProgressChanged(object sender, ProgressChangedEventArgs e) {
            SetStatusBar(e.UserState.ToString());
        }

        /// <summary>
        /// For FILE, an exporter error stops with a message. Otherwise the question count is shown
        /// and the output is opened with its default program, or a not-found error is shown if the
        /// file does not exist. For MOODLE, any questions that could not be exported are listed
        /// before the count is shown.
        /// </summary>
        private void backgroundExportQuiz_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            ResetStatusBar();
            HideCancelBtn();
            string title = resourceManager.GetString("DLG_ERROR_DURING_EXPORTING_QUIZ");
            if (e.Cancelled) {
                DLG.ShowError(title, resourceManager.GetString("DLG_OPERATION_WAS_CANCELED"));
            } else if (e.Error != null) {
                DLG.ShowError(title, e.Error.Message, e.Error.StackTrace);
            } else {
                if (scenario.OriginDestination == QmakeImpExpOriginDestination.FILE) {
                    QuizFaber.Export.QmakeExportBase exporter = e.Result as QuizFaber.Export.QmakeExportBase;
                    if (exporter.HasError()) {
                        DLG.ShowError(title, exporter.ErrorMessage, exporter.ErrorDescription);
                        return;
                    }
                    int numOfQst = exporter.NumOfQuestions;
                    DLG.ShowInfo(string.Format(resourceManager.GetString("DLG_EXPORTED_NUM_QST"), numOfQst));

                    if (File.Exists(exporter.FileName)) {
                        if (!ProcessHelper.OpenDocument(exporter.FileName)) {
                            DLG.ShowError(resourceManager.GetString("ERR_FILE_NOT_OPENED"));
                        }
                    } else {
                        DLG.ShowError(string.Format(resourceManager.GetString("DLG_FILE_NOT_FOUND"), exporter.FileName));
                    }
                } else if (scenario.OriginDestination == QmakeImpExpOriginDestination.MOODLE) {
                    if (scenario.HasError) {
                        DLG.ShowError(title, scenario.ErrorMessage);
                        return;
                    }
                    if (scenario.MoodleLoader.NotExportedQst.Count > 0) {
                        WarningsListDlg dlg = new WarningsListDlg(false);
                        dlg.SetMessage(resourceManager.GetString("DLG_EXPORT_WARNINGS"));
                        dlg.Init(scenario.MoodleLoader.NotExportedQst);
                        dlg.ShowDialog();
                    }
                    DLG.ShowInfo(string.Format(resourceManager.GetString("DLG_EXPORTED_NUM_QST"), scenario.MoodleLoader.NumOfQuestions));
                }
            }
        }

        #endregion
    }
}
