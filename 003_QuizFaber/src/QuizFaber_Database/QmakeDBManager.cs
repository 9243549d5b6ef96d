/*
 * Manages the quiz database, which is either an Access file opened through OleDb or a
 * MySQL/MariaDB server opened through MySqlConnector, using one generic ADO.NET path: Open builds
 * the connection and picks the matching provider factory, whose data adapters and command builders
 * then serve both back ends. FillQuiz loads a quiz into the in-memory QuizDB dataset. The
 * category, question, answer and slide members read and edit only that dataset, and UpdateChanges
 * writes the edits back. NewQuiz, DeleteQuiz and the quiz-results methods instead run SQL directly
 * on the shared connection and on the current transaction, if there is one. A legacy Access
 * archive is read into a separate ImportDB. Many failures are caught and recorded in the error
 * fields exposed by the properties at the end.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Linq;
using System.Net;

using MySqlConnector;
using Newtonsoft.Json;

using QuizFaber.Common.Utils;
using QuizFaber.Model.Quiz.Results;
using QuizFaber_Database.DataAccess;
using QuizFaber_Database.Dataset;

namespace QuizFaber_Database
{
    /// <summary>
    /// Database dei quiz: un file Access (OleDb, solo su Windows) oppure un server MariaDB/MySQL (MySqlConnector),
    /// con le stesse tabelle (database/DB_QF_CreateTables.MySQL.sql) e lo stesso codice ADO.NET.
    /// Le tabelle di un quiz si leggono nel dataset QuizDB, si modificano li' e si scrivono con UpdateChanges.
    /// </summary>
    public class QmakeDBManager : IDataAccess
    {
        #region Private fields

        /// <summary>
        /// Kept from the last Open call, even a failed one; IsRemote reads it to tell a server from
        /// a file.
        /// </summary>
        private ServerDatabaseParameters dbParams;
        /// <summary>
        /// Provider factory matching the connection; Fill and Update use it to create adapters and
        /// command builders of the right kind for OleDb or MySqlConnector.
        /// </summary>
        private DbProviderFactory factory;
        /// <summary>
        /// Shared connection, left closed after Open; data adapters open and close it themselves,
        /// but direct commands from NewCommand need OpenConnection first.
        /// </summary>
        private DbConnection connection;
        /// <summary>
        /// Current transaction or null; NewCommand and Update attach it to every command, so they
        /// run outside any transaction when it is null.
        /// </summary>
        private DbTransaction transaction;
        /// <summary>
        /// In-memory copy of one quiz's tables; every dataset method works on it, and UpdateChanges
        /// persists it.
        /// </summary>
        private QuizDB quizDB;
        /// <summary>
        /// Only set between OpenImportFile and DestroyImport.
        /// </summary>
        private ImportDB importDB;
        private bool isOpened;
        /// <summary>
        /// Set only when UpdateChanges or SaveQuizResults fails, and cleared by UpdateChanges
        /// itself and by ClearError.
        /// </summary>
        private bool dbError;

        /// <summary>
        /// Message and full text of the last recorded exception; only ClearError resets them, so
        /// they persist across later successful calls.
        /// </summary>
        private string _errMsg;
        private string _errDescr;

        #endregion

        #region Connessione

        /// <summary>
        /// Apre il database descritto dai parametri (file o server) e ne verifica la connessione
        /// </summary>
        public bool Open(ServerDatabaseParameters dbParams, WebProxy proxy)
        {
            // Resets the error state and drops any previous connection, so a failed reopen never
            // leaves the old connection in use.
            ClearError();
            Close();
            try
            {
                this.dbParams = dbParams;
                if (dbParams.IsFile)
                {
                    connection = CreateAccessConnection(dbParams.DbFileName);
                }
                else
                {
                    // The builder assembles the server connection string from the separate
                    // parameters, so no value needs manual escaping.
                    MySqlConnectionStringBuilder builder = new MySqlConnectionStringBuilder();
                    builder.Server = dbParams.Host;
                    builder.Port = (uint)dbParams.Port;
                    builder.UserID = dbParams.UserName;
                    builder.Password = dbParams.Password;
                    builder.Database = dbParams.DbName;
                    connection = new MySqlConnection(builder.ConnectionString);
                }
                // The factory is taken from the concrete connection, so later adapters and command
                // builders match the chosen provider without further branching.
                factory = DbProviderFactories.GetFactory(connection);
                // Opening and closing the connection at once checks that the credentials and
                // target are valid; the connection then stays closed until an adapter or
                // OpenConnection needs it.
                connection.Open();
                connection.Close();
                quizDB = new QuizDB();
                isOpened = true;
            }
            catch (Exception ex)
            {
                // On failure isOpened stays false, because Close has already reset it, and the
                // connection is discarded.
                SetError(ex);
                connection = null;
            }
            return isOpened;
        }

        /// <summary>
        /// Used both by Open and by OpenImportFile, so both Access paths fail the same way where
        /// OleDb is not available.
        /// </summary>
        private static DbConnection CreateAccessConnection(string fileName)
        {
            // Mono has no OleDb: its OleDbConnection throws in the constructor and again in its finalizer, which ends the program
            if (Utility.IsRunningOnMono())
                throw new PlatformNotSupportedException(QuizFaber.GUI.DLG.ResourceManager.GetString("ERR_ACCESS_WINDOWS_ONLY"));
            return new OleDbConnection("Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + fileName);
        }

        /// <summary>
        /// Disposing the connection also closes it; the method always reports success.
        /// </summary>
        public bool Close()
        {
            isOpened = false;
            if (connection != null)
            {
                connection.Dispose();
                connection = null;
            }
            return true;
        }

        public bool IsOpened()
        {
            return isOpened;
        }

        /// <summary>
        /// False before any Open call, because dbParams is still null.
        /// </summary>
        public bool IsRemote()
        {
            return dbParams != null && !dbParams.IsFile;
        }

        /// <summary>
        /// Opening an already open connection would throw, so the state is checked first; the
        /// method does nothing before a successful Open.
        /// </summary>
        public void OpenConnection()
        {
            if (connection != null && connection.State != ConnectionState.Open)
                connection.Open();
        }

        /// <summary>
        /// Closing an already closed ADO.NET connection does nothing, so this can be called freely.
        /// </summary>
        public void CloseConnection()
        {
            if (connection != null)
                connection.Close();
        }

        /// <summary>
        /// Needs an open connection (see OpenConnection). Each command built afterwards joins the
        /// transaction until EndTransaction or AbortTransaction clears it.
        /// </summary>
        public void BeginTransaction()
        {
            transaction = connection.BeginTransaction();
        }

        /// <summary>
        /// Must follow BeginTransaction, since the transaction field is used without a null check.
        /// </summary>
        public void EndTransaction()
        {
            transaction.Commit();
            transaction = null;
        }

        /// <summary>
        /// Safe to call when no transaction is active, so it fits in catch blocks.
        /// </summary>
        public void AbortTransaction()
        {
            if (transaction != null)
            {
                transaction.Rollback();
                transaction = null;
            }
        }

        #endregion

        #region Quiz

        /// <summary>
        /// I quiz del database, in ordine di ID
        /// </summary>
        public QuizDB.QuizzesRow[] GetQuizzes()
        {
            try
            {
                // Clearing first keeps repeated calls from adding duplicate rows, which would
                // otherwise clash on the QZ_ID primary key.
                quizDB.Quizzes.Clear();
                Fill(quizDB.Quizzes, "");
            }
            catch (Exception ex)
            {
                // On failure the sorted result still holds whatever rows were read before the
                // error, possibly none.
                SetError(ex);
            }
            // A null filter keeps every current row, and the QZ_ID sort gives ascending ID order.
            return quizDB.Quizzes.Select(null, "QZ_ID");
        }

        /// <summary>
        /// Legge nel dataset tutte le tabelle del quiz
        /// </summary>
        public bool FillQuiz(int quizID)
        {
            try
            {
                // Clears every table of the dataset, including Quizzes, so rows returned by
                // earlier calls become detached and only this quiz's rows remain.
                quizDB.Clear();
                foreach (DataTable table in quizDB.Tables)
                    Fill(table, "WHERE QZ_ID = ?", quizID);
                return true;
            }
            catch (Exception ex)
            {
                SetError(ex);
                return false;
            }
        }

        /// <summary>
        /// Nuovo quiz con il primo ID libero; si scrive con UpdateChanges
        /// </summary>
        public QuizDB.QuizzesRow NewQuiz(out int quizID)
        {
            // Runs directly, so the connection must be open. On an empty table MAX returns NULL
            // and the new ID is 1; with a highest ID of 7 the new quiz gets 8.
            object maxID = NewCommand("SELECT MAX(QZ_ID) FROM Quizzes").ExecuteScalar();
            quizID = (maxID == null || maxID == DBNull.Value) ? 1 : Convert.ToInt32(maxID) + 1;

            QuizDB.QuizzesRow row = quizDB.Quizzes.NewTypedRow();
            row.QZ_ID = quizID;
            row.Title = "";
            row.NumQuestions = 0;
            // The creation and modification dates start out equal.
            row.DateCreated = DateTime.Now;
            row.DateModified = row.DateCreated;
            // The row is only pending in the dataset; it reaches the database with the next
            // UpdateChanges.
            quizDB.Quizzes.Rows.Add(row);
            return row;
        }

        /// <summary>
        /// Cancella dal database il quiz e tutte le sue righe
        /// </summary>
        public bool DeleteQuiz(int quizID)
        {
            // Deletes immediately in the database, outside the dataset, using the same QZ_ID
            // filter for each table; any exception propagates to the caller.
            foreach (DataTable table in quizDB.Tables)
                NewCommand("DELETE FROM " + table.TableName + " WHERE QZ_ID = ?", quizID).ExecuteNonQuery();
            // Clearing, instead of marking the rows deleted, leaves nothing pending, so a later
            // UpdateChanges will not try to delete those rows again.
            quizDB.Clear();
            return true;
        }

        public QuizDB.QuizzesRow GetQuiz(int quizID)
        {
            // Searches by primary key in the dataset only, so the result is null unless the quiz
            // was loaded by GetQuizzes or FillQuiz, or created by NewQuiz.
            return (QuizDB.QuizzesRow)quizDB.Quizzes.Rows.Find(quizID);
        }

        public QuizDB.QuizzesRow UpdateModifiedDate(int quizID)
        {
            // Returns null and changes nothing when the quiz is not in the dataset.
            QuizDB.QuizzesRow row = GetQuiz(quizID);
            if (row != null)
                row.DateModified = DateTime.Now;
            return row;
        }

        /// <summary>
        /// Scrive nel database le modifiche del dataset: prima le righe cancellate, poi quelle nuove o modificate
        /// </summary>
        public void UpdateChanges()
        {
            dbError = false;
            try
            {
                // Deletions go through the tables in reverse dataset order and inserts and updates
                // in forward order, so a table listed earlier is written before the later ones and
                // cleared after them.
                foreach (DataTable table in quizDB.Tables.Cast<DataTable>().Reverse())
                    Update(table, DataViewRowState.Deleted);
                foreach (DataTable table in quizDB.Tables)
                    Update(table, DataViewRowState.Added | DataViewRowState.ModifiedCurrent);
                // Reached only if every table was written. Accepting the changes then turns
                // deleted rows into removed rows and the rest into unchanged rows, so the next
                // call sends nothing twice.
                quizDB.AcceptChanges();
            }
            catch (Exception ex)
            {
                dbError = true;
                // After a failure the dataset changes are not accepted, so RejectChanges can still
                // restore the state loaded last.
                SetError(ex);
            }
        }

        public void RejectChanges()
        {
            quizDB.RejectChanges();
        }

        #endregion

        #region Categorie e tipi di domanda personalizzati

        public QuizDB.CategoriesRow[] GetCategories(int quizID)
        {
            // Current rows of this quiz only, with deleted rows excluded, in alphabetical order of
            // name.
            return quizDB.Categories.Select(Where(quizID), "CategoryName");
        }

        public bool ExistCategory(int quizID, string categoryName)
        {
            // The key has two parts (quiz, name), and the values must be given in primary key
            // order. Checking first avoids the ConstraintException that adding a duplicate key
            // would raise.
            return quizDB.Categories.Rows.Find(new object[] { quizID, categoryName }) != null;
        }

        public void AddCategory(int quizID, string categoryName, string description, int maxQuestForQuiz, bool isRandom)
        {
            QuizDB.CategoriesRow row = quizDB.Categories.NewTypedRow();
            row.QZ_ID = quizID;
            row.CategoryName = categoryName;
            row.Description = description;
            row.MaxQuestForQuiz = maxQuestForQuiz;
            row.IsRandom = isRandom;
            // Adding a row whose quiz and name already exist throws, because the table has a
            // primary key.
            quizDB.Categories.Rows.Add(row);
        }

        public QuizDB.CustomQuestionTypesRow[] GetCustomQuestionTypes(int quizID)
        {
            return quizDB.CustomQuestionTypes.Select(Where(quizID), null);
        }

        public QuizDB.CustomParametersRow[] GetCustomParameters(int quizID, string customName)
        {
            // The name is quoted for the filter expression; for example O'Neil becomes 'O''Neil',
            // and null becomes ''.
            return quizDB.CustomParameters.Select(Where(quizID) + " AND CustomName = " + Quote(customName), null);
        }

        public QuizDB.CustomHeadTagsRow[] GetCustomHeadTags(int quizID, string customName)
        {
            return quizDB.CustomHeadTags.Select(Where(quizID) + " AND CustomName = " + Quote(customName), null);
        }

        public bool ExistCustomType(int quizID, string customName)
        {
            return quizDB.CustomQuestionTypes.Rows.Find(new object[] { quizID, customName }) != null;
        }

        public bool ExistCustomParam(int quizID, string customName, string paramName)
        {
            // Three-part key: quiz, custom type name and parameter name.
            return quizDB.CustomParameters.Rows.Find(new object[] { quizID, customName, paramName }) != null;
        }

        public bool ExistCustomHeadTag(int quizID, string customName, string fileName)
        {
            return quizDB.CustomHeadTags.Rows.Find(new object[] { quizID, customName, fileName }) != null;
        }

        public void AddCustomQuestionType(int quizID, string customName, string description, int version, int subversion,
            string iconData, bool includeConfirmButton, bool valuateRightWrong, int maxScore, int minScore, string jscriptCode, string htmlCode)
        {
            QuizDB.CustomQuestionTypesRow row = quizDB.CustomQuestionTypes.NewTypedRow();
            row.QZ_ID = quizID;
            row.CustomName = customName;
            row.Description = description;
            row.Version = version;
            row.Subversion = subversion;
            row.IconData = iconData;
            row.IncludeConfirmButton = includeConfirmButton;
            row.ValuateRightWrong = valuateRightWrong;
            row.MaxScore = maxScore;
            row.MinScore = minScore;
            row.JscriptCode = jscriptCode;
            row.HtmlCode = htmlCode;
            // Throws if the same quiz and custom name already exist; check first with
            // ExistCustomType.
            quizDB.CustomQuestionTypes.Rows.Add(row);
        }

        public void AddCustomParameter(int quizID, string customName, string paramName, bool isEncrypt, int type, string defValue)
        {
            QuizDB.CustomParametersRow row = quizDB.CustomParameters.NewTypedRow();
            row.QZ_ID = quizID;
            row.CustomName = customName;
            row.ParamName = paramName;
            row.IsEncrypt = isEncrypt;
            row.Type = type;
            row.DefValue = defValue;
            quizDB.CustomParameters.Rows.Add(row);
        }

        public void AddCustomHeadTags(int quizID, string customName, string fileName, string content, int contentType)
        {
            QuizDB.CustomHeadTagsRow row = quizDB.CustomHeadTags.NewTypedRow();
            row.QZ_ID = quizID;
            row.CustomName = customName;
            row.FileName = fileName;
            row.Content = content;
            row.ContentType = contentType;
            quizDB.CustomHeadTags.Rows.Add(row);
        }

        /// <summary>
        /// Cancella i tipi personalizzati del quiz, con i loro parametri e tag
        /// </summary>
        public void DeleteCustomQuestion(int quizID)
        {
            // Only marks the dataset rows as deleted; the database changes on the next
            // UpdateChanges.
            Delete(Where(quizID), quizDB.CustomQuestionTypes, quizDB.CustomParameters, quizDB.CustomHeadTags);
        }

        #endregion

        #region Domande e risposte

        public QuizDB.QuestionsRow[] GetQuestions(int quizID)
        {
            // Current question rows of the quiz, in order of QuestNum.
            return quizDB.Questions.Select(Where(quizID), "QuestNum");
        }

        public QuizDB.QuestionsRow GetQuestion(int quizID, short questNum)
        {
            // The key values are an int and a short, matching the column types of the row class.
            return (QuizDB.QuestionsRow)quizDB.Questions.Rows.Find(new object[] { quizID, questNum });
        }

        public QuizDB.QuestionsRow NewQuestion(QuizDB.QuizzesRow quizRow, short questNum, string categoryName)
        {
            QuizDB.QuestionsRow row = quizDB.Questions.NewTypedRow();
            row.QZ_ID = quizRow.QZ_ID;
            row.QuestNum = questNum;
            row.CategoryName = categoryName;
            // Only QZ_ID, QuestNum and CategoryName are set here, so the caller fills the
            // remaining columns on the returned row.
            quizDB.Questions.Rows.Add(row);
            return row;
        }

        /// <summary>
        /// Cancella la domanda con le sue risposte e le sue slide
        /// </summary>
        public void DeleteQuestion(int quizID, short questNum)
        {
            // Deletes the answer rows first, then the question and its slides, all with the same
            // quiz and question filter.
            DeleteAnswers(quizID, questNum);
            Delete(Where(quizID, questNum), quizDB.Questions, quizDB.Slides, quizDB.SlideDocs);
        }

        public void DeleteAnswers(int quizID, short questNum)
        {
            // Rows added since the last accept are removed outright, and loaded rows are marked
            // for deletion by UpdateChanges.
            Delete(Where(quizID, questNum), quizDB.ChoiceAnswers, quizDB.ChoiceAnswerItems, quizDB.BooleanAnswerItems,
                quizDB.CustomAnswers, quizDB.FillGapAnswers, quizDB.MatchingAnswers, quizDB.PairNames);
        }

        public QuizDB.ChoiceAnswersRow GetChoiceAnswer(int quizID, short questNum)
        {
            return (QuizDB.ChoiceAnswersRow)quizDB.ChoiceAnswers.Rows.Find(new object[] { quizID, questNum });
        }

        public QuizDB.ChoiceAnswerItemsRow[] GetChoiceAnswerItems(int quizID, short questNum)
        {
            return quizDB.ChoiceAnswerItems.Select(Where(quizID, questNum), "ItemNum");
        }

        public QuizDB.BooleanAnswerItemsRow[] GetBooleanAnswer(int quizID, short questNum)
        {
            return quizDB.BooleanAnswerItems.Select(Where(quizID, questNum), "ItemNum");
        }

        public QuizDB.CustomAnswersRow[] GetCustomAnswer(int quizID, short questNum)
        {
            return quizDB.CustomAnswers.Select(Where(quizID, questNum), null);
        }

        public QuizDB.FillGapAnswersRow GetFillGapAnswer(int quizID, short questNum)
        {
            return (QuizDB.FillGapAnswersRow)quizDB.FillGapAnswers.Rows.Find(new object[] { quizID, questNum });
        }

        public QuizDB.MatchingAnswersRow GetMatchingAnswer(int quizID, short questNum)
        {
            return (QuizDB.MatchingAnswersRow)quizDB.MatchingAnswers.Rows.Find(new object[] { quizID, questNum });
        }

        public QuizDB.PairNamesRow[] GetPairNames(int quizID, short questNum)
        {
            return quizDB.PairNames.Select(Where(quizID, questNum), "ItemNum");
        }

        public QuizDB.ChoiceAnswersRow AddChoiceAnswer(int quizID, short questNum)
        {
            // AddRow fills the key columns; the caller sets the answer data on the returned row.
            return AddRow(quizDB.ChoiceAnswers, quizID, questNum);
        }

        public QuizDB.ChoiceAnswerItemsRow AddChoiceAnswerItem(int quizID, short questNum, short itemNum)
        {
            // itemNum is part of the item's key, so each item of a question needs a distinct
            // number.
            return AddRow(quizDB.ChoiceAnswerItems, quizID, questNum, itemNum);
        }

        public QuizDB.BooleanAnswerItemsRow AddBooleanAnswer(int quizID, short questNum, short itemNum)
        {
            return AddRow(quizDB.BooleanAnswerItems, quizID, questNum, itemNum);
        }

        /// <summary>
        /// Builds the row here because its key includes the custom and parameter names, which
        /// AddRow does not handle.
        /// </summary>
        public QuizDB.CustomAnswersRow AddCustomAnswer(int quizID, short questNum, string customName, string paramName)
        {
            QuizDB.CustomAnswersRow row = quizDB.CustomAnswers.NewTypedRow();
            row.QZ_ID = quizID;
            row.QuestNum = questNum;
            row.CustomName = customName;
            row.ParamName = paramName;
            quizDB.CustomAnswers.Rows.Add(row);
            return row;
        }

        public QuizDB.FillGapAnswersRow AddFillGapAnswer(int quizID, short questNum)
        {
            return AddRow(quizDB.FillGapAnswers, quizID, questNum);
        }

        public QuizDB.MatchingAnswersRow AddMatchingAnswer(int quizID, short questNum)
        {
            return AddRow(quizDB.MatchingAnswers, quizID, questNum);
        }

        public QuizDB.PairNamesRow AddPairNames(int quizID, short questNum, short itemNum)
        {
            return AddRow(quizDB.PairNames, quizID, questNum, itemNum);
        }

        #endregion

        #region Slide

        public QuizDB.SlidesRow[] GetSlides(int quizID, short questNum)
        {
            return quizDB.Slides.Select(Where(quizID, questNum), null);
        }

        public QuizDB.SlideDocsRow[] GetSlideDocs(int quizID, short questNum, string slideName)
        {
            // The slide name is quoted like the custom names, for example Intro's becomes
            // 'Intro''s'.
            return quizDB.SlideDocs.Select(Where(quizID, questNum) + " AND SlideName = " + Quote(slideName), null);
        }

        public bool ExistSlide(int quizID, short questNum, string slideName)
        {
            return quizDB.Slides.Rows.Find(new object[] { quizID, questNum, slideName }) != null;
        }

        public bool ExistSlideDoc(int quizID, short questNum, string slideName, string docFileName)
        {
            // Four-part key: quiz, question, slide name and document file name.
            return quizDB.SlideDocs.Rows.Find(new object[] { quizID, questNum, slideName, docFileName }) != null;
        }

        public void AddSlide(int quizID, short questNum, string slideName, string content, short textFormat, bool beforeQst,
            bool isExternal, string htmlFileName, string speechFileName, int timeout)
        {
            QuizDB.SlidesRow row = quizDB.Slides.NewTypedRow();
            row.QZ_ID = quizID;
            row.QuestNum = questNum;
            row.SlideName = slideName;
            row.Content = content;
            row.TextFormat = textFormat;
            row.BeforeQst = beforeQst;
            row.IsExternal = isExternal;
            row.HtmlFileName = htmlFileName;
            row.SpeechFileName = speechFileName;
            row.Timeout = timeout;
            quizDB.Slides.Rows.Add(row);
        }

        public void AddSlideDoc(int quizID, short questNum, string slideName, string docFileName, string linkName)
        {
            QuizDB.SlideDocsRow row = quizDB.SlideDocs.NewTypedRow();
            row.QZ_ID = quizID;
            row.QuestNum = questNum;
            row.SlideName = slideName;
            row.DocFileName = docFileName;
            row.LinkName = linkName;
            quizDB.SlideDocs.Rows.Add(row);
        }

        public void DeleteSlides(int quizID)
        {
            // Removes the slides of every question of the quiz, not just one question.
            Delete(Where(quizID), quizDB.Slides, quizDB.SlideDocs);
        }

        #endregion

        #region Risultati dei quiz

        public bool ExistQuizResultsByDateAndByUser(DateTime dateCompleted, string userName, string userLogin)
        {
            // Truncates the date to whole seconds and turns a null user to "", the same as
            // SaveQuizResults stores them, so a result saved earlier is matched exactly. This runs
            // directly, so the connection must be open.
            object count = NewCommand("SELECT COUNT(*) FROM QuizResults WHERE DateCompleted = ? AND UserName = ? AND UserLogin = ?",
                ToSeconds(dateCompleted), userName ?? "", userLogin ?? "").ExecuteScalar();
            return Convert.ToInt32(count) > 0;
        }

        /// <summary>
        /// Scrive un risultato (le risposte in JSON)
        /// </summary>
        public bool SaveQuizResults(QmakeQuizResults results)
        {
            try
            {
                OnProcessingTable("QuizResults", false);
                // Inserted directly rather than through the dataset; the parameters follow the
                // column order. The answers are stored as one JSON text, and a missing header
                // leaves the name and title null.
                NewCommand("INSERT INTO QuizResults (QuizName, Title, UserName, UserLogin, UserInfo, DateCompleted, DateReceived, ElapsedTime, " +
                    "FinalMark, FinalPoints, NumCorrectAnswers, NumWrongAnswers, NumNotValutated, NumNotAnswered, Answers) " +
                    "VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
                    results.Header?.Name, results.Header?.Title, results.UserName ?? "", results.UserLogin ?? "", results.UserInfo,
                    ToSeconds(results.DateCompleted), results.DateReceived, results.ElapsedTime, results.FinalMark, results.FinalPoints,
                    results.NumCorrectAnswers, results.NumWrongAnswers, results.NumNotValutated, results.NumNotAnswered,
                    JsonConvert.SerializeObject(results.Answers)).ExecuteNonQuery();
                // The processing notice is sent with false before the write and with true after
                // it; a failure skips the second notice.
                OnProcessingTable("QuizResults", true);
                return true;
            }
            catch (Exception ex)
            {
                dbError = true;
                SetError(ex);
                return false;
            }
        }

        /// <summary>
        /// Removes the sub-second part; for example 10:15:30.750 becomes 10:15:30.000. AddTicks
        /// keeps the DateTime kind.
        /// </summary>
        private static DateTime ToSeconds(DateTime date)
        {
            return date.AddTicks(-(date.Ticks % TimeSpan.TicksPerSecond));
        }

        #endregion

        #region Vecchio archivio Access (Domande, Risposte)

        /// <summary>
        /// Uses its own short-lived connection, independent of Open, so the old archive can be read
        /// whether or not a database is open.
        /// </summary>
        public bool OpenImportFile(string accessFileName)
        {
            ClearError();
            try
            {
                // A fresh ImportDB replaces any previous import, so repeated calls do not
                // accumulate rows.
                importDB = new ImportDB();
                using (DbConnection importConnection = CreateAccessConnection(accessFileName))
                {
                    DbProviderFactory importFactory = DbProviderFactories.GetFactory(importConnection);
                    foreach (DataTable table in importDB.Tables)
                    {
                        using (DbDataAdapter adapter = importFactory.CreateDataAdapter())
                        {
                            adapter.SelectCommand = importConnection.CreateCommand();
                            adapter.SelectCommand.CommandText = "SELECT * FROM " + table.TableName;
                            // Fill opens and closes the connection by itself; the data stays in
                            // importDB after the using block disposes the connection.
                            adapter.Fill(table);
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                SetError(ex);
                return false;
            }
        }

        public ImportDB.DomandeRow[] GetDomande()
        {
            // Every question, in order of id_domanda.
            return importDB.Domande.Select(null, "id_domanda");
        }

        public ImportDB.RisposteRow[] GetRisposte(int id_domanda)
        {
            // The numeric ID is inserted into the filter as text, for example "id_domanda = 12".
            return importDB.Risposte.Select("id_domanda = " + id_domanda, null);
        }

        public void DestroyImport()
        {
            // Must follow OpenImportFile, since importDB is used without a null check.
            importDB.Dispose();
            importDB = null;
        }

        #endregion

        #region Private functions

        /// <summary>
        /// Parameters have no names and are bound by position to the ? markers, so values must come
        /// in the same order as the markers. A null value is sent as DBNull.
        /// </summary>
        private DbCommand NewCommand(string sql, params object[] values)
        {
            DbCommand command = connection.CreateCommand();
            command.CommandText = sql;
            command.Transaction = transaction;
            foreach (object value in values)
            {
                DbParameter parameter = command.CreateParameter();
                parameter.Value = value ?? DBNull.Value;
                command.Parameters.Add(parameter);
            }
            return command;
        }

        private void Fill(DataTable table, string where, params object[] values)
        {
            OnProcessingTable(table.TableName, false);
            using (DbDataAdapter adapter = factory.CreateDataAdapter())
            {
                // With an empty where the query is just SELECT * FROM the table, followed by a
                // space.
                adapter.SelectCommand = NewCommand("SELECT * FROM " + table.TableName + " " + where, values);
                adapter.Fill(table);
            }
            OnProcessingTable(table.TableName, true);
        }

        private void Update(DataTable table, DataViewRowState rowState)
        {
            // Picks only the rows in the requested state. A table with no such rows is skipped
            // before any adapter or command builder is created.
            DataRow[] rows = table.Select(null, null, rowState);
            if (rows.Length == 0)
                return;

            OnProcessingTable(table.TableName, false);
            using (DbDataAdapter adapter = factory.CreateDataAdapter())
            using (DbCommandBuilder builder = factory.CreateCommandBuilder())
            {
                // The command builder derives the INSERT, UPDATE and DELETE commands from this
                // SELECT and the table schema it returns.
                adapter.SelectCommand = NewCommand("SELECT * FROM " + table.TableName);
                builder.DataAdapter = adapter;
                // OverwriteChanges makes UPDATE and DELETE match rows on the key alone, not on
                // their original values, so a row changed elsewhere is overwritten.
                builder.ConflictOption = ConflictOption.OverwriteChanges;
                adapter.InsertCommand = builder.GetInsertCommand();
                adapter.UpdateCommand = builder.GetUpdateCommand();
                adapter.DeleteCommand = builder.GetDeleteCommand();
                // The generated commands get the current transaction so they run inside it when
                // one is open.
                adapter.InsertCommand.Transaction = transaction;
                adapter.UpdateCommand.Transaction = transaction;
                adapter.DeleteCommand.Transaction = transaction;
                // Updating the selected rows, rather than the whole table, keeps the delete pass
                // and the insert/update pass separate.
                adapter.Update(rows);
            }
            OnProcessingTable(table.TableName, true);
        }

        /// <summary>
        /// Segna come cancellate le righe delle tabelle che soddisfano il filtro
        /// </summary>
        private static void Delete(string filter, params DataTable[] tables)
        {
            // table.Select skips rows already marked deleted, so calling this twice is harmless.
            foreach (DataTable table in tables)
                foreach (DataRow row in table.Select(filter))
                    row.Delete();
        }

        /// <summary>
        /// The default itemNum of 0 is written only when the table has an ItemNum column; otherwise
        /// it is ignored. Duplicate keys throw on Rows.Add.
        /// </summary>
        private static T AddRow<T>(TypedTable<T> table, int quizID, short questNum, short itemNum = 0) where T : TypedRow
        {
            T row = table.NewTypedRow();
            row["QZ_ID"] = quizID;
            row["QuestNum"] = questNum;
            if (table.Columns.Contains("ItemNum"))
                row["ItemNum"] = itemNum;
            table.Rows.Add(row);
            return row;
        }

        private static string Where(int quizID)
        {
            // Builds a DataTable filter expression, for example Where(3) gives "QZ_ID = 3".
            return "QZ_ID = " + quizID;
        }

        private static string Where(int quizID, short questNum)
        {
            // For example Where(3, 2) gives "QZ_ID = 3 AND QuestNum = 2".
            return "QZ_ID = " + quizID + " AND QuestNum = " + questNum;
        }

        private static string Quote(string value)
        {
            // Wraps the value in single quotes and doubles any quote inside it, so the filter
            // parser reads it as one literal.
            return "'" + (value ?? "").Replace("'", "''") + "'";
        }

        /// <summary>
        /// Only Open and OpenImportFile call this, so an error recorded by other methods stays
        /// visible until one of them runs.
        /// </summary>
        private void ClearError()
        {
            _errMsg = null;
            _errDescr = null;
            dbError = false;
        }

        private void SetError(Exception ex)
        {
            // The exception is logged before its message and full text are kept for the
            // properties.
            LOGS.WriteError(ex);
            _errMsg = ex.Message;
            _errDescr = ex.ToString();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// True only after a failed UpdateChanges or SaveQuizResults, whereas HasError covers any
        /// recorded exception.
        /// </summary>
        public bool HasDbError
        {
            get { return dbError; }
        }

        public bool HasError
        {
            // True when either the message or the full text of the last recorded exception is
            // non-empty.
            get { return !String.IsNullOrEmpty(_errMsg) || !String.IsNullOrEmpty(_errDescr); }
        }

        public string ErrorMessage
        {
            get { return _errMsg; }
        }

        public string ErrorDescription
        {
            get { return _errDescr; }
        }

        #endregion
    }
}
