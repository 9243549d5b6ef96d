/*
 * Runs the main form's long operations on background workers: building the HTML quiz, checking for
 * and downloading updates, opening, importing from, exporting to and closing the quiz database,
 * reading results from a remote or local web server, and publishing the quiz. Each operation
 * follows the same path. A GUI_ method checks preconditions and calls RunBackgroundWorker with an
 * argument and a ThreadName. A DoWork handler does the job off the UI thread and reports one
 * status string. A RunWorkerCompleted handler checks cancellation, then exceptions, then the
 * operation's own HasError flag, before showing the result. The form's scenario, settings,
 * database and thread-name members are shared by all of these handlers. Helpers at the end move
 * question text between the RTF editor and plain text according to the chosen text format.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Resources;
using System.Net;
using System.ComponentModel;

using QuizFaber.Model.Quiz;
using QuizFaber.Updater;
using QuizFaber.Model.Layouts;
using QuizFaber.Database;
using QuizFaber.GUI;
using QuizFaber.GUI.MakeQuiz;
using QuizFaber.GUI.Database;
using QuizFaber.GUI.Results;
using QuizFaber.Common.Utils;
using QuizFaber.Common;
using QuizFaber.Common.Net;
using QuizFaber.Common.Utils.RtfToText;
using System.Net.NetworkInformation;
using QuizFaber.Utils.HttpClient;
using QuizFaber.Report;
using System.Diagnostics;
using QuizFaber.Model.Questions;
using QuizFaber.Model;
using QuizFaber.Utils;
using QuizFaber.Controls;
using Khendys.Controls;

namespace QuizFaber
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        #region Quiz Functions
        // Create a multimedia web
        private bool GUI_CreateQuiz()
        {
            // The wait cursor stays until backgroundCreateHtmlQuiz_RunWorkerCompleted restores the
            // default, whatever the outcome.
            Cursor = Cursors.WaitCursor;

            // Runs on the UI thread before the generator is built from this.scenario, so the
            // worker thread never calls it.
            this.StoreCurrentQuestion();

            QmakeQuizGenerator quiz = new QmakeQuizGenerator(this.scenario, this.settings);

            // Unlike the update, import, export and publish entry points, this one does not call
            // RunningSomeThread before starting its worker.
            RunBackgroundWorker(backgroundCreateHtmlQuiz, quiz, ThreadName.CREATE_HTML);

            return true;
        }

        private void backgroundCreateHtmlQuiz_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            // The generator arrives as the worker argument and is handed back through e.Result, so
            // the completed handler gets the same instance.
            QmakeQuizGenerator quiz = (QmakeQuizGenerator)e.Argument;

            worker.ReportProgress(0, (object)resourceManager.GetString("STATUS_CREATE_HTML"));

            // Cancellation is only checked after CreateQuiz returns, so a cancel request never
            // stops generation partway; it only marks the run as cancelled.
            quiz.CreateQuiz();

            if (worker.CancellationPending)
                e.Cancel = true;


            // Only read on the success path, because BackgroundWorker throws on e.Result when the
            // run was cancelled or faulted.
            e.Result = quiz;
        }

        private void backgroundCreateHtmlQuiz_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            SetStatusBar(e.UserState.ToString());
        }

        private void backgroundCreateHtmlQuiz_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.Cursor = Cursors.Default;

            // General completed code
            ResetStatusBar();
            HideCancelBtn();

            // Manage task creation result
            string errorMsg = resourceManager.GetString("DLG_ERROR_DURING_CREATING_QUIZ");

            // The order matters: cancellation and exceptions are handled first because reading
            // e.Result in those cases would throw.
            if (e.Cancelled)
            {
                DLG.ShowError(errorMsg, resourceManager.GetString("DLG_OPERATION_WAS_CANCELED"));
                return;
            }
            else if (e.Error != null)
            {
                DLG.ShowError(errorMsg, e.Error.Message, e.Error.StackTrace);
                return;
            }

            QmakeQuizGenerator quiz = e.Result as QmakeQuizGenerator;

            // A generator can finish without an exception and still record a failure in HasError
            // and ErrorMessage.
            if (quiz.HasError)
            {
                DLG.ShowError(resourceManager.GetString("DLG_ERROR"), quiz.ErrorMessage);
                return;
            }

            // Stored only on success. GUI_PublishQuiz reads this member and asks the user to
            // create the quiz while it is still null.
            this.scenario.QuizGenerator = quiz;

            // Show the file list
            FileListDlg fileListDlg = new FileListDlg();
            // The dialog lists the generated quiz names and the main HTML file to open.
            fileListDlg.Init(this.scenario.QuizParams.QuizNamesList, this.scenario.QuizParams.GetMainHTMLFileToOpen());
            // PostActions runs only after this modal dialog is closed.
            fileListDlg.ShowDialog();

            // Postactions
            quiz.PostActions();
        }

        #endregion

        #region Update Functions
        private bool GUI_CheckUpdate()
        {
            // Refuses to start while another background operation runs, before any state is
            // touched.
            if (RunningSomeThread())
            {
                // DLG_WAIT_PROCESS 
                DLG.ShowWarning(resourceManager.GetString("DLG_WAIT_PROCESS"));
                return false;
            }

            this.StoreCurrentQuestion();

            // The updater is created before the connection check. If no connection is found it is
            // simply dropped.
            UpdaterManager updater = new UpdaterManager();

            // Hay conexión a interne ?
            if (!HttpClient.IsConnectionAvailable())
            {
                DLG.ShowError(resourceManager.GetString("DLG_ERROR"), resourceManager.GetString("ERR_NO_INTERNET_CONNECTION"));
                return false;
            }

            // The updater travels to the worker as its argument and comes back as e.Result for the
            // completed handler.
            RunBackgroundWorker(backgroundDownloadFile, updater, ThreadName.CHECK_UPDATE);

            return true;
        }

        private void backgroundDownloadFile_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            worker.ReportProgress(0, (object)resourceManager.GetString("STATUS_CHECK_NEW_VERSION"));

            BackgroundWorker backWorker = sender as BackgroundWorker;
            UpdaterManager updater = (UpdaterManager)e.Argument;

            // CheckUpdate blocks the worker thread. Cancellation is only seen after it returns.
            updater.CheckUpdate();

            // If cancel, delete all files downloaded
            if (backWorker.CancellationPending)
            {
                // On cancel, Clear discards whatever the check left behind, and the run is marked
                // cancelled so the completed handler does not read e.Result.
                updater.Clear();
                e.Cancel = true;
            }

            e.Result = updater;
        }

        private void backgroundDownloadFile_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            SetStatusBar(e.UserState.ToString());
        }

        private void backgroundDownloadFile_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // General completed code
            ResetStatusBar();
            HideCancelBtn();

            // Manejamos el resultado del update
            if (e.Cancelled)
            {
                DLG.ShowInfo(resourceManager.GetString("DLG_OPERATION_WAS_CANCELED"));
                return;
            }
            else if (e.Error != null)
            {
                DLG.ShowError(resourceManager.GetString("DLG_ERROR_DURING_DOWNLOAD"), e.Error.Message, e.Error.StackTrace);
                return;
            }

            // Reached only when neither cancelled nor faulted, so e.Result is available here.
            UpdaterManager updater = e.Result as UpdaterManager;

            if (updater.HasError)
            {
                DLG.ShowError(resourceManager.GetString("DLG_ERROR"),
                        resourceManager.GetString("CHECKUPD_ERR_UNABLE_CHECK_UPDATE"),
                        updater.ErrorMessage);
                // After a reported error, Clear is called before returning, matching the cancel
                // path in the worker.
                updater.Clear();
                return;
            }

            if (updater.ExistUpdate)
            {
                // The dialog presents the product found by the check, and only OK leads on to
                // choosing a file and downloading.
                CheckOnlineDlg dlg = new CheckOnlineDlg(updater.ProductToDownloadInstall);
                dlg.Init();
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // SaveFileName returns null when the user cancels. That leaves
                    // updater.FileName null, and no download is started.
                    updater.FileName = DLG.SaveFileName(resourceManager.GetString("DLG_SAVE_AS"),
                        "Executable files (*.exe)|*.exe| All files(*.*)|*.*", this.settings.WorkingDir,
                        updater.ProductToDownloadInstall.GetDownloadFileName());

                    if (updater.FileName != null)
                    {
                        string errMsg;
                        // DownloadUpdate only starts the transfer. Completion and errors arrive
                        // later through DownloadCompleted, so false here means the download could
                        // not be started.
                        if (!DownloadUpdate(updater, out errMsg))
                        {
                            DLG.ShowError(resourceManager.GetString("DLG_ERROR"),
                                resourceManager.GetString("CHECKUPD_ERR_DOWNLOAD"),
                                errMsg);
                        }
                    }
                }
            }
            else
                DLG.ShowInfo(resourceManager.GetString("CHECKUPD_MSG_NO_UPDATE"));


        }

        private bool DownloadUpdate(UpdaterManager updateManager, out string errMsg)
        {
            // errMsg stays empty when the method returns false because the URI or file name is
            // missing; only an exception fills it.
            errMsg = "";

            try
            {
                // The WebClient is not kept in a local member. It is handed to ShowCancelBtn, and
                // the two event handlers receive everything else through the user state.
                WebClient client = new WebClient();
                client.DownloadFileCompleted += new AsyncCompletedEventHandler(DownloadCompleted);
                client.DownloadProgressChanged += new DownloadProgressChangedEventHandler(DownloadProgressChanged);

                Uri uri = updateManager.DownloadUri;

                if (uri != null && updateManager.FileName != null)
                {
                    // The updater is passed as the user token, so both DownloadProgressChanged and
                    // DownloadCompleted get it back as e.UserState.
                    client.DownloadFileAsync(uri, updateManager.FileName, updateManager);

                    ShowCancelBtn(client, ThreadName.DOWNLOAD);
                    // The bar is sized to 100 because DownloadProgressChanged feeds it
                    // ProgressPercentage directly.
                    ShowProgressBar(100);

                    // Returns true as soon as the asynchronous download is queued, before any byte
                    // is received.
                    return true;
                }
            }
            catch (Exception exc)
            {
                errMsg = exc.Message;
                LOGS.WriteError(exc);
            }

            return false;
        }

        private void DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            UpdaterManager updateManager = e.UserState as UpdaterManager;
            long totalKB = e.TotalBytesToReceive / 1024;
            // The downloaded amount is derived from the percentage, not from BytesReceived, using
            // integer math. For example, 5,242,880 total bytes gives totalKB 5120, and at 40%
            // downloadedKB is 5120*40/100 = 2048.
            long downloadedKB = totalKB * e.ProgressPercentage / 100;

            SetProgressBar(e.ProgressPercentage);
            // The status line shows only the file name part of the chosen save path.
            SetStatusBar(resourceManager.GetString("STATUS_DOWNLOADING") + " : " + Path.GetFileName(updateManager.FileName)
                    + " , " + downloadedKB + " of " + totalKB + " KB , " + e.ProgressPercentage + "%");
        }

        private void DownloadCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // The status bar, cancel button and progress bar are cleared first, so they are gone
            // whichever branch follows.
            ResetStatusBar();
            HideCancelBtn();
            HideProgressBar();

            // Kept in the form's updateManager member rather than a local, taken from the token
            // given to DownloadFileAsync.
            updateManager = e.UserState as UpdaterManager;

            // Manejamos el resultado del update
            if (e.Cancelled)
            {
                DLG.ShowInfo(resourceManager.GetString("DLG_OPERATION_WAS_CANCELED"));
                // After a cancelled or failed download, Clear is called so the partial file is
                // handled the same way as in the check step.
                updateManager.Clear();
                return;
            }
            else if (e.Error != null)
            {
                DLG.ShowError(resourceManager.GetString("DLG_ERROR_DURING_DOWNLOAD"), e.Error.Message, e.Error.StackTrace);
                updateManager.Clear();
                return;
            }
            else if (Constants.QUIZFABER_RD_VERS == true)
            {
                // When QUIZFABER_RD_VERS is true, a finished download is only reported, and no
                // installation is offered.
                DLG.ShowInfo(resourceManager.GetString("CHECKUPD_MSG_DOWNLOAD_COMPLETED"));
                return;
            }

            // Update download OK
            if (DLG.ShowQueryYesNo(resourceManager.GetString("CHECKUPD_QUERY_INSTALL")) == DialogResult.Yes)
            {
                // Install after save any changes
                if (this.scenario != null)
                {
                    // With a scenario open, control goes to GUI_SaveScenario with INSTALL_UPDATE
                    // and this method returns without installing or exiting itself.
                    GUI_SaveScenario(ActionAfterSaveType.INSTALL_UPDATE);
                    return;
                }

                // Install update and execute de installer file
                if (!updateManager.InstallUpdate())
                {
                    // If InstallUpdate fails, the error is shown and the application keeps
                    // running.
                    DLG.ShowError(resourceManager.GetString("DLG_ERROR"), updateManager.ErrorMessage);
                    return;
                }

                // Exits only after InstallUpdate has reported success.
                Application.Exit();

            }
        }


        #endregion

        #region Database
        private void GUI_OpenLocalDatabase()
        {
            // The dialog starts in a "database" folder next to the executable.
            string dirDefault = Path.Combine(WinUtility.GetExecutablePath(), "database");
            string databaseFileName = DLG.OpenFileName(DLG.ResourceManager.GetString("DLG_OPEN_DB"),
                "Microsoft Access files (*.ACCDB,*.MDB)|*.ACCDB;*.MDB", dirDefault);

            // The configuration is written before the null check, so a cancelled dialog leaves
            // DbFileName null and IsFile true without opening anything.
            this.settings.DbConfig.DbFileName = databaseFileName;
            this.settings.DbConfig.IsFile = true;

            if (databaseFileName != null)
                this.OpenDatabase(null);
        }

        private void GUI_OpenRemoteDatabase()
        {
            DbServerConnectionDlg dlg = new DbServerConnectionDlg();
            // Init is called twice on the same dialog, once with the proxy settings and once with
            // the database configuration.
            dlg.Init(this.settings.ProxySettings);

            // The file name is cleared and IsFile reset before the dialog sees the config, so a
            // remote connection never carries a previous local path.
            settings.DbConfig.DbFileName = null;
            settings.DbConfig.IsFile = false;
            dlg.Init(this.settings.DbConfig);

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // The proxy chosen in the dialog, not the stored ProxySettings, is used for the
                // connection.
                this.OpenDatabase(dlg.Proxy);
            }
        }

        private bool OpenDatabase(ProxySettings proxy)
        {
            // Always returns true, because the outcome is only known in
            // backgroundOpenDB_RunWorkerCompleted.
            RunBackgroundWorker(backgroundOpenDB, proxy, ThreadName.OPEN_DB);

            return true;
        }

        private void backgroundOpenDB_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            worker.ReportProgress(0, (object)resourceManager.GetString("STATUS_OPEN_DB_QUIZ"));

            BackgroundWorker backWorker = sender as BackgroundWorker;
            // The argument may be null when a local file is opened.
            ProxySettings proxy = (ProxySettings)e.Argument;

            // ConnectDB uses the DbConfig prepared by GUI_OpenLocalDatabase or
            // GUI_OpenRemoteDatabase.
            database.ConnectDB(this.settings.DbConfig, proxy);

            // This worker sets no e.Result, and its completed handler reads the database's own
            // error state instead.
            if (backWorker.CancellationPending)
                e.Cancel = true;
        }


        private void backgroundOpenDB_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            SetStatusBar(e.UserState.ToString());
        }

        private void backgroundOpenDB_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            string errorMsg = resourceManager.GetString("DLG_ERROR_DURING_OPENING_DB");

            // General completed code
            ResetStatusBar();
            HideCancelBtn();

            // Manejamos el resultado del create
            if (e.Cancelled)
            {
                DLG.ShowError(errorMsg, resourceManager.GetString("DLG_OPERATION_WAS_CANCELED"));
                return;
            }
            else if (e.Error != null)
            {
                DLG.ShowError(errorMsg, e.Error.Message, e.Error.StackTrace);
                return;
            }
            else if (this.database.HasError)
            {
                // A connection failure that does not throw is reported through the database's
                // HasError, ErrorMessage and ErrorDescription.
                DLG.ShowError(errorMsg, this.database.ErrorMessage, this.database.ErrorDescription);
                return;
            }

            // The icon changes only on a successful open, and backgroundCloseDB_RunWorkerCompleted
            // turns it grey again.
            btnDatabase.Image = Properties.Resources.database_icon;

            // The message shows the total question count over all database quizzes. For example,
            // quizzes with 10 and 15 questions show 25.
            DLG.ShowInfo(string.Format(resourceManager.GetString("DLG_OPEN_DB_OK"), System.Linq.Enumerable.Sum(database.GetDbQuizzes(), q => q.NumQuestions)));

        }

        private void GUI_ExportDBQuiz()
        {
            var dlg = new ChooseExportDbQuizDlg();
            dlg.Init(this.database.GetDbQuizzes(), this.settings.DbConfig);

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // The ID is read before the export options dialog, so cancelling that dialog
                // discards it.
                int quizID = dlg.GetQuizID;

                if (ShowExportDlg(QmakeImpExpOriginDestination.DATABASE))
                    ExportDBQuiz(quizID.ToString());
            }
        }

        private bool ExportDBQuiz(string quizIDStr)
        {
            // Returns false and only warns when another worker is busy, so nothing is stored or
            // started.
            if (!RunningSomeThread())
            {
                this.StoreCurrentQuestion();

                RunBackgroundWorker(backgroundExportDB, quizIDStr, ThreadName.EXPORT_DB);

                return true;
            }
            else
            {
                // Wait to exec process
                DLG.ShowWarning(resourceManager.GetString("DLG_WAIT_PROCESS"));

                return false;
            }
        }


        private void backgroundExportDB_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            // Convert.ToInt32 turns the string back into the numeric quiz ID. The string always
            // comes from an int in GUI_ExportDBQuiz.
            int quizID = Convert.ToInt32((string)e.Argument);

            worker.ReportProgress(0, (object)resourceManager.GetString("STATUS_EXPORT_QUIZ"));

            // Uses the exportParams member. It is set outside these methods, presumably through
            // ShowExportDlg before the export starts.
            this.database.ExportDB(quizID, this.exportParams);

            if (worker.CancellationPending)
                e.Cancel = true;
        }

        private void backgroundExportDB_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            SetStatusBar(e.UserState.ToString());
        }

        private void backgroundExportDB_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Here the result dialog is shown before the status bar is reset, so the status text
            // stays visible while the dialog is open.
            string errorMsg = resourceManager.GetString("DLG_ERROR_DURING_EXPORTING_QUIZ");

            // Manejamos el resultado del create
            if (e.Cancelled)
                DLG.ShowError(errorMsg, resourceManager.GetString("DLG_OPERATION_WAS_CANCELED"));
            else if (e.Error != null)
                DLG.ShowError(errorMsg, e.Error.Message, e.Error.StackTrace);
            else if (this.database.HasError)
                DLG.ShowError(errorMsg, this.database.ErrorMessage, this.database.ErrorDescription);
            else
                DLG.ShowInfo(resourceManager.GetString("DLG_EXPORT_OK"));

            // General completed code
            ResetStatusBar();
            HideCancelBtn();

        }



        private void GUI_ImportDBAccess(string accessFileName)
        {
            if (!RunningSomeThread())
            {
                this.StoreCurrentQuestion();

                // The Access file path goes through the same worker as a database import.
                // backgroundImportDB_DoWork recognises it because it does not parse as a number.
                RunBackgroundWorker(backgroundImportDB, accessFileName, ThreadName.IMPORT_OLD_DB);
            }
            else // Wait to exec process
                DLG.ShowWarning(resourceManager.GetString("DLG_WAIT_PROCESS"));
        }

        private void GUI_ImportDBQuiz()
        {
            // Choose quiz to exported
            var dlg = new ChooseImportDbQuizDlg();
            // The quizzes offered are those currently read from the connected database.
            dlg.Init(this.database.GetDbQuizzes(), this.settings.DbConfig);

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                ImportDBQuiz(dlg.GetQuizID.ToString());
            }
        }

        private bool ImportDBQuiz(string quizIDStr)
        {
            if (!RunningSomeThread())
            {
                this.StoreCurrentQuestion();

                RunBackgroundWorker(backgroundImportDB, quizIDStr, ThreadName.IMPORT_DB);

                return true;
            }
            else
            {
                // Wait to exec process
                DLG.ShowWarning(resourceManager.GetString("DLG_WAIT_PROCESS"));

                return false;
            }
        }

        private void backgroundImportDB_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            // -1 marks "no numeric ID". It sends control to the old Access file branch below.
            int quizID = -1;
            string fileToOpen = null;

            // Si no es un numero , es el fichero access
            try
            {
                // A numeric string is a quiz ID from ImportDBQuiz. Any string that fails to
                // convert lands in the catch and is treated as a file path from
                // GUI_ImportDBAccess.
                quizID = Convert.ToInt32((string)e.Argument);
            }
            catch (System.Exception) // Import hold file in new scenario
            {
                fileToOpen = (string)e.Argument;
            }

            worker.ReportProgress(0, (object)resourceManager.GetString("STATUS_IMPORT_QUIZ"));

            // The import fills a separate, freshly created scenario with its own layout, so the
            // open scenario is untouched until the user confirms in the completed handler.
            QmakeScenario sce = new QmakeScenario(this.settings);
            sce.NewLayout();

            if (quizID != -1)
            {
                // OriginDestination records where the questions came from: the connected database
                // or an old Access file.
                sce.OriginDestination = QmakeImpExpOriginDestination.DATABASE;
                this.database.ImportDB(quizID, sce);
            }
            else
            {
                sce.OriginDestination = QmakeImpExpOriginDestination.OLD_ACCESS_DB;
                this.database.OpenImportFile(fileToOpen, sce);
            }


            if (worker.CancellationPending)
                e.Cancel = true;

            // The temporary scenario is returned even when the database recorded an error. The
            // completed handler closes it in both cases.
            e.Result = sce;
        }

        private void backgroundImportDB_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            SetStatusBar(e.UserState.ToString());
        }

        private void backgroundImportDB_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            string errorMsg = resourceManager.GetString("DLG_ERROR_DURING_IMPORTING_QUIZ");

            // Manage task creation result
            if (e.Cancelled)
            {
                DLG.ShowError(errorMsg, resourceManager.GetString("DLG_OPERATION_WAS_CANCELED"));
            }
            else if (e.Error != null)
            {
                DLG.ShowError(errorMsg, e.Error.Message, e.Error.StackTrace);
            }
            else
            {
                // read the import information
                QmakeScenario impScenario = e.Result as QmakeScenario;

                // Database errors are checked here rather than in the worker, because ImportDB and
                // OpenImportFile report them through the database object.
                if (this.database.HasError)
                {
                    DLG.ShowError(errorMsg, this.database.ErrorMessage, this.database.ErrorDescription);
                }
                else
                {
                    QmakeImportExportQuizParams importParams = new QmakeImportExportQuizParams();
                    importParams.Scenario = impScenario;
                    // FromQuest starts at the current scenario's Num, which the import dialog
                    // receives together with the current question count.
                    importParams.FromQuest = this.scenario.Num;

                    // Import question dlg
                    var dlg2 = new ImportQuizDlg(QmakeImpExpOriginDestination.DATABASE);
                    dlg2.Init(importParams, this.scenario.NumOfQuestions);

                    if (dlg2.ShowDialog() == DialogResult.OK)
                    {
                        // Import copies the chosen questions into the open scenario and returns
                        // how many were added, which the message shows.
                        int nItems = this.scenario.Import(importParams);

                        DLG.ShowInfo(string.Format(resourceManager.GetString("DLG_IMPORTED_NUM_QST"), nItems));
                        // The tree, the question count label and the current question are all
                        // refreshed, because the import changed the question list.
                        this.InitQuestionsTree();
                        this.lbNumOfQst.Text = this.scenario.NumOfQuestions.ToString();
                        this.ShowCurrentQuestion();

                        this.scenario.HasChanges = true;
                    }
                }

                // The temporary scenario is closed and disposed whether the user confirmed or
                // cancelled, but only on the path where e.Result could be read.
                impScenario.Close();
                impScenario.Dispose();
                impScenario = null;
            }

            // General completed code
            ResetStatusBar();
            HideCancelBtn();

        }

        private bool GUI_DisconnectDatabase()
        {
            // Always returns true. Errors only surface in backgroundCloseDB_RunWorkerCompleted.
            RunBackgroundWorker(backgroundCloseDB, null, ThreadName.CLOSE_DB);

            return true;
        }

        private void backgroundCloseDB_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            worker.ReportProgress(0, (object)resourceManager.GetString("STATUS_CLOSE_DB_QUIZ"));

            BackgroundWorker backWorker = sender as BackgroundWorker;

            // DisconnectDB reports failure through the database's error properties, not through an
            // exception.
            this.database.DisconnectDB();

            if (backWorker.CancellationPending)
                e.Cancel = true;
        }


        private void backgroundCloseDB_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            SetStatusBar(e.UserState.ToString());
        }

        private void backgroundCloseDB_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            string errorMsg = resourceManager.GetString("DLG_ERROR_DURING_CLOSING_DB");

            // Manejamos el resultado del create
            if (e.Cancelled)
                DLG.ShowError(errorMsg, resourceManager.GetString("DLG_OPERATION_WAS_CANCELED"));
            else if (e.Error != null)
                DLG.ShowError(errorMsg, e.Error.Message, e.Error.StackTrace);
            else if (database.HasError)
                DLG.ShowError(errorMsg, database.ErrorMessage, database.ErrorDescription);

            // The grey icon is set after the error checks without returning, so it appears even
            // when closing failed.
            btnDatabase.Image = Properties.Resources.database_icon_gray;

            // General completed code
            ResetStatusBar();
            HideCancelBtn();
        }
        #endregion

        #region Results
        private void GUI_ShowResults()
        {
            // Both result entry points share one worker and pass the current scenario. The
            // ThreadName given here is what the DoWork handler later checks.
            RunBackgroundWorker(backgroundConnectToWebServer, this.scenario, ThreadName.CONNECT_TO_WEB_SERVER);
        }

        private void GUI_ShowLocalResults()
        {
            // The local variant differs only in its ThreadName, which makes DoWork call
            // ConnectToLocalWebServer.
            RunBackgroundWorker(backgroundConnectToWebServer, this.scenario, ThreadName.CONNECT_TO_LOCAL_WEB_SERVER);
        }


        private void backgroundConnectToWebServer_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            worker.ReportProgress(0, (object)resourceManager.GetString("STATUS_CONNECTING_WEB_SERVER"));

            BackgroundWorker backWorker = sender as BackgroundWorker;
            QmakeScenario scenario = (QmakeScenario)e.Argument;

            // Chooses the server by currentThreadName. If it matches neither connect name, no
            // connection is attempted and the scenario is returned unchanged.
            if (this.currentThreadName == ThreadName.CONNECT_TO_WEB_SERVER)
                scenario.ConnectToWebServer();
            else if (this.currentThreadName == ThreadName.CONNECT_TO_LOCAL_WEB_SERVER)
                scenario.ConnectToLocalWebServer();

            if (backWorker.CancellationPending)
                e.Cancel = true;

            // The same scenario instance returns as e.Result, with any connection failure recorded
            // in its HasError.
            e.Result = scenario;
        }

        private void backgroundConnectToWebServer_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            SetStatusBar(e.UserState.ToString());
        }

        private void backgroundConnectToWebServer_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            string errorMsg = resourceManager.GetString("DLG_ERROR_DURING_CONNECT_WEB_SERVER");

            // General completed code
            ResetStatusBar();
            HideCancelBtn();

            // Manejamos el resultado del create
            if (e.Cancelled)
            {
                DLG.ShowError(errorMsg, resourceManager.GetString("DLG_OPERATION_WAS_CANCELED"));
                return;
            }
            else if (e.Error != null)
            {
                DLG.ShowError(errorMsg, e.Error.Message, e.Error.StackTrace);
                return;
            }


            var scenario = (QmakeScenario)e.Result;
            if (scenario.HasError)
            {
                DLG.ShowError(errorMsg, scenario.ErrorMessage, scenario.ErrorDescription);
                return;
            }

            // The search parameters are reset and preset with the quiz title each time, so a new
            // search does not inherit earlier criteria.
            scenario.Report.SearchParams.Clear();
            scenario.Report.SearchParams.QuizTitle = scenario.Quiz.Title;

            SearchResultsDlg dlg = new SearchResultsDlg();
            dlg.Init(scenario.Report, scenario.Report.SearchParams);

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // The edited parameters are stored on the report before the read step, which runs
                // on this.scenario.
                scenario.Report.SearchParams = dlg.SearchParams;
                // The read step starts only after the search dialog is confirmed. Cancelling it
                // ends the flow after connecting.
                this.GUI_ReadResults();
            }

        }

        private void GUI_ReadResults()
        {
            // Load languages
            var langManager = new QuizParamsManager(this.scenario.QuizParams);
            string errMsg;

            // Ponemos el idioma del sistema de acuerdo a las preferencias del usuario
            if (!langManager.LoadLanguages(out errMsg))
            {
                DLG.ShowError(resourceManager.GetString("ERR_PARSING_LANG_FILE") + " : " + errMsg);
                return;
            }

            RunBackgroundWorker(backgroundReadResultsFromWebServer, this.scenario, ThreadName.READ_RESULTS);
        }

        private void backgroundReadResultsFromWebServer_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            worker.ReportProgress(0, (object)resourceManager.GetString("STATUS_CONNECTING_WEB_SERVER"));

            BackgroundWorker backWorker = sender as BackgroundWorker;
            QmakeScenario scenario = (QmakeScenario)e.Argument;

            // Uses previousThreadName, not currentThreadName, so the connect step that came before
            // decides between the remote and local server. If neither matches, nothing is read.
            if (this.previousThreadName == ThreadName.CONNECT_TO_WEB_SERVER)
                scenario.ReadQuizResultsFromServer();
            else if (this.previousThreadName == ThreadName.CONNECT_TO_LOCAL_WEB_SERVER)
                scenario.ReadQuizResultsFromLocalServer();

            if (backWorker.CancellationPending)
                e.Cancel = true;

            e.Result = scenario;
        }

        private void backgroundReadResultsFromWebServer_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            SetStatusBar(e.UserState.ToString());
        }

        private void backgroundReadResultsFromWebServer_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            string errorMsg = resourceManager.GetString("DLG_ERROR_DURING_CONNECT_WEB_SERVER");

            // General completed code
            ResetStatusBar();
            HideCancelBtn();

            // Manejamos el resultado del create
            if (e.Cancelled)
            {
                DLG.ShowError(errorMsg, resourceManager.GetString("DLG_OPERATION_WAS_CANCELED"));
                return;
            }
            else if (e.Error != null)
            {
                DLG.ShowError(errorMsg, e.Error.Message, e.Error.StackTrace);
                return;
            }


            var scenario = (QmakeScenario)e.Result;
            if (scenario.HasError)
            {
                DLG.ShowError(errorMsg, scenario.ErrorMessage, scenario.ErrorDescription);
                return;
            }

            // Show warnings
            if (scenario.Warnings.Count > 0)
            {
                string warnings = "";
                foreach (var warning in scenario.Warnings)
                {
                    warnings += warning + Environment.NewLine;
                }
                DLG.ShowWarning(warnings);
            }

            // We are connected to the webserver and we read the result file
            ResultsDlg dlg = new ResultsDlg();
            // The last argument is true only when the previous step connected to the local server.
            dlg.Init(scenario, scenario.Report.Results, SourceQuizResults.REMOTE, this.database, this.settings,
                    (this.previousThreadName == ThreadName.CONNECT_TO_LOCAL_WEB_SERVER));
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // new search on the same server
                if (this.previousThreadName == ThreadName.CONNECT_TO_LOCAL_WEB_SERVER)
                    this.GUI_ShowLocalResults();
                else
                    this.GUI_ShowResults();
            }


        }

        #endregion

        #region Publish Quiz
        // Publish the web quiz
        private void GUI_PublishQuiz()
        {
            if (RunningSomeThread())
            {
                // Wait to exec process
                DLG.ShowWarning(resourceManager.GetString("DLG_WAIT_PROCESS"));

                return;
            }

            // Publishing needs the generator that backgroundCreateHtmlQuiz_RunWorkerCompleted
            // stores only after a successful build.
            if (this.scenario.QuizGenerator == null) // Need first to create quiz
            {
                if (DLG.ShowQueryYesNo(resourceManager.GetString("DLG_NEED_MAKE_FIRST")) == DialogResult.Yes)
                    if (this.ShowCreateQuiz())
                        this.GUI_CreateQuiz();

                return;
            }

            FtpLoginDlg dlg = new FtpLoginDlg();
            // The dialog works from the stored FTP and proxy settings. Its Proxy result becomes
            // the worker argument.
            dlg.Init(this.settings.FtpSettings, this.settings.ProxySettings);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                RunBackgroundWorker(backgroundPublishQuiz, dlg.Proxy, ThreadName.PUBLISH);
            }

        }

        private void backgroundPublishQuiz_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            ProxySettings ftpProxy = (ProxySettings)e.Argument;

            worker.ReportProgress(0, (object)resourceManager.GetString("STATUS_PUBLISH_HTML"));

            // The worker itself is passed to Publish, so publishing can use it while it runs.
            // Cancellation is only checked after Publish returns.
            this.scenario.Publish(worker, ftpProxy);

            if (worker.CancellationPending)
                e.Cancel = true;

            e.Result = this.scenario;
        }

        private void backgroundPublishQuiz_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            SetStatusBar(e.UserState.ToString());
        }

        private void backgroundPublishQuiz_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // General completed code
            ResetStatusBar();
            HideCancelBtn();

            // Manage task creation result
            string errorMsg = resourceManager.GetString("DLG_ERROR_DURING_PUBLISHING_QUIZ");

            if (e.Cancelled)
            {
                DLG.ShowError(errorMsg, resourceManager.GetString("DLG_OPERATION_WAS_CANCELED"));
                return;
            }
            else if (e.Error != null)
            {
                DLG.ShowError(errorMsg, e.Error.Message, e.Error.StackTrace);
                return;
            }

            // Publishing failures that do not throw are read from the scenario's HasError and
            // ErrorMessage.
            if (this.scenario.HasError)
            {
                DLG.ShowError(resourceManager.GetString("DLG_ERROR"), this.scenario.ErrorMessage);
                return;
            }

            // The count of uploaded files is taken from the scenario after a successful publish.
            DLG.ShowInfo(string.Format(resourceManager.GetString("DLG_PUBLISHED_NUM_FILES"), this.scenario.NumOfPublishedFiles));

        }

        #endregion

        private void SetTextBox(ExRichTextBox textBox, string text, QmakeTextFormat format, QmakeStrFormat layoutFormat)
        {
            if (format == QmakeTextFormat.QMAKE_TXT_RTF)
            {
                // before the text: under Mono setting ForeColor resets the fonts and colours of the text
                textBox.BackColor = layoutFormat.GetBkColor();
                textBox.ForeColor = layoutFormat.GetFkColor();
                // Text that is already RTF is assigned as RTF markup. Anything else is loaded as
                // plain text, which the box then holds as RTF.
                if (RtfToText.IsStringRFTFormat(text))
                    textBox.Rtf = text;
                else
                {
                    textBox.Clear();
                    textBox.Text = text;
                }

                // These are applied after the text is loaded, so they act on the box's current
                // selection rather than being set on the whole control.
                textBox.SelectionFont = layoutFormat.GetWindowsFont();
                textBox.SelectionColor = layoutFormat.GetFkColor();
                textBox.SelectionBackColor = layoutFormat.GetBkColor();
            }
            else
            {
                // For the non-RTF formats, the whole control gets the layout font with fixed
                // black-on-white colours instead of the layout colours.
                textBox.Clear();
                textBox.Font = layoutFormat.GetWindowsFont();
                textBox.BackColor = Color.White;
                textBox.ForeColor = Color.Black;
                textBox.Text = text;
            }
        }

        private string GetTextBox(ExRichTextBox textBox, QmakeTextFormat format)
        {
            // The mirror of SetTextBox: RTF markup for the RTF format, and plain text for every
            // other format.
            if (format == QmakeTextFormat.QMAKE_TXT_RTF)
                return textBox.Rtf;
            else
                return textBox.Text;
        }

        // Set the new GUI depending on the new textFormat

        private void ChangeTextFormat(QmakeTextFormat prevFormat, QmakeTextFormat nextFormat, ExRichTextBox textBox,
            CtrlTextFormat control, QmakeStrFormat layoutFormat)
        {
            // Only a change away from RTF, to HTML or to plain text, converts the box content.
            // Other changes, such as TEXT to RTF, leave the content as it is.
            if (prevFormat == QmakeTextFormat.QMAKE_TXT_RTF && nextFormat == QmakeTextFormat.QMAKE_TXT_HTML)
            {
                ChangeTextBoxFormatToText(textBox, layoutFormat);
            }
            else if (prevFormat == QmakeTextFormat.QMAKE_TXT_RTF && nextFormat == QmakeTextFormat.QMAKE_TXT_TEXT)
            {
                ChangeTextBoxFormatToText(textBox, layoutFormat);
            }

            // The toolbar is updated for the new format in every case, including when no
            // conversion happened.
            this.ShowTextToolbar(textBox, nextFormat, control);
        }
    }
}
