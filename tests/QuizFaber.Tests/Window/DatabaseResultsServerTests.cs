/*
 * Drives the main window's database and results commands with no person at the screen, through
 * reflection and the Windows Forms message loop. Each test builds a window with Start, which hooks
 * the data-access table event to that window and opens a new quiz. Helpers then click menu items,
 * pump events until the window's background work stops, and answer each dialog from a timer by its
 * type name. Connect fills the server dialog with the test database's account, so the server tests
 * need that database running. Dispose clears the static event so that no closed window is called.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using QuizFaber.Common.Utils;
using QuizFaber.Database;
using QuizFaber.Model.Quiz;
using QuizFaber.Model.Quiz.Results;
using QuizFaber_Database.DataAccess;
using Xunit;
using static QuizFaber.Tests.Dialogs.DialogDriver;
using Timer = System.Windows.Forms.Timer;

namespace QuizFaber.Tests.Window
{
    // The main window's Database menu and status-bar button, results from the server and from a log file
    // and the log button, on the MariaDB of DatabaseTests (quizfaber_test, user quizfaber)
    [Collection("QuizFiles")]
    public class DatabaseResultsServerTests : IDisposable
    {
        /// <summary>
        /// ProcessingTable is a static field of IDataAccess holding the handler that receives table
        /// events; Start sets it for each window and Dispose clears it, because being static it
        /// would otherwise outlive each test's window.
        /// </summary>
        private static readonly FieldInfo tablesEvent = typeof(IDataAccess).GetField("ProcessingTable", BindingFlags.NonPublic | BindingFlags.Static);

        // the window of the test, closed, no longer shows the tables of the database
        public void Dispose()
        {
            // Setting null drops whatever handler is there, not just this test's window.
            tablesEvent.SetValue(null, null);
        }

        /// <summary>
        /// Reads a private instance field of the window by name; a wrong name gives a null
        /// FieldInfo and a NullReferenceException, and a wrong T gives an InvalidCastException.
        /// </summary>
        private static T Field<T>(MainForm form, string name)
        {
            return (T)typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        // the window as the program starts it, with a new quiz (File > New)
        private static MainForm Start()
        {
            MainForm form = WindowDriver.Start(out _);
            // the program has one window: the windows of the tests before, closed, no longer show the tables of the database
            tablesEvent.SetValue(null, Delegate.CreateDelegate(typeof(IDataAccess.DataEventHandler), form, "ProcTable"));
            // The block runs inside WithMessageBoxes, so any message box raised at start or by
            // File > New is closed instead of waiting for a click.
            WithMessageBoxes(() =>
            {
                Pump(form);                                 // the test host's arguments, read as a quiz to open, are refused
                // File > New gives the test a fresh quiz; the Pump after it waits for any work the
                // command starts.
                Menu(form, "nuovoToolStripMenuItem").PerformClick();
                Pump(form);
            });
            return form;
        }

        /// <summary>
        /// The cast needs the named item to be a ToolStripMenuItem, which holds for the status-bar
        /// close button used here too.
        /// </summary>
        private static ToolStripMenuItem Menu(MainForm form, string name)
        {
            return (ToolStripMenuItem)WindowDriver.Item(form, name);
        }

        // the menu as the user opens it (its DropDownOpening sets the items)
        private static ToolStripMenuItem Opened(MainForm form, string name)
        {
            // Showing and then hiding the drop-down raises DropDownOpening, where the window
            // computes Enabled and Checked; reading the items without it would give the values
            // from the last opening.
            ToolStripMenuItem menu = Menu(form, name);
            menu.ShowDropDown();
            menu.HideDropDown();
            return menu;
        }

        // lets the window finish its background work and the dialogs that follow it
        private static void Pump(MainForm form)
        {
            // RunningSomeThread is a private method of the window, invoked on each pass until it
            // reports false.
            MethodInfo running = typeof(MainForm).GetMethod("RunningSomeThread", BindingFlags.NonPublic | BindingFlags.Instance);
            // The loop gives up after 30 seconds, so a hung background task fails the later
            // assertions instead of blocking the run.
            DateTime end = DateTime.Now.AddSeconds(30);
            while ((bool)running.Invoke(form, null) && DateTime.Now < end)
            {
                // DoEvents lets completion callbacks and dialogs on the UI thread run, and the
                // sleep keeps the loop from spinning.
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        // runs the action; the dialogs it opens are answered in turn (by their type's name, each answer once) and
        // the message boxes closed, their texts returned
        private static List<string> Answering(Action action, params (string type, Action<Form> answer)[] answers)
        {
            // A copy of the answers, each removed once used, so two answers with the same type
            // name serve two dialogs in the order given: in the local-results test the first
            // SearchResultsDlg gets OK and the second gets Cancel.
            List<(string type, Action<Form> answer)> left = answers.ToList();
            // Forms already handled are remembered, so a dialog still visible on the next tick is
            // not answered twice.
            HashSet<Form> answered = new HashSet<Form>();
            // A WinForms timer ticks on the UI thread, including inside the modal loops the
            // dialogs run, so it reaches them while the action is blocked in ShowDialog.
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // ToList copies the open forms first, because answering a dialog can close it
                    // and change Application.OpenForms during the loop.
                    foreach (Form dlg in Application.OpenForms.Cast<Form>().Where(f => f.Visible && !answered.Contains(f)).ToList())
                    {
                        int i = left.FindIndex(a => a.type == dlg.GetType().Name);
                        // A visible form with no answer left for its type, such as the main
                        // window, is skipped here and looked at again on later ticks.
                        if (i < 0) continue;
                        Action<Form> answer = left[i].answer;
                        // The answer is removed and the form marked before the answer runs, so a
                        // tick that fires while its click is still running sees neither again.
                        left.RemoveAt(i);
                        answered.Add(dlg);
                        answer(dlg);
                    }
                };
                timer.Start();
                // WithMessageBoxes runs the action and returns the texts of the message boxes it
                // closed.
                List<string> messages = WithMessageBoxes(action);
                // Every answer must have been used: a dialog that never appeared fails here,
                // listed by its type name.
                Assert.Empty(left.Select(a => a.type));
                return messages;
            }
        }

        private static void Click(Form dlg, string button)
        {
            Find<Button>(dlg, button).PerformClick();
        }

        // Mono's file chooser answered with a file
        private static (string, Action<Form>) FileChosen(string file)
        {
            // Under Mono the open-file dialog shows as a form of type DialogForm whose private
            // owner field is the FileDialog; the answer writes the path into the chooser's name
            // box and presses its open button.
            return ("DialogForm", form =>
            {
                object chooser = form.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                // Both controls are private fields of FileDialog itself, so they are read from the
                // chooser object, not from the form.
                Func<string, object> field = name => typeof(FileDialog).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(chooser);
                ((ComboBox)field("fileNameComboBox")).Text = file;
                ((Button)field("openSaveButton")).PerformClick();
            });
        }

        // Database > Connect to a server, with the connection dialog filled as the user does
        private static List<string> Connect(MainForm form)
        {
            // The Pump after the click waits for the connection and the question count that
            // follows it, whose message box text is what Connect returns.
            return Answering(() => { Menu(form, "connectRemoteDBToolStripMenuItem").PerformClick(); Pump(form); }, ("DbServerConnectionDlg", dlg =>
            {
                // The fields are typed as a user would, with the host, port and account of the
                // shared test database.
                Find<TextBox>(dlg, "tbHost").Text = "127.0.0.1";
                Find<TextBox>(dlg, "tbPort").Text = "3306";
                Find<TextBox>(dlg, "tbUserName").Text = "quizfaber";
                Find<TextBox>(dlg, "tbPassword").Text = "quizfaber";
                Find<TextBox>(dlg, "tbDbName").Text = "quizfaber_test";
                Click(dlg, "btnOK");
            }));
        }

        [Fact]
        public void OpeningAnAccessFileUnderMonoShowsTheErrorAndTheProgramGoesOn()
        {
            // The file has the extension of an Access database but holds only text, so opening it
            // fails.
            string file = Path.Combine(Path.GetTempPath(), "qf_p5_quizzes.mdb");
            File.WriteAllText(file, "not an Access file");
            using (MainForm form = Start())
            {
                List<string> messages = Answering(() => { Menu(form, "openLocalDBToolStripMenuItem").PerformClick(); Pump(form); }, FileChosen(file));

                // The only message box must begin with the resource text that reports Access files
                // as Windows-only; Assert.Single also fails if a second box appeared.
                Assert.StartsWith(QuizFaber.GUI.DLG.ResourceManager.GetString("ERR_ACCESS_WINDOWS_ONLY"), Assert.Single(messages));
                GC.Collect();
                GC.WaitForPendingFinalizers();      // Mono's OleDbConnection threw again in its finalizer and ended the program
                // After the failure no database counts as open, and the open-local item is offered
                // again.
                Assert.False(Field<QmakeDatabaseIO>(form, "database").IsDBOpened());
                Assert.True(Opened(form, "databaseToolStripMenuItem").DropDownItems["openLocalDBToolStripMenuItem"].Enabled);
            }
            File.Delete(file);
        }

        [Fact]
        public void DatabaseMenuFollowsTheConnectionToTheServerAndTheDisconnection()
        {
            using (MainForm form = Start())
            {
                // Connecting shows exactly one message, in French here, with the number of
                // questions held by the database.
                Assert.Matches(@"^La base de données contient \d+ questions\.$", Assert.Single(Connect(form)));
                ToolStripItemCollection items = Opened(form, "databaseToolStripMenuItem").DropDownItems;
                Assert.False(items["connectRemoteDBToolStripMenuItem"].Enabled);
                Assert.True(items["dbImportQuizToolStripMenuItem"].Enabled && items["dbManagerToolStripMenuItem"].Enabled);
                Assert.False(items["assignQuizIDToolStripMenuItem"].Enabled);     // the quiz saves no results on a server
                // The save level that sends results to the server makes a quiz ID assignable; the
                // menu is opened again so Enabled is recomputed.
                Field<QmakeScenario>(form, "scenario").Options.Saving.SaveLevel = QmakeSavingLevel.QMAKE_SEND_NODEJS;
                Assert.True(Opened(form, "databaseToolStripMenuItem").DropDownItems["assignQuizIDToolStripMenuItem"].Enabled);

                // status bar: database button > Close
                Assert.Empty(Answering(() => { Menu(form, "toolStripCloseDB").PerformClick(); Pump(form); }));

                // Closing from the status bar shows no message and drops the connection, so the
                // server items return to their disconnected state.
                Assert.False(Field<QmakeDatabaseIO>(form, "database").IsDBOpened());
                items = Opened(form, "databaseToolStripMenuItem").DropDownItems;
                Assert.True(items["connectRemoteDBToolStripMenuItem"].Enabled);
                Assert.False(items["dbImportQuizToolStripMenuItem"].Enabled || items["assignQuizIDToolStripMenuItem"].Enabled);
            }
        }

        [Fact]
        public void QuizExportedToTheDatabaseComesBackIntoTheTreeAndTheCount()
        {
            // A GUID in the title keeps this quiz apart from rows left by other runs and lets the
            // cleanup delete only these.
            string title = "P5 " + Guid.NewGuid();
            using (MainForm form = Start())
            {
                Connect(form);
                QmakeDatabaseIO database = Field<QmakeDatabaseIO>(form, "database");
                Find<RichTextBox>(form, "tbTitle").Text = title;
                try
                {
                    // Export first asks which quiz in the database to write to; the item whose Tag
                    // is 0 is chosen, then the export dialog is confirmed.
                    List<string> exported = Answering(() => { Menu(form, "dbExportQuizToolStripMenuItem").PerformClick(); Pump(form); },
                        ("ChooseExportDbQuizDlg", dlg =>
                        {
                            Find<ListView>(dlg, "lvQuizzes").Items.Cast<ListViewItem>().Single(i => (int)i.Tag == 0).Selected = true;     // (new quiz)
                            Click(dlg, "btnOK");
                        }),
                        ("ExportDbQuizDlg", dlg => Click(dlg, "btnOK")));
                    Assert.Equal(new[] { "Le quiz a été converti avec succès" }, exported);

                    List<string> imported = Answering(() => { Menu(form, "dbImportQuizToolStripMenuItem").PerformClick(); Pump(form); },
                        ("ChooseImportDbQuizDlg", dlg =>
                        {
                            // The import list is searched on its second column, the title, so the
                            // quiz just exported is found among any others.
                            Find<ListView>(dlg, "lvQuizzes").Items.Cast<ListViewItem>().Single(i => i.SubItems[1].Text == title).Selected = true;
                            Click(dlg, "btnOK");
                        }),
                        ("ImportQuizDlg", dlg => Click(dlg, "btnOK")));

                    Assert.Equal(new[] { "1 questions importées." }, imported);
                    // The tree and the counter show two questions: the one the new quiz already
                    // had plus the one imported.
                    Assert.Equal(2, Find<TreeView>(form, "tvQuestionsTree").Nodes.Count);
                    Assert.Equal("2", Find<Label>(form, "lbNumOfQst").Text);
                }
                finally
                {
                    // The cleanup runs even when an assertion fails, deleting by ID every quiz
                    // that has this run's title.
                    foreach (var quiz in database.GetDbQuizzes().Where(q => q.Title == title))
                        database.DeleteQuiz(quiz.QZ_ID);
                }
            }
        }

        [Fact]
        public void NewSearchAfterTheLocalResultsAsksTheLocalServerAgain()
        {
            // A listener on port 0 lets the system pick a free port, which is read and released
            // for the HTTP server.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            List<string> asked = new List<string>();
            HttpListener server = new HttpListener();
            // HttpListener prefixes must end with a slash.
            server.Prefixes.Add("http://localhost:" + port + "/");
            server.Start();
            // The server thread records each request path and answers every request with an empty
            // JSON array.
            new Thread(() =>
            {
                try
                {
                    // The loop ends only when Stop makes GetContext throw; the catch ends the
                    // thread quietly, and IsBackground keeps it from holding the process open.
                    while (true)
                    {
                        HttpListenerContext ctx = server.GetContext();
                        // The list is locked because the test thread reads it at the end.
                        lock (asked) asked.Add(ctx.Request.Url.AbsolutePath);
                        byte[] body = System.Text.Encoding.UTF8.GetBytes("[]");
                        ctx.Response.ContentType = "application/json";
                        ctx.Response.OutputStream.Write(body, 0, body.Length);
                        ctx.Response.Close();
                    }
                }
                catch (Exception) { }   // stopped
            }) { IsBackground = true }.Start();
            try
            {
                using (MainForm form = Start())
                {
                    // The window's local server settings are pointed at this listener, and the
                    // save level below selects the local server.
                    Field<QmakeSettings>(form, "settings").LocalServerSettings.ServerInfo.Host = "localhost";
                    Field<QmakeSettings>(form, "settings").LocalServerSettings.ServerInfo.Port = port;
                    Field<QmakeScenario>(form, "scenario").Options.Saving.SaveLevel = QmakeSavingLevel.QMAKE_SEND_NODEJS_LOCAL;

                    // OK on the search asks for the summary, OK on the results (New search) goes
                    // back to the search, and Cancel there ends it.
                    List<string> messages = Answering(() => { Menu(form, "readLocalResultToolStripMenuItem").PerformClick(); Pump(form); },
                        ("SearchResultsDlg", dlg => Click(dlg, "btnOK")),
                        ("ResultsDlg", dlg => Click(dlg, "btnOK")),          // New search
                        ("SearchResultsDlg", dlg => Click(dlg, "btnCancel")));

                    Assert.Empty(messages);
                    // Three requests in this order show that the new search asked the server again
                    // instead of reusing the first reply.
                    lock (asked) Assert.Equal(new[] { "/getresultsabstract", "/getresults", "/getresultsabstract" }, asked);
                }
            }
            finally
            {
                // Stopping the listener ends the server thread through the exception in
                // GetContext.
                server.Stop();
            }
        }

        [Fact]
        public void LogFileListsTheResultsOfTheOpenQuiz()
        {
            // A log file with one result for a quiz titled Capitales is written with the model's
            // own ExportLog, which must succeed.
            string file = Path.Combine(Path.GetTempPath(), "qf_p5_capitales.lqz");
            QmakeQuizResults result = new QmakeQuizResults { UserName = "Ada Lovelace", DateCompleted = DateTime.Now.AddMinutes(-5), HighestMark = 10, FinalMark = 7 };
            result.Header.Name = "capitales";
            result.Header.Title = "Capitales";
            result.Header.NumOfQuestions = 1;
            result.Answers.Add(new QmakeQuizResultItem { TypeOfQuest = 1, Weight = 1, SelectedAnswers = "1 ; 0", Response = "1/1", Points = 1 });
            Assert.True(result.ExportLog(file));
            using (MainForm form = Start())
            {
                Field<QmakeScenario>(form, "scenario").Title = "Capitales";       // the open quiz: the search's title
                List<string> users = null;

                // There is no Pump here: the file chooser, the search and the results dialogs must
                // all be answered before PerformClick returns, or Answering fails.
                List<string> messages = Answering(() => Menu(form, "leggiRisultatiDalFileDiLogToolStripMenuItem").PerformClick(),
                    FileChosen(file),
                    ("SearchResultsDlg", dlg => Click(dlg, "btnOK")),
                    ("ResultsDlg", dlg =>
                    {
                        // The item texts of the results list are read inside the answer, while the
                        // dialog is still open.
                        users = Find<ListView>(dlg, "lvResults").Items.Cast<ListViewItem>().Select(i => i.Text).ToList();
                        Click(dlg, "btnCancel");
                    }));

                Assert.Empty(messages);
                // Exactly the one user written into the log is listed.
                Assert.Equal(new[] { "Ada Lovelace" }, users);
            }
            File.Delete(file);
        }

        [Fact]
        public void LogButtonSwitchesTheLogAndSetsItsVerbosity()
        {
            // The log switch and level are static, so they are saved here and put back in finally
            // for the tests that follow.
            bool enabled = LOGS.Enable;
            DebugLevel level = LOGS.level;
            try
            {
                using (MainForm form = Start())
                {
                    // Logs go to a temporary folder while the test turns logging on and off.
                    LOGS.SetLogDir(Path.Combine(Path.GetTempPath(), "qf_p5_logs"));
                    ToolStripMenuItem enable = Menu(form, "enableLoggingToolStripMenuItem");

                    // The item toggles: from logging on, as the first assertion requires, one
                    // click turns it off and disables both sub-items, and the second turns all
                    // back on.
                    enable.PerformClick();
                    Assert.False(LOGS.Enable || Menu(form, "showLogEventsToolStripMenuItem").Enabled || Menu(form, "verbosityToolStripMenuItem").Enabled);
                    enable.PerformClick();
                    Assert.True(LOGS.Enable && Menu(form, "showLogEventsToolStripMenuItem").Enabled && Menu(form, "verbosityToolStripMenuItem").Enabled);

                    // Choosing a verbosity sets the static level at once; the menu is then opened
                    // so its checks are recomputed from that level.
                    Menu(form, "onlyErrorsToolStripMenuItem").PerformClick();
                    Assert.Equal(DebugLevel.LEVEL_ONLY_ERRORS, LOGS.level);
                    Opened(form, "verbosityToolStripMenuItem");
                    Assert.True(Menu(form, "onlyErrorsToolStripMenuItem").Checked);
                    // Only the chosen verbosity item is checked.
                    Assert.False(Menu(form, "fullVerbosityToolStripMenuItem").Checked || Menu(form, "debugVerbosityToolStripMenuItem").Checked);
                }
            }
            finally
            {
                LOGS.Enable = enabled;
                LOGS.level = level;
            }
        }
    }
}
