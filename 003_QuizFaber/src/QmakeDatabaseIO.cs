/*
 * Moves quizzes between the in-memory quiz model and a quiz database reached through a
 * QmakeDBManager. It can also import selected questions from an Access file and store quiz
 * results. Write operations (DeleteQuiz, NewQuiz, ExportDB, ExportQuizResults) share one pattern:
 * open the connection, begin a transaction when the database is remote, do the work, then commit
 * or roll back through UpdateOrRejectChanges and close the connection. Reads (ImportDB) fill the
 * manager's rows for one quiz and copy the quiz, its categories, custom types, questions, answers
 * and slides into a QmakeScenario. Failures never throw to the caller; they set a false return
 * value plus the ErrorMessage and ErrorDescription text.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using QuizFaber.Model.Layouts;
using QuizFaber.Model.Questions;
using QuizFaber.Model.Quiz;
using QuizFaber.Model.Quiz.Results;
using QuizFaber_Database;

namespace QuizFaber.Database
{
    /// <summary>
    /// Public methods report success as a bool and leave the details in
    /// ErrorMessage/ErrorDescription. The helper import and export methods depend on the scenario
    /// fields set by the public method that calls them.
    /// </summary>
    public class QmakeDatabaseIO
    {
        #region Private fields

        /// <summary>
        /// Created once in the constructor and used for every call, so connection state and the
        /// filled rows persist across method calls on the same instance.
        /// </summary>
        private QmakeDBManager dbManager;

        /// <summary>
        /// Set by ExportDB before any export helper runs; ExportCustomQuestionTypes reads its
        /// Scenario instead of taking it as an argument.
        /// </summary>
        private QmakeImportExportQuizParams exportParams;
        /// <summary>
        /// Set by ImportDB; ImportCategory, ImportCustomQuestionType, ImportQuestion and the
        /// custom-answer branch of ImportAnswer all write into or read from it.
        /// </summary>
        private QmakeScenario importScenario;

        /// <summary>
        /// Short error text, paired with _errDescr; HasError is true when either is non-empty.
        /// </summary>
        private string _errMsg;
        /// <summary>
        /// Longer error detail: either the manager's ErrorDescription or the full exception text
        /// from e.ToString().
        /// </summary>
        private string _errDescr;

        #endregion

        #region Public Methods
        /// <summary>
        /// Starts with no import scenario; one is supplied later by ImportDB.
        /// </summary>
        public QmakeDatabaseIO()
        {
            dbManager = new QmakeDBManager();

            importScenario = null;
        }

        /// <summary>
        /// Clears any earlier error text first, so after a failed Open only the manager's own error
        /// is reported. The proxySettings argument is not read here; a null WebProxy is handed to
        /// Open.
        /// </summary>
        public bool ConnectDB(ServerDatabaseParameters dbParams, QuizFaber.Common.Net.ProxySettings proxySettings)
        {
            _errMsg = null;
            _errDescr = null;

            WebProxy webProxy = null;

            if (!dbManager.Open(dbParams, webProxy))
            {
                _errMsg = dbManager.ErrorMessage;
                _errDescr = dbManager.ErrorDescription;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Unlike ConnectDB, this does not clear older error text before closing, so an earlier
        /// error can still be visible after a successful close.
        /// </summary>
        public bool DisconnectDB()
        {
            if (!dbManager.Close())
            {
                _errMsg = dbManager.ErrorMessage;
                _errDescr = dbManager.ErrorDescription;
                return false;
            }

            return true;
        }

        public bool IsDBOpened()
        {
            return dbManager.IsOpened();
        }

        public bool IsDBRemote()
        {
            return dbManager.IsRemote();
        }

        /// <summary>
        /// Returns whatever quiz rows the manager currently exposes, with no connection handling of
        /// its own.
        /// </summary>
        public QuizFaber_Database.Dataset.QuizDB.QuizzesRow[] GetDbQuizzes()
        {
            return dbManager.GetQuizzes();
        }

        /// <summary>
        /// Follows the shared write pattern. status stays false if the database is not open or an
        /// exception occurs, and in that case UpdateOrRejectChanges rolls back.
        /// </summary>
        public bool DeleteQuiz(int quizID)
        {
            bool status = false;

            try
            {
                this.dbManager.OpenConnection();

                // The transaction is only used for remote databases; local changes are still
                // committed or rejected through UpdateChanges/RejectChanges.
                if (this.dbManager.IsRemote())
                    this.dbManager.BeginTransaction();

                if (this.dbManager.IsOpened())
                    status = this.dbManager.DeleteQuiz(quizID);

            }
            catch (Exception e)
            {
                this._errMsg = e.Message;
                this._errDescr = e.ToString();
            }

            // Runs after the try block so that changes are committed or rejected, and the
            // connection closed, whether or not an exception was caught.
            this.UpdateOrRejectChanges(status);

            this.dbManager.CloseConnection();

            return status;
        }

        /// <summary>
        /// Creates an empty quiz row and commits it. The new id is produced but not returned;
        /// success depends only on the manager returning a non-null row.
        /// </summary>
        public bool NewQuiz()
        {
            int quizID;
            bool success = false;

            try
            {
                this.dbManager.OpenConnection();

                if (this.dbManager.IsRemote())
                    this.dbManager.BeginTransaction();

                if (this.dbManager.IsOpened())
                    success = (this.dbManager.NewQuiz(out quizID) != null);
            }
            catch (Exception e)
            {
                this._errMsg = e.Message;
                this._errDescr = e.ToString();
            }

            this.UpdateOrRejectChanges(success);

            this.dbManager.CloseConnection();

            return success;
        }

        /// <summary>
        /// Called once at the end of each write operation. On success it writes pending row
        /// changes, then ends the remote transaction only if the write raised no database error; a
        /// write error is copied into the error fields instead. On failure it copies any database
        /// error, discards pending row changes, and aborts the remote transaction. Example: a
        /// remote NewQuiz that returned a row leads to UpdateChanges then EndTransaction.
        /// </summary>
        private void UpdateOrRejectChanges(bool status)
        {
            if (status)
            {
                this.dbManager.UpdateChanges();
                // HasDbError is read after UpdateChanges, so it reflects errors raised while
                // writing, not only earlier ones.
                if (!this.dbManager.HasDbError)
                {     
                    if (this.dbManager.IsRemote())
                        this.dbManager.EndTransaction();
                }
                else
                {
                    this._errMsg = this.dbManager.ErrorMessage;
                    this._errDescr = this.dbManager.ErrorDescription;
                }
            }
            else
            {
                // The manager's error is copied only when it has one. An exception message already
                // stored by the caller is kept otherwise.
                if (this.dbManager.HasDbError)
                {
                    this._errMsg = this.dbManager.ErrorMessage;
                    this._errDescr = this.dbManager.ErrorDescription;
                }
                this.dbManager.RejectChanges();
                if (this.dbManager.IsRemote())
                    this.dbManager.AbortTransaction();
            }
        }

        /// <summary>
        /// Reads the raw column by name and accepts both null and DBNull.Value. Callers use it to
        /// pick an empty string before touching the typed property of an optional column.
        /// </summary>
        public static bool IsDbNull(System.Data.DataRow row, string columnName)
        {
            return (row[columnName] == null || row[columnName] == DBNull.Value);
        }

        //Restituisce le domande+risposte del database DB, saranno salvate in una variabile importScenario
        public bool ImportDB(int quizID, QmakeScenario importScenario)
        {
            bool success = false;
            this._errMsg = null;
            this._errDescr = null;
            // Stored in the field so the private Import* helpers can add to the same scenario.
            this.importScenario = importScenario;

            try
            {
                if (this.dbManager.IsOpened())
                {
                    // FillQuiz loads this quiz's rows into the manager; if it fails, success stays
                    // false and the scenario is left unchanged.
                    if (this.dbManager.FillQuiz(quizID))
                    {
                        QuizFaber_Database.Dataset.QuizDB.QuizzesRow quizRow = this.dbManager.GetQuiz(quizID);

                        //Load general params
                        importScenario.Title = quizRow.Title;
                        // Optional text columns map to an empty string when null, so the scenario
                        // never receives null for these fields.
                        importScenario.IntroText = IsDbNull(quizRow, "IntroText") ? "" : quizRow.IntroText;
                        importScenario.EpilogueText = IsDbNull(quizRow, "EpiText") ? "" : quizRow.EpiText;
                        importScenario.Options.Profile.Author = IsDbNull(quizRow, "Author") ? "" : quizRow.Author;
                        importScenario.Options.Profile.Argument = IsDbNull(quizRow, "Argument") ? "" : quizRow.Argument;
                        importScenario.Options.Profile.Year = IsDbNull(quizRow, "Season") ? "" : quizRow.Season;
                        importScenario.QuizParams.QuizFileName = quizRow.Quizname;

                        //Load categories
                        importScenario.Categories.Clear();
                        // Categories and custom types are imported before questions. Custom
                        // answers look up their type by name in importScenario.CustomQst, so that
                        // list must already be filled.
                        foreach (QuizFaber_Database.Dataset.QuizDB.CategoriesRow catRow in this.dbManager.GetCategories(quizID))
                            ImportCategory(quizID, catRow);

                        //Load custom question types
                        importScenario.CustomQst.Clear();
                        foreach (QuizFaber_Database.Dataset.QuizDB.CustomQuestionTypesRow customRow in this.dbManager.GetCustomQuestionTypes(quizID))
                            ImportCustomQuestionType(quizID, customRow);

                        //Load questions
                        foreach (QuizFaber_Database.Dataset.QuizDB.QuestionsRow questionRow in this.dbManager.GetQuestions(quizID))
                            ImportQuestion(quizID, questionRow);

                        // Reached only if every row was copied without an exception; a throw
                        // part-way leaves the scenario partly filled and returns false.
                        success = true;
                    }
                }
            }
            catch (Exception e)
            {
                this._errMsg = e.Message;
                this._errDescr = e.ToString();
            }

            return success;
        }

        /// <summary>
        /// Copies one category row into a new Category; only Description is treated as nullable.
        /// </summary>
        private void ImportCategory(int quizID, QuizFaber_Database.Dataset.QuizDB.CategoriesRow catRow)
        {
            Category category = new Category();
            category.Name = catRow.CategoryName;
            category.Description = IsDbNull(catRow, "Description") ? "" : catRow.Description;
            category.MaxQuestForQuiz = catRow.MaxQuestForQuiz;
            category.IsRandom = catRow.IsRandom;

            this.importScenario.Categories.AddCategory(category);
        }

        /// <summary>
        /// Builds a CustomQuestionType from its row, then adds its parameters and head tags, both
        /// looked up by quiz id and the type's name.
        /// </summary>
        private void ImportCustomQuestionType(int quizID, QuizFaber_Database.Dataset.QuizDB.CustomQuestionTypesRow customRow)
        {
            CustomQuestionType customType = new CustomQuestionType();
            customType.Name = customRow.CustomName;
            customType.Description = customRow.Description;
            customType.Version = customRow.Version;
            customType.SubVersion = customRow.Subversion;
            // The icon is stored as a string and turned back into bytes with Encoding.Default.
            // ExportCustomQuestionTypes does the reverse conversion with the same encoding.
            customType.IconData = Encoding.Default.GetBytes(customRow.IconData);
            customType.IncludeConfirmButton = customRow.IncludeConfirmButton;
            customType.ValuateRightWrong = customRow.ValuateRightWrong;
            customType.MaxScore = customRow.MaxScore;
            customType.MinScore = customRow.MinScore;
            customType.JScriptCode = customRow.JscriptCode;
            customType.HtmlCode = customRow.HtmlCode;

            foreach (QuizFaber_Database.Dataset.QuizDB.CustomParametersRow row in this.dbManager.GetCustomParameters(quizID, customType.Name))
            {
                CustomParameter custParam = new CustomParameter();
                custParam.Name = row.ParamName;
                custParam.IsEncrypt = row.IsEncrypt;
                // The stored integer is cast straight to the enum, so the numbers in the database
                // must match CustomParameterType's values.
                custParam.Type = (CustomParameterType)row.Type;
                custParam.DefValue = row.DefValue;
                customType.Parameters.Add(custParam);
            }

            foreach (QuizFaber_Database.Dataset.QuizDB.CustomHeadTagsRow row in this.dbManager.GetCustomHeadTags(quizID, customType.Name))
            {
                CustomHeadTag customHead = new CustomHeadTag();
                customHead.FileName = row.FileName;
                customHead.Content = row.Content;
                customHead.ContentType = (HtmlHeadTagType)row.ContentType;

                // Each head tag goes into one list by its content type. CSS and JS have their own
                // lists, and any other value falls into MMItems.
                if (customHead.ContentType == HtmlHeadTagType.CSS_TYPE)
                {
                    customType.CssItems.Items.Add(customHead);
                }
                else if (customHead.ContentType == HtmlHeadTagType.JS_TYPE)
                {
                    customType.JsItems.Items.Add(customHead);
                }
                else
                {
                    customType.MMItems.Items.Add(customHead);
                }
            }

            this.importScenario.CustomQst.AddCustomQuestion(customType);
        }

        /// <summary>
        /// NewQuestion creates the question inside importScenario; the rest of the method fills it
        /// from the row. Answers and slides are then loaded by quiz id and the question's Num.
        /// </summary>
        private void ImportQuestion(int quizID, QuizFaber_Database.Dataset.QuizDB.QuestionsRow questionRow)
        {
            //Load question params
            Question question = this.importScenario.NewQuestion();
            question.Type = Question.GetTypeOfQuestion(questionRow.Type);
            question.CategoryName = questionRow.CategoryName;
            question.Text = questionRow.TextQuestion;
            // Weight is converted to int; Convert.ToInt32 would throw on a value outside the int
            // range, which ImportDB catches as a failure.
            question.Weight = Convert.ToInt32(questionRow.Weight);
            question.Include = questionRow.Include;
            question.TextFormat = (QmakeTextFormat)questionRow.TextFormat;
            question.SortAns = questionRow.SortAnswers;
            question.PutSeparator = questionRow.PutSeparator;
            question.TextAbove = IsDbNull(questionRow, "TextAbove") ? "" : questionRow.TextAbove;
            question.TextBelow = IsDbNull(questionRow, "TextBelow") ? "" : questionRow.TextBelow;
            question.Remark = IsDbNull(questionRow, "Remark") ? "" : questionRow.Remark;
            // The stored Timeout becomes the question's TimeToAnswer; ExportQuestion writes it
            // back the same way.
            question.TimeToAnswer = questionRow.Timeout;
            //Load answer and answeritem
            ImportAnswer(quizID, question);
            //Load slides
            ImportSlide(quizID, question);
        }

        /// <summary>
        /// Fills the answer object that the question already holds, chosen by question type. Types
        /// not listed here get no answer data. For choice, fill-gap and matching, a missing header
        /// row leaves the answer as it was created.
        /// </summary>
        private void ImportAnswer(int quizID, Question qst)
        {
            switch (qst.Type)
            {
                case QuestionType.QMAKE_MULTIANS:
                    {
                        //Load choice answer
                        QuizFaber_Database.Dataset.QuizDB.ChoiceAnswersRow choiceRow = this.dbManager.GetChoiceAnswer(quizID, qst.Num);
                        if (choiceRow == null)
                            break;
                        //Load choice answer items
                        QuizFaber_Database.Dataset.QuizDB.ChoiceAnswerItemsRow[] choiceItemsRow = this.dbManager.GetChoiceAnswerItems(quizID, qst.Num);
                        // The cast relies on qst.Answer already being a ChoiceAnswer for this
                        // question type; a different object would throw InvalidCastException.
                        ChoiceAnswer answer = (ChoiceAnswer)qst.Answer;
                        answer.SingleAns = choiceRow.SingleAns;
                        answer.Type = (ChoiceAnswerType)choiceRow.TypeOfAns;
                        foreach (QuizFaber_Database.Dataset.QuizDB.ChoiceAnswerItemsRow itemRow in choiceItemsRow)
                        {
                            // NewAnswerItem adds the item to the question's answer and returns it;
                            // the fields set afterwards are written into that added item.
                            ChoiceAnswerItem item = (ChoiceAnswerItem)qst.NewAnswerItem((QmakeTextFormat)itemRow.TextFormat);
                            item.Text = itemRow.Ans;
                            item.Hint = IsDbNull(itemRow, "Hint") ? "" : itemRow.Hint;
                            item.Remark = IsDbNull(itemRow, "Rem") ? "" : itemRow.Rem;
                            item.Correct = itemRow.RightAns;
                            item.PointsIn = itemRow.PointsIn;
                            item.PointsOut = itemRow.PointsOut;
                        }
                    }
                    break;
                case QuestionType.QMAKE_BOOLEAN:
                    {
                        // Boolean answers have no header row; each item row becomes one statement
                        // with its true/false value.
                        QuizFaber_Database.Dataset.QuizDB.BooleanAnswerItemsRow[] boolRow = this.dbManager.GetBooleanAnswer(quizID, qst.Num);
                        foreach (QuizFaber_Database.Dataset.QuizDB.BooleanAnswerItemsRow itemRow in boolRow)
                        {
                            BooleanItem item = (BooleanItem)qst.NewAnswerItem((QmakeTextFormat)itemRow.TextFormat);
                            item.Sentence = itemRow.Sentence;
                            item.IsTrue = itemRow.TrueAns;
                        }
                    }
                    break;
                case QuestionType.QMAKE_CUSTOMQST:
                    {
                        QuizFaber_Database.Dataset.QuizDB.CustomAnswersRow[] customRows = this.dbManager.GetCustomAnswer(quizID, qst.Num);
                        // All rows for one custom answer are expected to share the same
                        // CustomName, so only the first row's name is read.
                        if (customRows.Length > 0)
                        {
                            string customName = customRows[0].CustomName;

                            CustomAnswer customAns = (CustomAnswer)qst.Answer;
                            customAns.Name = customName;

                            CustomQuestionType customQst = this.importScenario.CustomQst.Find(customAns.Name);
                            // InitParams prepares the parameter list from the custom type
                            // definition. The stored values are then set by parameter name.
                            customAns.InitParams(customQst);

                            foreach (QuizFaber_Database.Dataset.QuizDB.CustomAnswersRow row in customRows)
                                customAns.SetParamValue(row.ParamName,
                                    row.ParamValue);
                        }
                    }
                    break;
                case QuestionType.QMAKE_FILLGAP:
                    {
                        // Only one fill-gap row per question is read; its phrase, format and gap
                        // type are copied onto the existing answer.
                        QuizFaber_Database.Dataset.QuizDB.FillGapAnswersRow fillGapRow = this.dbManager.GetFillGapAnswer(quizID, qst.Num);
                        if (fillGapRow == null)
                            break;
                        FillGapAnswer answer = (FillGapAnswer)qst.Answer;
                        answer.TextFormat = (QmakeTextFormat)fillGapRow.TextFormat;
                        answer.Phrase = fillGapRow.Phrase;
                        answer.Type = (FillGapAnswerType)fillGapRow.Type;
                    }
                    break;
                case QuestionType.QMAKE_MATCHING:
                    {
                        QuizFaber_Database.Dataset.QuizDB.MatchingAnswersRow matchingRow = this.dbManager.GetMatchingAnswer(quizID, qst.Num);
                        if (matchingRow == null)
                            break;
                        // Pair rows are read before the type is set. Each pair becomes one answer
                        // item, in the order the manager returns them.
                        QuizFaber_Database.Dataset.QuizDB.PairNamesRow[] pairNamesRow = this.dbManager.GetPairNames(quizID, qst.Num);
                        ((MatchingAnswer)qst.Answer).Type = (MatchingAnswerType)matchingRow.Type;
                        foreach (QuizFaber_Database.Dataset.QuizDB.PairNamesRow itemRow in pairNamesRow)
                        {
                            PairNames item = (PairNames)qst.NewAnswerItem((QmakeTextFormat)itemRow.TextFormat);
                            item.LeftItem = itemRow.LeftItem;
                            item.RightItem = itemRow.RightItem;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Replaces the question's slides with those stored for it. At most one linked document per
        /// slide is used: the first row returned.
        /// </summary>
        private void ImportSlide(int quizID, Question qst)
        {
            qst.QuestionSlides.Clear();
            foreach (QuizFaber_Database.Dataset.QuizDB.SlidesRow slideRow in this.dbManager.GetSlides(quizID, qst.Num))
            {
                Slide slide = new Slide();
                slide.Name = slideRow.SlideName;
                slide.Text = slideRow.Content;
                slide.TextFormat = (QmakeTextFormat)slideRow.TextFormat;
                slide.BeforeQuest = slideRow.BeforeQst;
                slide.IsExternal = slideRow.IsExternal;
                slide.HtmlFileName = slideRow.HtmlFileName;
                slide.SpeechFileName = slideRow.SpeechFileName;
                slide.Timeout = slideRow.Timeout;

                QuizFaber_Database.Dataset.QuizDB.SlideDocsRow[] slideDocRows = this.dbManager.GetSlideDocs(quizID, qst.Num, slideRow.SlideName);
                // A slide with no document rows keeps the Doc values it was created with.
                if (slideDocRows.Length > 0)
                {
                    QuizFaber_Database.Dataset.QuizDB.SlideDocsRow docRow = slideDocRows[0];

                    slide.Doc.DocFileName = docRow.DocFileName;
                    slide.Doc.LinkName = docRow.LinkName;
                }

                qst.QuestionSlides.AddSlide(slide);
            }
        }

        ////////////////////////////////////////////
        //Funzioni per Export di un quiz nel Database
        ////////////////////////////////////////////
        public bool ExportDB(int quizID, QmakeImportExportQuizParams exportParams)
        {
            bool success = false;
            short counter;
            QuizFaber_Database.Dataset.QuizDB.QuizzesRow quizRow;

            // Set by GetQuizRow to the question count stored before this export, so rows left over
            // from a longer earlier version can be deleted afterwards.
            int oldNumOfQuestions = 0;

            this.exportParams = exportParams;

            try
            {
                this.dbManager.OpenConnection();

                if (this.dbManager.IsRemote())
                    this.dbManager.BeginTransaction();

                if (this.dbManager.IsOpened())
                {
                    bool isNewDBQuiz;

                    // GetQuizRow creates the row when quizID is 0, so the id is reloaded from the
                    // returned row just below.
                    quizRow = GetQuizRow(quizID, out isNewDBQuiz, ref oldNumOfQuestions);
                    if (quizRow != null)
                    {
                        // Every later call uses the row's real id. For a new quiz this replaces
                        // the 0 passed in.
                        quizID = quizRow.QZ_ID;

                        //Save general params
                        quizRow.Title = exportParams.Scenario.Title;
                        quizRow.IntroText = exportParams.Scenario.IntroText;
                        quizRow.EpiText = exportParams.Scenario.EpilogueText;
                        // This is overwritten after the question loop with the number actually
                        // exported, which can be lower when some questions are excluded.
                        quizRow.NumQuestions = exportParams.Scenario.NumOfQuestions;
                        quizRow.Author = exportParams.Scenario.Options.Profile.Author;
                        quizRow.Argument = exportParams.Scenario.Options.Profile.Argument;
                        quizRow.Season = exportParams.Scenario.Options.Profile.Year;
                        quizRow.Quizname = exportParams.Scenario.QuizParams.QuizFileName;

                        //Save category
                        foreach (Category category in exportParams.Scenario.Categories.Items)
                        {
                            // A category is only added when the quiz does not already have one
                            // with that name; existing categories are not updated or removed.
                            if (!this.dbManager.ExistCategory(quizID, category.Name))
                                this.dbManager.AddCategory(quizID, category.Name, category.Description,
                                    category.MaxQuestForQuiz, category.IsRandom);
                        }

                        //Save custom type
                        ExportCustomQuestionTypes(quizID, isNewDBQuiz);

                        //Save question params
                        counter = 0;
                        foreach (Question question in exportParams.Scenario.Questions)
                        {
                            if (exportParams.IsIncluded(question.Num))
                            {
                                // counter + 1 is the new question number. The question, its
                                // answers and its slides all use this same number so their rows
                                // stay linked.
                                ExportQuestion(quizID, quizRow, question, (short)(counter + 1));

                                //Save answer and answeritem
                                ExportAnswers(quizID, question, (short)(counter + 1), isNewDBQuiz);

                                //Save slides
                                ExportSlides(quizID, question, (short)(counter + 1), isNewDBQuiz);

                                counter++;
                            }
                        }

                        // Stores the count of included questions, the same value used for the
                        // renumbering.
                        quizRow.NumQuestions = counter;

                        //Save potential anachronisms
                        if (oldNumOfQuestions > counter)
                        {
                            // Removes question rows past the new count. Example: 10 questions
                            // before and 7 exported deletes questions 8, 9 and 10.
                            for (int i = counter + 1; i <= oldNumOfQuestions; ++i)
                            {
                                this.dbManager.DeleteQuestion(quizID, (short)i);
                            }
                        }

                        // Set only when every step finished without an exception;
                        // UpdateOrRejectChanges then commits, otherwise it rolls back.
                        success = true;
                    }
                }
            }
            catch (Exception e)
            {
                this._errMsg = e.Message;
                this._errDescr = e.ToString();
            }

            UpdateOrRejectChanges(success);

            this.dbManager.CloseConnection();

            return success;
        }

        /// <summary>
        /// Returns the row to write into, or null if loading or creating it fails. For an existing
        /// quiz it also reports the old question count and updates the modified date. isNewDBQuiz
        /// tells the export helpers whether old child rows need deleting first.
        /// </summary>
        private QuizFaber_Database.Dataset.QuizDB.QuizzesRow GetQuizRow(int quizID, out bool isNewDBQuiz,
            ref int oldNumOfQuestions)
        {
            QuizFaber_Database.Dataset.QuizDB.QuizzesRow quizRow = null;

            if (quizID != 0)
            {
                //Is not a new quiz
                isNewDBQuiz = false;

                // The quiz's rows must be filled into the manager before GetQuiz can return its
                // row.
                if (!dbManager.FillQuiz(quizID))
                    return null;

                quizRow = dbManager.GetQuiz(quizID);
                if (quizRow == null)
                    return null;

                oldNumOfQuestions = quizRow.NumQuestions;
            }
            else
            {
                //Is a new quiz
                isNewDBQuiz = true;

                // quizID here is a local copy; the new id only reaches ExportDB through the
                // returned row's QZ_ID.
                quizRow = this.dbManager.NewQuiz(out quizID);
                if (quizRow == null)
                    return null;
            }

            if (!isNewDBQuiz)
            {
                //Update modified date field
                quizRow = this.dbManager.UpdateModifiedDate(quizID);
                if (quizRow == null)
                    return null;
            }

            return quizRow;
        }

        /// <summary>
        /// Reuses the stored question row with this number when one exists and creates it
        /// otherwise. It then overwrites every field from the model, including an Html version of
        /// the text.
        /// </summary>
        private void ExportQuestion(int quizID, QuizFaber_Database.Dataset.QuizDB.QuizzesRow quizRow, Question qst, short questNum)
        {
            QuizFaber_Database.Dataset.QuizDB.QuestionsRow questRow;

            // ExportDB passes the id read back from the row, so this branch is taken for both new
            // and existing quizzes whenever that id is non-zero.
            if (quizID != 0)
            {
                //Not a new quiz. A question row already exists in db
                questRow = this.dbManager.GetQuestion(quizID, questNum);
                if (questRow == null)
                    questRow = this.dbManager.NewQuestion(quizRow, questNum, qst.CategoryName);
            }
            else
            {
                //New quiz. Create new row to db
                questRow = this.dbManager.NewQuestion(quizRow, questNum, qst.CategoryName);
            }

            questRow.CategoryName = qst.CategoryName;
            questRow.TextQuestion = qst.Text;
            // Enum values are stored as 16-bit integers; ImportQuestion and the Import* casts read
            // them back as the same numbers.
            questRow.Type = Convert.ToInt16((int)qst.Type);
            questRow.Weight = qst.Weight;
            questRow.Include = qst.Include;
            questRow.TextFormat = Convert.ToInt16((int)qst.TextFormat);
            questRow.SortAnswers = qst.SortAns;
            questRow.TextAbove = qst.TextAbove;
            questRow.TextBelow = qst.TextBelow;
            questRow.Remark = qst.Remark;
            questRow.Timeout = qst.TimeToAnswer;
            questRow.PutSeparator = qst.PutSeparator;
            // Html holds the text converted by ConvertString according to its format, next to the
            // original text.
            questRow.Html = ConvertString(qst.Text, qst.TextFormat);
        }

        /// <summary>
        /// For an existing quiz, all answer rows of this question number are deleted and then
        /// written again. Items are numbered 1, 2, 3 in the order the answer lists them.
        /// </summary>
        private void ExportAnswers(int quizID, Question qst, short questNum, bool isNewDBQuiz)
        {
            if (!isNewDBQuiz)
                dbManager.DeleteAnswers(quizID, questNum);

            switch (qst.Type)
            {
                case QuestionType.QMAKE_MULTIANS:
                    {
                        ChoiceAnswer choiceAnswer = (ChoiceAnswer)qst.Answer;

                        QuizFaber_Database.Dataset.QuizDB.ChoiceAnswersRow choiceRow = this.dbManager.AddChoiceAnswer(quizID, questNum);
                        choiceRow.SingleAns = choiceAnswer.SingleAns;
                        choiceRow.TypeOfAns = Convert.ToInt16((int)choiceAnswer.Type);

                        short itemNum = 1;
                        foreach (ChoiceAnswerItem item in ((Answer)choiceAnswer).Items())
                        {
                            // Each item row is keyed by quiz, question number and item number;
                            // itemNum starts at 1 for every question.
                            QuizFaber_Database.Dataset.QuizDB.ChoiceAnswerItemsRow scelteRow = this.dbManager.AddChoiceAnswerItem(quizID, questNum, itemNum);
                            scelteRow.TextFormat = Convert.ToInt16((int)((AnswerItem)item).TextFormat);
                            scelteRow.Ans = item.Text;
                            scelteRow.RightAns = item.Correct;
                            scelteRow.Hint = item.Hint;
                            scelteRow.Rem = item.Remark;
                            scelteRow.PointsIn = item.PointsIn;
                            scelteRow.PointsOut = item.PointsOut;
                            // The item's Html column is converted from its own text format, which
                            // can differ from the question's.
                            scelteRow.Html = ConvertString(item.Text, ((AnswerItem)item).TextFormat);
                            itemNum++;
                        }
                    }
                    break;
                case QuestionType.QMAKE_BOOLEAN:
                    {
                        BooleanAnswer booleanAnswer = (BooleanAnswer)qst.Answer;

                        short itemNum = 1;
                        foreach (BooleanItem item in ((Answer)booleanAnswer).Items())
                        {
                            QuizFaber_Database.Dataset.QuizDB.BooleanAnswerItemsRow boolRow = this.dbManager.AddBooleanAnswer(quizID, questNum, itemNum);
                            boolRow.Sentence = item.Sentence;
                            boolRow.TrueAns = item.IsTrue;
                            boolRow.TextFormat = Convert.ToInt16((int)((AnswerItem)item).TextFormat);
                            boolRow.Html = ConvertString(item.Sentence, ((AnswerItem)item).TextFormat);
                            itemNum++;
                        }
                    }
                    break;
                case QuestionType.QMAKE_CUSTOMQST:
                    {
                        CustomAnswer customAnswer = (CustomAnswer)qst.Answer;
                        // One row per parameter, keyed by the custom type name and parameter name,
                        // holding only the value; the parameter definitions are written by
                        // ExportCustomQuestionTypes.
                        foreach (CustomAnswerItem item in customAnswer.Params)
                        {
                            QuizFaber_Database.Dataset.QuizDB.CustomAnswersRow row = this.dbManager.AddCustomAnswer(quizID,
                               questNum, customAnswer.Name, item.ParamName);

                            row.ParamValue = item.ParamValue;
                        }
                    }
                    break;
                case QuestionType.QMAKE_FILLGAP:
                    {
                        FillGapAnswer fillGapAnswer = (FillGapAnswer)qst.Answer;
                        QuizFaber_Database.Dataset.QuizDB.FillGapAnswersRow fillGapRow = this.dbManager.AddFillGapAnswer(quizID, questNum);
                        fillGapRow.Phrase = fillGapAnswer.Phrase;
                        fillGapRow.Type = Convert.ToInt16((int)fillGapAnswer.Type);
                        fillGapRow.TextFormat = Convert.ToInt16((int)fillGapAnswer.TextFormat);
                        // Fill-gap has a single row per question, so there is no item counter
                        // here.
                        fillGapRow.Html = ConvertString(fillGapAnswer.Phrase, fillGapAnswer.TextFormat);
                    }
                    break;
                case QuestionType.QMAKE_MATCHING:
                    {
                        MatchingAnswer matchArray = (MatchingAnswer)qst.Answer;
                        QuizFaber_Database.Dataset.QuizDB.MatchingAnswersRow matchings = this.dbManager.AddMatchingAnswer(quizID, questNum);
                        matchings.Type = Convert.ToInt16((int)matchArray.Type);

                        short itemNum = 1;
                        foreach (PairNames item in ((Answer)matchArray).Items())
                        {
                            QuizFaber_Database.Dataset.QuizDB.PairNamesRow pair = this.dbManager.AddPairNames(quizID, questNum, itemNum);
                            pair.LeftItem = item.LeftItem;
                            pair.RightItem = item.RightItem;
                            pair.TextFormat = Convert.ToInt16((int)((AnswerItem)item).TextFormat);
                            // Only the left item is converted into the Html column; the right item
                            // is stored as plain RightItem.
                            pair.Html = ConvertString(item.LeftItem, ((AnswerItem)item).TextFormat);
                            itemNum++;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// For an existing quiz, the stored custom question types are deleted first and then
        /// written again from the scenario. The Exist checks skip a type, parameter or head tag
        /// whose name or file name was already written for this quiz.
        /// </summary>
        private void ExportCustomQuestionTypes(int quizID, bool isNewDBQuiz)
        {
            if (!isNewDBQuiz)
                dbManager.DeleteCustomQuestion(quizID);

            foreach (CustomQuestionType customType in exportParams.Scenario.CustomQst.Items)
            {
                if (!dbManager.ExistCustomType(quizID, customType.Name))
                {
                    string iconData = "";
                    if (customType.IconData != null)
                        iconData = Encoding.Default.GetString(customType.IconData);

                    dbManager.AddCustomQuestionType(quizID, customType.Name, customType.Description,
                    customType.Version, customType.SubVersion, iconData, customType.IncludeConfirmButton,
                    customType.ValuateRightWrong, customType.MaxScore, customType.MinScore,
                    customType.JScriptCode, customType.HtmlCode);
                }

                foreach (CustomParameter param in customType.Parameters)
                {
                    if (!this.dbManager.ExistCustomParam(quizID, customType.Name, param.Name))
                        dbManager.AddCustomParameter(quizID, customType.Name, param.Name, param.IsEncrypt,
                            Convert.ToInt32(param.Type), param.DefValue);
                }

                //CSS
                foreach (CustomHeadTag HeadTag in customType.CssItems.Items)
                {
                    if (!this.dbManager.ExistCustomHeadTag(quizID, customType.Name, HeadTag.FileName))
                        dbManager.AddCustomHeadTags(quizID, customType.Name, HeadTag.FileName,
                            HeadTag.Content, Convert.ToInt32(HeadTag.ContentType));
                }

                //JS
                foreach (CustomHeadTag HeadTag in customType.JsItems.Items)
                {
                    if (!this.dbManager.ExistCustomHeadTag(quizID, customType.Name, HeadTag.FileName))
                        dbManager.AddCustomHeadTags(quizID, customType.Name, HeadTag.FileName,
                            HeadTag.Content, Convert.ToInt32(HeadTag.ContentType));
                }

                //MM
                foreach (CustomHeadTag row in customType.MMItems.Items)
                {
                    if (!this.dbManager.ExistCustomHeadTag(quizID, customType.Name, row.FileName))
                        dbManager.AddCustomHeadTags(quizID, customType.Name, row.FileName,
                            row.Content, Convert.ToInt32(row.ContentType));
                }
            }
        }

        /// <summary>
        /// Slides for the whole quiz are deleted only once, when the first exported question
        /// (number 1) is written, so later questions in the same export do not remove slides
        /// already written.
        /// </summary>
        private void ExportSlides(int quizID, Question qst, short questNum, bool isNewDBQuiz)
        {
            if (!isNewDBQuiz && questNum == 1)
                dbManager.DeleteSlides(quizID);

            foreach (Slide slide in qst.QuestionSlides.Items)
            {
                // A slide name that already exists for this question is skipped, so the first
                // slide with a given name wins.
                if (!dbManager.ExistSlide(quizID, questNum, slide.Name))                
                    dbManager.AddSlide(quizID, questNum, slide.Name, slide.Text, Convert.ToInt16((int)slide.TextFormat),
                        slide.BeforeQuest, slide.IsExternal, slide.HtmlFileName, slide.SpeechFileName, slide.Timeout);


                // A document link is stored only when the slide names a document file.
                if (!string.IsNullOrEmpty(slide.Doc.DocFileName))
                {
                    if (!dbManager.ExistSlideDoc(quizID, questNum, slide.Name, slide.Doc.DocFileName))
                        dbManager.AddSlideDoc(quizID, questNum, slide.Name, slide.Doc.DocFileName,
                            slide.Doc.LinkName);
                }
            }
        }

        /// <summary>
        /// Produces the Html column value from text in the given format: plain text is kept, RTF
        /// goes through RtfToTextBasic, HTML goes through HTMLToHTML. Any other format value leaves
        /// the result as an empty string.
        /// </summary>
        private string ConvertString(string textToConvert, QmakeTextFormat textFormat)
        {
            string textConverted = "";

            switch (textFormat)
            {
                case QmakeTextFormat.QMAKE_TXT_TEXT:
                    textConverted = textToConvert;
                    break;

                case QmakeTextFormat.QMAKE_TXT_RTF:
                    textConverted = QuizFaber.Common.Utils.Utility.RtfToTextBasic(textToConvert);
                    break;
                case QmakeTextFormat.QMAKE_TXT_HTML:
                    QuizFaber.Common.Utils.Utility.HTMLToHTML(textToConvert, out textConverted);
                    break;
            }

            return textConverted;
        }

        ////////////////////////////////////////////
        //Funzioni per Import del file Access
        ////////////////////////////////////////////
        public bool OpenImportFile(String accessFileName, QmakeScenario accessScenario)
        {
            this._errMsg = null;
            this._errDescr = null;

            if (this.dbManager.OpenImportFile(accessFileName))
            {
                QuizFaber_Database.Dataset.ImportDB.DomandeRow domandaRow;
                foreach (QuizFaber_Database.Dataset.ImportDB.DomandeRow row in this.dbManager.GetDomande())
                {
                    domandaRow = row;
                    // Rows with selezione false are skipped entirely, including their answers.
                    if (domandaRow.selezione)
                        ImportDomanda(accessScenario, domandaRow);
                }
                this.dbManager.DestroyImport();

                return true;
            }
            else
            {
                this._errMsg = this.dbManager.ErrorMessage;
                this._errDescr = this.dbManager.ErrorDescription;

                return false;
            }
        }

        /// <summary>
        /// Every imported question goes into the standard category with text format 0; the stored
        /// tipo is mapped to a question type by GetTypeOfQuestion.
        /// </summary>
        private void ImportDomanda(QmakeScenario accessScenario, QuizFaber_Database.Dataset.ImportDB.DomandeRow domandaRow)
        {
            // L'enumerator corrisponde con il valore del tipo in Access
            Question question = accessScenario.NewQuestion();
            question.Type = Question.GetTypeOfQuestion(domandaRow.tipo);
            question.CategoryName = Category.STANDARD_CAT;
            question.Text = domandaRow.domanda;
            question.Weight = Convert.ToInt32(domandaRow.peso);
            question.TextFormat = 0;

            // Answers are looked up by the Access question id, not by the question's Num in the
            // scenario.
            ImportRisposte(accessScenario, domandaRow.id_domanda, question);
        }

        /// <summary>
        /// Turns the answer rows of one Access question into answer items, using text format 0
        /// throughout. A null answer array leaves the question without answers, and question types
        /// not listed get none.
        /// </summary>
        private void ImportRisposte(QmakeScenario accessScenario, int id_domanda, Question qst)
        {
            QuizFaber_Database.Dataset.ImportDB.RisposteRow[] risposte = this.dbManager.GetRisposte(id_domanda);
            if (risposte == null)
                return;

            switch (qst.Type)
            {
                case QuestionType.QMAKE_MULTIANS:
                    ChoiceAnswer scelta = (ChoiceAnswer)qst.Answer;
                    // Imported choice questions are always multiple-answer with the right/wrong
                    // answer type; each row's corretta flag marks the correct items.
                    scelta.SingleAns = false;
                    scelta.Type = ChoiceAnswerType.QMAKE_ANS_TYPE_RW;
                    foreach (QuizFaber_Database.Dataset.ImportDB.RisposteRow row in risposte)
                    {
                        ChoiceAnswerItem item = (ChoiceAnswerItem)qst.NewAnswerItem(0);
                        item.Text = row.risposta;
                        item.Correct = row.corretta;
                    }
                    break;
                case QuestionType.QMAKE_BOOLEAN:
                    foreach (QuizFaber_Database.Dataset.ImportDB.RisposteRow row in risposte)
                    {
                        BooleanItem item = (BooleanItem)qst.NewAnswerItem(0);
                        item.Sentence = row.risposta;
                        item.IsTrue = row.corretta;
                    }
                    break;
                case QuestionType.QMAKE_FILLGAP:
                    // A fill-gap answer is built only when there is exactly one row. corretta then
                    // picks the hidden gap type when true and the open type when false.
                    if (risposte.Length == 1)
                    {
                        QuizFaber_Database.Dataset.ImportDB.RisposteRow row = risposte[0];
                        FillGapAnswer fillGapAns = (FillGapAnswer)qst.Answer;
                        fillGapAns.TextFormat = 0;
                        fillGapAns.Phrase = row.risposta;
                        fillGapAns.Type = row.corretta ? FillGapAnswerType.QMAKE_FILLGAP_TYPE_HIDE :
                            FillGapAnswerType.QMAKE_FILLGAP_TYPE_OPEN;
                    }
                    break;
                case QuestionType.QMAKE_MATCHING:
                    ((MatchingAnswer)qst.Answer).Type = MatchingAnswerType.QMAKE_MATCHING_TYPE_TEXT;
                    foreach (QuizFaber_Database.Dataset.ImportDB.RisposteRow row in risposte)
                    {
                        PairNames item = (PairNames)qst.NewAnswerItem(0);
                        // The text is split on either ';' or ','. Only a result with exactly two
                        // parts fills the pair: "cat;animal" gives left "cat" and right "animal".
                        // A value like "a,b,c" gives three parts, so the item is still added but
                        // left empty.
                        string[] resultsArray = row.risposta.Split(';', ',');
                        if (resultsArray.Length == 2)
                        {
                            item.LeftItem = resultsArray[0];
                            item.RightItem = resultsArray[1];
                        }
                    }
                    break;
            }
        }
    
        /// <summary>
        /// Saves a batch of quiz results in one connection and transaction. A result with the same
        /// completion date, user name and login as a stored one is skipped and counted in
        /// numOfDuplicatedResults. The first save that fails stops the loop and causes the batch to
        /// be rolled back.
        /// </summary>
        public bool ExportQuizResults(List<QmakeQuizResults> results, out int numOfDuplicatedResults)
        {
            bool success = false;
            // Records whether the connection was already closed, so the catch block does not
            // commit or close a second time.
            bool closed = false;
            numOfDuplicatedResults = 0;

            try
            {
                this.dbManager.OpenConnection();

                if (this.dbManager.IsRemote())
                    this.dbManager.BeginTransaction();

                if (this.dbManager.IsOpened())
                {
                    // Starts true so that an empty list, or a batch made only of duplicates, still
                    // commits and reports success.
                    success = true;

                    foreach (QmakeQuizResults row in results)
                    {
                        // The duplicate check uses only date, user name and login, so two
                        // different results sharing all three count as one.
                        if (!this.dbManager.ExistQuizResultsByDateAndByUser(row.DateCompleted, row.UserName,
                            row.UserLogin))
                        {
                            if (!this.dbManager.SaveQuizResults(row))
                            {
                                success = false;
                                break;
                            }
                        }
                        else
                        {
                            numOfDuplicatedResults++;
                        }
                    }

                    // Commit or rollback happens before the connection is closed; the error flags
                    // are read after closing so errors raised by either step are included.
                    UpdateOrRejectChanges(success);

                    this.dbManager.CloseConnection();
                    closed = true;

                    // Even after a successful commit, any database or general error on the manager
                    // turns the result into failure and copies its text.
                    if (this.dbManager.HasDbError || this.dbManager.HasError)
                    {
                        success = false;
                        this._errMsg = this.dbManager.ErrorMessage;
                        this._errDescr = this.dbManager.ErrorDescription;
                    }
                }
            }
            catch (Exception e)
            {
                success = false;
                // If the exception came before the normal close, the batch is rolled back and the
                // connection closed here; after the close only the error text is set.
                if (!closed)
                {
                    UpdateOrRejectChanges(false);
                    this.dbManager.CloseConnection();
                }
                this._errMsg = e.Message;
                this._errDescr = e.ToString();
            }

            return success;
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Reflects the most recent stored error text. Only ConnectDB, ImportDB and OpenImportFile
        /// clear it at their start; other methods only ever overwrite it.
        /// </summary>
        public bool HasError
        {
            get { return (!String.IsNullOrEmpty(_errDescr) || !String.IsNullOrEmpty(_errMsg)); }
        }

        /// <summary>
        /// The setter lets callers clear or replace the stored message, for example before an
        /// operation that does not reset it itself.
        /// </summary>
        public string ErrorMessage
        {
            get { return _errMsg; }
            set { _errMsg = value; }
        }

        public string ErrorDescription
        {
            get { return _errDescr; }
            set { _errDescr = value; }
        }

        #endregion
    }
}
