/*
 * Drives the results and local-server dialogs through their named controls, as a user would, and
 * checks what they leave behind: filters on a report, rows saved to a database, a refused port and
 * a configured database. Each test builds its own data (a temporary log file, a unique login, a
 * port held by a listener), and most release it in a finally block. Message boxes raised by button
 * clicks are collected as text and compared with the program's resource strings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using QuizFaber.Database;
using QuizFaber.GUI;
using QuizFaber.GUI.Results;
using QuizFaber.LocalServer;
using QuizFaber.Model.Quiz;
using QuizFaber.Model.Quiz.Results;
using Xunit;
using static QuizFaber.Tests.Dialogs.DialogDriver;

namespace QuizFaber.Tests.Dialogs
{
    // Quiz > Results and Tools > local results server: the dialogs as the main window calls them
    [Collection("QuizFiles")]
    public class ResultsDialogsTests
    {
        // a result of the quiz "geo" as the quiz sends it
        private static QmakeQuizResults Result(string login, double mark)
        {
            // Every result shares the header name geo and its title, so an imported log holds a
            // single quiz; only the login and the mark vary between calls.
            QmakeQuizResults r = new QmakeQuizResults { UserLogin = login, UserName = "Eleve " + login, FinalMark = mark, HighestMark = 10, DateCompleted = DateTime.Today };
            r.Header.Name = "geo";
            r.Header.Title = "Geographie";
            r.Header.NumOfQuestions = 1;
            r.Answers.Add(new QmakeQuizResultItem { TypeOfQuest = 1, Weight = 1, SelectedAnswers = "1", Response = "1/1" });
            return r;
        }

        [Fact]
        public void SearchDialogGivesTheFiltersThatApplyToTheResultsOfALogFile()
        {
            string file = Path.GetTempFileName();
            // Three rows for one quiz: mrossi with 8 and 5, jdupont with 9. The filters set below
            // must keep only mrossi's 8.
            File.WriteAllText(file, Result("mrossi", 8).GetLogRow() + Result("jdupont", 9).GetLogRow() + Result("mrossi", 5).GetLogRow());
            QmakeScenario scenario = new QmakeScenario(new QmakeSettings());
            new QuizParamsManager(scenario.QuizParams).LoadLanguages(out string error);
            Assert.True(scenario.Report.ImportLog(file, "", scenario.QuizParams.GetDefLanguage(), out int invalid));
            File.Delete(file);

            using SearchResultsDlg dlg = new SearchResultsDlg();
            dlg.Init(scenario.Report, scenario.Report.SearchParams);
            dlg.Show();
            ComboBox title = Find<ComboBox>(dlg, "cbTitle");
            // All rows share one quiz, so the title list holds one entry, built as name, dash,
            // title.
            Assert.Equal(new object[] { "geo - Geographie" }, title.Items.Cast<object>());
            title.SelectedIndex = 0;
            Find<TextBox>(dlg, "tbUser").Text = "mrossi";
            Find<NumericUpDown>(dlg, "nudFromMark").Value = 6;
            Find<Button>(dlg, "btnOK").PerformClick();

            Assert.Equal(DialogResult.OK, dlg.DialogResult);
            // The dialog must edit the report's own search parameters and not a copy, or
            // ApplyFilters would not see the user filter and the lower mark of 6.
            Assert.Same(scenario.Report.SearchParams, dlg.SearchParams);
            Assert.Equal(8, Assert.Single(scenario.Report.ApplyFilters()).FinalMark);
        }

        [Fact]
        public void ResultsDialogSavesTheChosenResultsToTheDatabaseAndCountsDuplicates()
        {
            // A fresh login stops rows left in the database by earlier runs from being counted as
            // duplicates of this run.
            string login = Guid.NewGuid().ToString("N");
            QmakeDatabaseIO database = new QmakeDatabaseIO();
            using ResultsDlg dlg = new ResultsDlg();
            dlg.Init(new QmakeScenario(new QmakeSettings()), new List<QmakeQuizResults> { Result(login, 7), Result(login + "b", 9) },
                SourceQuizResults.LOCAL_FROM_LOG_FILE, database, new QmakeSettings(), true);
            dlg.Show();
            foreach (ListViewItem item in Find<ListView>(dlg, "lvResults").Items)
            {
                item.Selected = true;
            }
            Button save = Find<Button>(dlg, "btnSaveDb");
            // Before connecting, saving is refused with a single not-configured message.
            Assert.Equal(new[] { DLG.ResourceManager.GetString("ERR_DATABASE_NOT_CONFIGURED") }, WithMessageBoxes(() => save.PerformClick()));

            Assert.True(database.ConnectDB(DatabaseTests.Server(), null), database.ErrorDescription);
            try
            {
                List<string> messages = WithMessageBoxes(() => save.PerformClick());
                messages.AddRange(WithMessageBoxes(() => save.PerformClick()));
                string saved = DLG.ResourceManager.GetString("DLG_RESULTS_SAVED_IN_DB");
                // Saving the same two selected results twice gives the message formatted first
                // with 2 and 0, then with 0 and 2, so the repeated rows land in the second count.
                Assert.Equal(new[] { String.Format(saved, 2, 0), String.Format(saved, 0, 2) }, messages);
            }
            finally
            {
                database.DisconnectDB();
            }
        }

        [Fact]
        public void ServerDialogRefusesToStartOnAPortInUse()
        {
            // Port 0 lets the system pick a free port, and the running listener then holds it, so
            // the dialog meets a port in use.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                QmakeLocalServerSettings settings = new QmakeLocalServerSettings();
                using LocalServerStartStopDlg dlg = new LocalServerStartStopDlg();
                dlg.Init(settings, new QmakeNodeJS(settings.ServerInfo));
                dlg.Show();
                Find<NumericUpDown>(dlg, "nudPort").Value = ((IPEndPoint)listener.LocalEndpoint).Port;

                Assert.Equal(new[] { DLG.ResourceManager.GetString("ERR_PORT_ALREADY_USED") }, WithMessageBoxes(() => Find<Button>(dlg, "btnStart").PerformClick()));
                // A refused start leaves the settings at port 3313 rather than the port typed in
                // the dialog.
                Assert.Equal(3313, settings.ServerInfo.Port);
            }
            finally
            {
                listener.Stop();
            }
        }

        [Fact]
        public void ServerConfigureCreatesADatabaseWithASpaceAndAQuoteInItsName()
        {
            // the program's own user and host: root on localhost, no password
            QmakeLocalServerSettings settings = new QmakeLocalServerSettings();
            // A space and an apostrophe in the name check that configuring the database copes with
            // both.
            settings.DbInfo.DbName = "quizfaber d'essai";
            // Read before configuring, so the finally block deletes the configuration file only
            // when this test created it.
            bool configured = settings.IsDBConfigured;
            try
            {
                string stdError;
                Assert.True(settings.ConfigureMariaDb(out stdError), stdError);
            }
            finally
            {
                if (!configured)
                    settings.DeleteDbConfigFile();
            }
        }
    }
}
