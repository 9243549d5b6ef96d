/*
 * Tests drive the database dialogs the way the main window calls them. Each test builds a dialog
 * and calls Init, then shows it so that PerformClick works. It sets controls found by name through
 * DialogDriver, then checks DialogResult and what the dialog wrote back. The server-connection and
 * manager tests use a live MariaDB through the database field, which Dispose disconnects. The two
 * chooser tests need no connection: they take rows built in memory by Quizzes. Refusals are read
 * from message boxes caught by WithMessageBoxes, which relies on the "QuizFiles" collection
 * running these tests one at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using QuizFaber.Common.Net;
using QuizFaber.Database;
using QuizFaber.GUI;
using QuizFaber.GUI.Database;
using QuizFaber_Database;
using QuizFaber_Database.Dataset;
using Xunit;
using static QuizFaber.Tests.Dialogs.DialogDriver;

namespace QuizFaber.Tests.Dialogs
{
    // Database menu: the dialogs as the main window calls them, on the MariaDB of DatabaseTests
    [Collection("QuizFiles")]
    public class DatabaseDialogsTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new class instance for each test, so each test gets its own
        /// QmakeDatabaseIO. Dispose disconnects it whether or not the test connected.
        /// </summary>
        private readonly QmakeDatabaseIO database = new QmakeDatabaseIO();

        public void Dispose()
        {
            database.DisconnectDB();
        }

        // quizzes as GetDbQuizzes gives them
        private static QuizDB.QuizzesRow[] Quizzes(params int[] ids)
        {
            // A fresh typed dataset holds the rows. Select with a null filter and the sort "QZ_ID"
            // returns them in ascending ID order, so Quizzes(7, 3) would still come back as 3 then
            // 7.
            QuizDB db = new QuizDB();
            foreach (int id in ids)
            {
                QuizDB.QuizzesRow row = db.Quizzes.NewTypedRow();
                row.QZ_ID = id;
                row.Title = "Quiz " + id;
                // The row must be added to the table: Select only returns rows that belong to it.
                db.Quizzes.Rows.Add(row);
            }
            return db.Quizzes.Select(null, "QZ_ID");
        }

        private List<int> ListedIDs(Form dlg)
        {
            // Reads each list item's Tag as an int, in display order, so the dialogs under test
            // must store the quiz ID there. That includes the 0 of the export chooser's new-quiz
            // entry.
            return Find<ListView>(dlg, "lvQuizzes").Items.Cast<ListViewItem>().Select(item => (int)item.Tag).ToList();
        }

        [Fact]
        public void ServerConnectionFillsTheParametersThatConnect()
        {
            ServerDatabaseParameters dbParams = new ServerDatabaseParameters();
            ProxySettings proxy = new ProxySettings();
            using DbServerConnectionDlg dlg = new DbServerConnectionDlg();
            // Both Init overloads are called, proxy first. The test then expects OK to write into
            // this same dbParams object and hand back the same proxy instance.
            dlg.Init(proxy);
            dlg.Init(dbParams);
            dlg.Show();     // a button clicks only on a shown form
            // The spaces around the host check that the stored host comes back trimmed to
            // 127.0.0.1.
            Find<TextBox>(dlg, "tbHost").Text = " 127.0.0.1 ";
            Find<TextBox>(dlg, "tbPort").Text = "3306";
            Find<TextBox>(dlg, "tbUserName").Text = "quizfaber";
            Find<TextBox>(dlg, "tbPassword").Text = "quizfaber";
            Find<TextBox>(dlg, "tbDbName").Text = "quizfaber_test";

            Find<Button>(dlg, "btnOK").PerformClick();

            Assert.Equal(DialogResult.OK, dlg.DialogResult);
            Assert.Equal("127.0.0.1", dbParams.Host);
            Assert.Same(proxy, dlg.Proxy);
            // Connecting with exactly what the dialog filled in proves the fields map onto a
            // working connection. The driver's ErrorDescription becomes the failure message.
            Assert.True(database.ConnectDB(dbParams, dlg.Proxy), database.ErrorDescription);
        }

        /// <summary>
        /// Each row breaks one rule: a blank host, an empty database name, or a port with a letter
        /// o in place of a zero.
        /// </summary>
        [Theory]
        [InlineData(" ", "3306", "quizfaber_test")]
        [InlineData("localhost", "3306", "")]
        [InlineData("localhost", "33o6", "quizfaber_test")]
        public void ServerConnectionRefusesAnEmptyServerOrDatabaseAndABadPort(string host, string port, string dbName)
        {
            ServerDatabaseParameters dbParams = new ServerDatabaseParameters();
            using DbServerConnectionDlg dlg = new DbServerConnectionDlg();
            dlg.Init(new ProxySettings());
            dlg.Init(dbParams);
            dlg.Show();
            Find<TextBox>(dlg, "tbHost").Text = host;
            Find<TextBox>(dlg, "tbPort").Text = port;
            Find<TextBox>(dlg, "tbDbName").Text = dbName;

            // A refusal must show exactly one message box and leave DialogResult short of OK.
            List<string> messages = WithMessageBoxes(() => Find<Button>(dlg, "btnOK").PerformClick());

            Assert.Single(messages);
            Assert.NotEqual(DialogResult.OK, dlg.DialogResult);
            // A refusal writes nothing, so the parameters keep their initial values, pinned here
            // as localhost, 3306 and quizfaber.
            Assert.Equal(new object[] { "localhost", 3306, "quizfaber" }, new object[] { dbParams.Host, dbParams.Port, dbParams.DbName });
        }

        [Fact]
        public void ManagerCreatesThenDeletesAQuiz()
        {
            // The manager lists and edits quizzes over an open connection, so the test connects
            // before Init.
            Assert.True(database.ConnectDB(DatabaseTests.Server(), null), database.ErrorDescription);
            using DbManagerDlg dlg = new DbManagerDlg();
            dlg.Init(database, DatabaseTests.Server());
            dlg.Show();
            // The IDs listed before New let the test find the created quiz whatever the server
            // already holds. Single fails if New adds no entry or several.
            List<int> before = ListedIDs(dlg);

            Find<Button>(dlg, "btnNew").PerformClick();
            int created = ListedIDs(dlg).Except(before).Single();
            // The new quiz must exist on the server, not only in the list view.
            Assert.Contains(database.GetDbQuizzes(), q => q.QZ_ID == created);

            ListView list = Find<ListView>(dlg, "lvQuizzes");
            list.Items.Cast<ListViewItem>().Single(item => (int)item.Tag == created).Selected = true;
            // The delete confirmation is modal, so PerformClick blocks until it closes. The
            // timer's ticks still run in that box's message loop and answer Yes, whereas
            // WithMessageBoxes would answer No.
            using (Timer yes = new Timer { Interval = 50 })  // the confirmation answered Yes
            {
                yes.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList()
                    .ForEach(f => f.DialogResult = DialogResult.Yes);
                yes.Start();
                Find<Button>(dlg, "btnDelete").PerformClick();
            }
            // The deleted quiz must leave both the list view and the server.
            Assert.DoesNotContain(created, ListedIDs(dlg));
            Assert.DoesNotContain(database.GetDbQuizzes(), q => q.QZ_ID == created);
        }

        [Fact]
        public void ChooseImportRefusesNoChoiceThenGivesTheChosenQuiz()
        {
            using ChooseImportDbQuizDlg dlg = new ChooseImportDbQuizDlg();
            // The server parameters are only what Init takes; the quizzes with IDs 3 and 7 come
            // from memory.
            dlg.Init(Quizzes(3, 7), DatabaseTests.Server());
            dlg.Show();

            List<string> messages = WithMessageBoxes(() => Find<Button>(dlg, "btnOK").PerformClick());
            Assert.Equal(new[] { DLG.ResourceManager.GetString("ERR_NO_QUIZ_SELECTED") }, messages);
            Assert.NotEqual(DialogResult.OK, dlg.DialogResult);

            // Item 1 is ID 7, because Quizzes sorts by ID and this dialog lists the rows as given.
            Find<ListView>(dlg, "lvQuizzes").Items[1].Selected = true;
            Find<Button>(dlg, "btnOK").PerformClick();
            Assert.Equal(DialogResult.OK, dlg.DialogResult);
            Assert.Equal(7, dlg.GetQuizID);
        }

        [Fact]
        public void ChooseExportOffersANewQuizAsIDZero()
        {
            using ChooseExportDbQuizDlg dlg = new ChooseExportDbQuizDlg();
            dlg.Init(Quizzes(3, 7), DatabaseTests.Server());
            dlg.Show();
            // The export chooser puts an extra entry with ID 0 ahead of the given quizzes, so the
            // list reads 0, 3, 7.
            Assert.Equal(new List<int> { 0, 3, 7 }, ListedIDs(dlg));

            Find<ListView>(dlg, "lvQuizzes").Items[0].Selected = true;
            Find<Button>(dlg, "btnOK").PerformClick();
            Assert.Equal(DialogResult.OK, dlg.DialogResult);
            // Choosing that first entry yields ID 0, the value this dialog gives for a new quiz.
            Assert.Equal(0, dlg.GetQuizID);
        }
    }
}
