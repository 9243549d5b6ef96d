/*
 * Fetches quiz results from a web server or imports them from a CSV log, keeps them in the Results
 * and Abstracts lists, and writes reviews and HTML/PDF reports for them. Each server method builds
 * a URL from a path constant and query pairs through IServerUrl.GetWebAddress. A private overload
 * then sends that URL with an optional access token and parses the JSON answer with Json.NET.
 * Reading methods replace Results or Abstracts, or fill parts of a single result in place; writing
 * methods send a JSON body and on success mark the result as updated. The request and import
 * methods catch exceptions, log them and keep the text in _errMsg and _errDescr, which callers
 * read through HasError, ErrorMessage and ErrorDescription after a false or null return. The
 * client-side methods filter the loaded Results by SearchParams and turn results into report files
 * in the temp folder.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using QuizFaber.Common.Extensions;
using QuizFaber.Common.FileSystem;
using QuizFaber.Common.Processes;
using QuizFaber.Common.Utils;
using QuizFaber.Model.Quiz;
using QuizFaber.Model.Quiz.Options;
using QuizFaber.Model.Quiz.Results;
using QuizFaber.Utils;
using QuizFaber.Utils.HttpClient;
using Qmake;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace QuizFaber.Report
{
    /// <summary>
    /// Holds the loaded results, the current filters and the options; an instance is reused across
    /// calls, so each read overwrites whatever it loads.
    /// </summary>
    public class QmakeQuizReport
    {
        /// <summary>
        /// Relative endpoint paths; GetWebAddress combines each one with the server address and the
        /// query pairs built by the calling method.
        /// </summary>
        private const string PATH_READ_ABSTRACT = "/getresultsabstract";
        private const string PATH_GET_RESULTS = "/getresults";
        private const string PATH_GET_ANSWERS_RESULTS = "/getresultanswers";
        private const string PATH_GET_RESULT_DETAILS = "/getresultdetails";
        private const string PATH_EDIT_RESULT_DETAILS = "/editresultdetails";
        private const string PATH_EDIT_RESULT = "/editresult";
        private const string PATH_REPORT = "/report";
        private const string PATH_GET_REPORT = "/getreport";
        private const string PATH_GET_LOGGED_USERS = "/getloggedusers";
        private const string PATH_GET_QUESTIONS_TEXT = "/getquestionstext";

        /// <summary>
        /// Created once per instance: reportGenerator saves an HTML string as an HTML or PDF file,
        /// and htmlReportGenerator builds that HTML from a result when the result has no stored
        /// revision report.
        /// </summary>
        private ReportGenerator reportGenerator; 
        private HtmlReportGenerator htmlReportGenerator;

        /// <summary>
        /// ReadQuizResults replaces Results and ReadAbstracts replaces Abstracts, while ImportLog
        /// fills both lists row by row, one abstract per imported result.
        /// </summary>
        public List<QmakeQuizResults> Results { get; set; }
        public List<QmakeQuizAbstract> Abstracts { get; set; }
        /// <summary>
        /// SearchParams feeds both the server query in ReadQuizResults and the local filtering in
        /// ApplyFilters; ReportOptions.Anonymize decides whether loaded results receive an
        /// AnonymousId.
        /// </summary>
        public QmakeSearchResultParams SearchParams { get; set; }
        public QmakeQuizReportOptions ReportOptions { get; set; }

        /// <summary>
        /// _errMsg receives the out message of every HTTP call and the exception message on
        /// failure, so it follows the latest operation; _errDescr holds the full exception text, is
        /// set only in catch blocks, and nothing in this class resets it.
        /// </summary>
        protected string _errMsg;
        protected string _errDescr;

        /// <summary>
        /// Starts with empty lists, default search parameters and options, and no error.
        /// </summary>
        public QmakeQuizReport()
        {
            Results = new List<QmakeQuizResults>();
            Abstracts = new List<QmakeQuizAbstract>();
            SearchParams = new QmakeSearchResultParams();
            reportGenerator = new ReportGenerator();
            htmlReportGenerator = new HtmlReportGenerator();
            ReportOptions = new QmakeQuizReportOptions();            
            _errMsg = null;
            _errDescr = null;
        }

        /// <summary>
        /// Empties only the two lists; SearchParams, ReportOptions and the error fields keep their
        /// values.
        /// </summary>
        public void Clear()
        {
            Results.Clear();
            Abstracts.Clear();
        }

        #region QmakeWeb

        //---------------------------------------------------------------------
        /// <summary>
        /// Collegamento al web-server: legge la lista dei quiz (abstracts) senza token
        /// </summary>
        /// <param name="config">The server URL.</param>
        public bool ConnectToWebServer(IServerUrl config)
        {
            // A connection counts as successful when the abstract list can be read and parsed; no
            // access token is passed.
            return ReadAbstracts(config, null);
        }

        //---------------------------------------------------------------------
        /// <summary>
        /// Legge i risultati con i parametri di SearchParams, senza token
        /// </summary>
        /// <param name="config">The server URL.</param>
        public bool ReadQuizResults(IServerUrl config)
        {
            return ReadQuizResults(config, null);
        }

        //---------------------------------------------------------------------
        /// <summary>
        /// Legge il dettaglio di un risultato (risposte alle domande), senza token
        /// </summary>
        /// <param name="result">The requested result.</param>
        /// <param name="config">The server URL.</param>
        public bool ReadQuizResultDetails(QmakeQuizResults result, IServerUrl config, QmakeLanguage language)
        {
            // Uses ReportOptions.Anonymize and skips the per-answer reads; NotFound and Error both
            // become false, so callers that must tell them apart need the overload returning
            // QmakeReportResult.
            return ReadQuizResultDetails(result, config, language, null, ReportOptions.Anonymize, false) == QmakeReportResult.OK;
        }

        //---------------------------------------------------------------------
        /// <summary>
        /// Read the quiz list with minimal info (abstracts)
        /// </summary>
        /// <param name="config">The server URL.</param>
        public bool ReadAbstracts(IServerUrl config, string accessToken)
        {
            // No query pairs are added, so the abstract request carries no filters.
            string requestUrl = config.GetWebAddress(PATH_READ_ABSTRACT, null);
            return ReadAbstracts(requestUrl, accessToken);
        }
        //---------------------------------------------------------------------
        private bool ReadAbstracts(string requestUrl, string accessToken)
        {
            try
            {
                HttpClient httpClient = new HttpClient();
                // The body argument is null here, so only the URL and token go out; on failure the
                // message lands in _errMsg and the method falls through to return false.
                if (httpClient.ReadResponse(requestUrl, null, accessToken, out string responseBody, out HttpClientHeaders _, out _errMsg))
                {
                    // The list is replaced, not merged; a JSON body of null leaves Abstracts null.
                    this.Abstracts = JsonConvert.DeserializeObject<List<QmakeQuizAbstract>>(responseBody);
                    return true;
                }                
            }
            catch (Exception ex)
            {
                LOGS.WriteError(ex);
                _errMsg = ex.Message;
                _errDescr = ex.ToString();
            }
            return false;
        }

        //---------------------------------------------------------------------
        /// <summary>
        /// Read the quiz list with the parameters set in SearchParams
        /// </summary>
        /// <param name="config">The server URL.</param>
        public bool ReadQuizResults(IServerUrl config, string accessToken)
        {
            List<Tuple<string, string>> queryData = new List<Tuple<string, string>>();

            // Title and user are sent only when set; dates, marks and the row limit are always
            // sent, so SearchParams must hold usable values for them.
            if (!string.IsNullOrEmpty(SearchParams.QuizTitle))
            {
                queryData.Add(new Tuple<string, string>("title", SearchParams.QuizTitle));
            }

            if (!string.IsNullOrEmpty(SearchParams.QuizUser))
            {
                queryData.Add(new Tuple<string, string>("user", SearchParams.QuizUser));
            }

            // Dates use the invariant culture and the fixed pattern yyyy/MM/dd-HH:mm:ss, so the
            // query text does not depend on local calendar or separator settings.
            queryData.Add(new Tuple<string, string>("fromDate", SearchParams.FromDate.ToString("yyyy/MM/dd-HH:mm:ss", CultureInfo.InvariantCulture)));
            queryData.Add(new Tuple<string, string>("toDate", SearchParams.ToDate.ToString("yyyy/MM/dd-HH:mm:ss", CultureInfo.InvariantCulture)));
            queryData.Add(new Tuple<string, string>("fromMark", SearchParams.FromMark.ToString()));
            queryData.Add(new Tuple<string, string>("toMark", SearchParams.ToMark.ToString()));
            // top caps how many rows the server returns; ApplyFilters applies the same MaxResults
            // locally.
            queryData.Add(new Tuple<string, string>("top", SearchParams.MaxResults.ToString()));

            string requestUrl = config.GetWebAddress(PATH_GET_RESULTS, queryData);
            return ReadQuizResults(requestUrl, accessToken);
        }
        //---------------------------------------------------------------------
        private bool ReadQuizResults(string requestUrl, string accessToken)
        {            
            try
            {
                HttpClient httpClient = new HttpClient();
                if (httpClient.ReadResponse(requestUrl, null, accessToken, out var responseBody, out var _, out _errMsg))
                {
                    // Response dates are parsed with the pattern dd/MM/yyyy HH:mm, a different
                    // format from the one sent in the query. A null list makes the following
                    // OrderByDescending throw ArgumentNullException, which the catch turns into a
                    // false return.
                    this.Results = JsonConvert.DeserializeObject<List<QmakeQuizResults>>(responseBody,
                        new IsoDateTimeConverter { DateTimeFormat = "dd/MM/yyyy HH:mm" });                    
                    // Newest first by DateReceived; equal dates keep the server order because
                    // OrderByDescending is a stable sort.
                    this.Results = this.Results.OrderByDescending(r => r.DateReceived).ToList();
                    if (ReportOptions.Anonymize)
                    {
                        // The return value is that of AnonymizationResults, which always returns
                        // true.
                        return AnonymizationResults();
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                LOGS.WriteError(ex);
                _errMsg = ex.Message;
                _errDescr = ex.ToString();
            }
            return false;
        }
        //---------------------------------------------------------------------
        private List<QmakeQuizResultAnswer> ReadQuizAnswersResults(string requestUrl, string accessToken)
        {
            try
            {
                HttpClient httpClient = new HttpClient();
                if (httpClient.ReadResponse(requestUrl, null, accessToken, out var responseBody, out var _, out _errMsg))
                {
                    // Each answer list comes back ordered by AnswerNum.
                    List<QmakeQuizResultAnswer> lstResults = JsonConvert.DeserializeObject<List<QmakeQuizResultAnswer>>(responseBody);
                    if (lstResults != null)
                    {
                        return lstResults.OrderBy(o => o.AnswerNum).ToList();
                    }
                    // Null is returned only when the body parses to null; a failed request or an
                    // exception yields an empty list instead, so the two outcomes differ for
                    // callers.
                    return null;  // error!!
                }
            }
            catch (Exception ex)
            {
                LOGS.WriteError(ex);
                _errMsg = ex.Message;
                _errDescr = ex.ToString();
            }
            return new List<QmakeQuizResultAnswer>();
        }
        //---------------------------------------------------------------------
        private bool AnonymizationResults()
        {
            // Derives a pseudonym from the server id: with Id 42 the AnonymousId is
            // ANONYMIZE_BASE_VALUE + 42, so the same result gets the same number on every read and
            // distinct ids give distinct numbers.
            long startId = QmakeQuizReportOptions.ANONYMIZE_BASE_VALUE;
            foreach (QmakeQuizResults result in Results)
            {
                result.AnonymousId = startId + result.Id;
            }            
            return true;
        }

        //---------------------------------------------------------------------
        /// <summary>
        /// Read the quiz results (details) with answers of the questions 
        /// </summary>
        /// <param name="result">The requested result.</param>
        /// <param name="config">The server URL.</param>
        public QmakeReportResult ReadQuizResultDetails(QmakeQuizResults result, IServerUrl config, QmakeLanguage language, string accessToken, bool anonymize, bool readFull)
        {
            // The result is identified by its Id; anonymize=1 joins the query only when anonymize
            // is true.
            List<Tuple<string, string>> queryData = new List<Tuple<string, string>>();
            queryData.Add(new Tuple<string, string>("id", result.Id.ToString()));
            if (anonymize)
            {
                queryData.Add(new Tuple<string, string>("anonymize", "1"));
            }

            string requestUrl = config.GetWebAddress(PATH_GET_RESULT_DETAILS, queryData);
            // config is passed on because a full read builds one more URL for each answer item.
            return ReadQuizResultDetails(result, requestUrl, accessToken, language, config, readFull);
        }
        //---------------------------------------------------------------------
        private QmakeReportResult ReadQuizResultDetails(QmakeQuizResults result, string requestUrl, string accessToken, QmakeLanguage language, IServerUrl config, bool readFull)
        {
            try
            {
                HttpClient httpClient = new HttpClient();
                if (httpClient.ReadResponse(requestUrl, null, accessToken, out var responseBody, out var _, out _errMsg))
                {
                    // The given result is filled in place rather than a new object being returned.
                    QmakeResultDetails details = JsonConvert.DeserializeObject<QmakeResultDetails>(responseBody);
                    // Answers are sorted by QuestNum before the following steps run; a response
                    // without an Answers list makes OrderBy throw, and the method then returns
                    // Error.
                    result.Answers = details.Answers.OrderBy(o => o.QuestNum).ToList();
                    result.Revision = details.Revision;
                    // These three calls need Answers already assigned and run on every successful
                    // read, full or not.
                    result.NormalizeSelectedAnswers(language);
                    result.SetResponseFromScore();
                    result.SetValidExplanation(language);
                    // A full read issues one extra request per answer item, so 20 items mean 21
                    // requests in all. A failed item request leaves that item with an empty list
                    // but still ends in OK.
                    if (readFull)
                    {
                        foreach (QmakeQuizResultItem item in result.Answers)
                        {
                            // Compose the request uri
                            List<Tuple<string, string>> queryDataAnswers = new List<Tuple<string, string>>();
                            queryDataAnswers.Add(new Tuple<string, string>("id", item.Id.ToString()));
                            string requestUrlAnswers = config.GetWebAddress(PATH_GET_ANSWERS_RESULTS, queryDataAnswers);

                            item.Answers = ReadQuizAnswersResults(requestUrlAnswers, accessToken); // questions results details
                        }
                    }
                    return QmakeReportResult.OK;
                }
                else
                {
                    // GetStatus is checked only after a failed request, so NotFound means the
                    // server answered 404; any other failure falls through to Error.
                    if (httpClient.GetStatus == HttpStatusCode.NotFound)
                    {
                        return QmakeReportResult.NotFound;
                    }
                }
            }
            catch (Exception ex)
            {
                LOGS.WriteError(ex);
                _errMsg = ex.Message;
                _errDescr = ex.ToString();
            }
            return QmakeReportResult.Error;
        }

        //---------------------------------------------------------------------
        /// <summary>
        /// Write the quiz results details (only answers) for a specific quiz 
        /// </summary>
        /// <param name="result">The requested result.</param>
        /// <param name="config">The server URL.</param>
        public bool WriteQuizResultDetails(QmakeQuizResults result, IServerUrl config, string accessToken)
        {
            string requestUrl = config.GetWebAddress(PATH_EDIT_RESULT_DETAILS, null);
            return WriteQuizResultDetails(result, requestUrl, accessToken);
        }
        //---------------------------------------------------------------------
        private bool WriteQuizResultDetails(QmakeQuizResults result, string requestUrl, string accessToken)
        {
            bool bResult = false;
            try
            {                
                HttpClient httpClient = new HttpClient();
                // Only answers flagged HasChanged are sent. The query is deferred until
                // SerializeObject enumerates it, and with no changes an empty JSON array is still
                // sent.
                var itemAnswers = (from item in result.Answers
                        where item.HasChanged
                        select new
                        {
                            // A null or empty Feedback goes out as an empty string, so the
                            // property is always present in the JSON.
                            id = item.Id,
                            valid = item.Valid,
                            feedback = string.IsNullOrEmpty(item.Feedback) ? "" : item.Feedback,
                            score = item.Score,
                            maxScore = item.MaxScore,
                            minScore = item.MinScore,
                            points = item.Points
                        });

                bResult = httpClient.ReadResponse(requestUrl, JsonConvert.SerializeObject(itemAnswers), accessToken, out var responseBody, out var _, out _errMsg);
                if (bResult)
                {
                    // The change state is cleared through UpdateDetailsDone only after a
                    // successful request; after a failure it is left as is, so a later call sends
                    // the same answers again.
                    result.UpdateDetailsDone();
                }                
            }
            catch (Exception ex)
            {
                LOGS.WriteError(ex);
                _errMsg = ex.Message;
                _errDescr = ex.ToString();
            }
            return bResult;
        }

        //---------------------------------------------------------------------
        /// <summary>
        /// Write a quiz result that has benn manual corrected 
        /// </summary>
        /// <param name="result">The requested result.</param>
        /// <param name="config">The server URL.</param>
        public bool WriteQuizResult(QmakeQuizResults result, IServerUrl config, string accessToken)
        {
            string requestUrl = config.GetWebAddress(PATH_EDIT_RESULT, null);
            return WriteQuizResult(result, requestUrl, accessToken);
        }
        //---------------------------------------------------------------------
        private bool WriteQuizResult(QmakeQuizResults result, string requestUrl, string accessToken)
        {
            bool bResult = false;
            try
            {
                HttpClient httpClient = new HttpClient();
                // Sends the reviewed mark and points together with the four answer counts, renamed
                // to the JSON property names of the request, e.g. NumNotValutated goes out as
                // numOfQuestionsNotValutated.
                var responseData = new
                {
                    id = result.Id,
                    reviewMark = result.ReviewMark,
                    reviewPoints = result.ReviewPoints,
                    numOfCorrectAnswers = result.NumCorrectAnswers,
                    numOfWrongAnswers = result.NumWrongAnswers,
                    numOfQuestionsNotValutated = result.NumNotValutated,
                    numOfQuestionsUnanswered = result.NumNotAnswered
                };
                bResult = httpClient.ReadResponse(requestUrl, JsonConvert.SerializeObject(responseData), accessToken, out var responseBody, out var _, out _errMsg);
                if (bResult)
                {
                    // UpdateDone runs only after the request succeeds.
                    result.UpdateDone();
                }
            }
            catch (Exception ex)
            {
                LOGS.WriteError(ex);
                _errMsg = ex.Message;
                _errDescr = ex.ToString();
            }
            return bResult;
        }

        //---------------------------------------------------------------------
        /// <summary>
        /// Write a custom report (HTML string) on the cloud for a specific result 
        /// </summary>
        /// <param name="resultId">The result Id.</param>
        /// <param name="revision">The revision.</param>
        /// <param name="config">The server URL.</param>
        public bool WriteRevision(int resultId, QmakePageRevision revision, IServerUrl config, string accessToken)
        {
            string requestUrl = config.GetWebAddress(PATH_REPORT, null);
            return WriteRevision(resultId, revision, requestUrl, accessToken);
        }
        //---------------------------------------------------------------------
        private bool WriteRevision(int resultId, QmakePageRevision revision, string requestUrl, string accessToken)
        {
            bool bResult = false;
            try
            {
                HttpClient httpClient = new HttpClient();
                // Sends the HTML report with the charset and language needed to render it again;
                // unlike the other writers, no result object is updated afterwards.
                var responseData = new
                {
                    resultId = resultId,
                    report = revision.Report,
                    charset = revision.Charset,
                    language = revision.Language
                };
                bResult = httpClient.ReadResponse(requestUrl, JsonConvert.SerializeObject(responseData), accessToken, out var responseBody, out var _, out _errMsg);
            }
            catch (Exception ex)
            {
                LOGS.WriteError(ex);
                _errMsg = ex.Message;
                _errDescr = ex.ToString();
            }
            return bResult;
        }

        //---------------------------------------------------------------------
        /// <summary>
        /// Read a custom report from the cloud for a specific result 
        /// </summary>
        /// <param name="result">The result.</param>
        /// <param name="config">The server URL.</param>
        public bool ReadRevision(QmakeQuizResults result, IServerUrl config, string accessToken, bool anonymize)
        {
            List<Tuple<string, string>> queryData = new List<Tuple<string, string>>();
            // The query carries the result Id, plus anonymize=1 only when asked for.
            queryData.Add(new Tuple<string, string>("ID", result.Id.ToString()));
            if (anonymize)
            {
                queryData.Add(new Tuple<string, string>("anonymize", "1"));
            }
            string requestUrl = config.GetWebAddress(PATH_GET_REPORT, queryData);
            return ReadRevision(result, requestUrl, accessToken);
        }
        //---------------------------------------------------------------------
        private bool ReadRevision(QmakeQuizResults result, string requestUrl, string accessToken)
        {            
            try
            {
                HttpClient httpClient = new HttpClient();
                if (httpClient.ReadResponse(requestUrl, null, accessToken, out var responseBody, out var _, out _errMsg))
                {
                    // Replaces result.Revision with the server copy; SaveResultsPdfReport later
                    // prefers this report over generating one.
                    result.Revision = JsonConvert.DeserializeObject<QmakePageRevision>(responseBody);
                    return true;
                }
            }
            catch (Exception ex)
            {
                LOGS.WriteError(ex);
                _errMsg = ex.Message;
                _errDescr = ex.ToString();
            }
            return false;
        }

        //---------------------------------------------------------------------
        /// <summary>
        /// Read quiz questions text
        /// </summary>
        /// <param name="quizName">The quiz name.</param>
        /// <param name="config">The server URL.</param>
        public List<QmakeQuizTextQuestion> ReadQuestionsText(string quizName, IServerUrl config, string accessToken)
        {
            // The quiz is chosen by its name, not by a result id.
            List<Tuple<string, string>> queryData = new List<Tuple<string, string>>();
            queryData.Add(new Tuple<string, string>("quizName", quizName));
            string requestUrl = config.GetWebAddress(PATH_GET_QUESTIONS_TEXT, queryData);
            return ReadQuestionsText(requestUrl, accessToken);
        }
        //---------------------------------------------------------------------
        private List<QmakeQuizTextQuestion> ReadQuestionsText(string requestUrl, string accessToken)
        {
            // Stays null unless the request succeeds, so null means failure and the error fields
            // tell why.
            List<QmakeQuizTextQuestion> listQuestions = null;
            try
            {
                HttpClient httpClient = new HttpClient();
                if (httpClient.ReadResponse(requestUrl, null, accessToken, out var responseBody, out var _, out _errMsg))
                {
                    listQuestions = JsonConvert.DeserializeObject<List<QmakeQuizTextQuestion>>(responseBody);
                }
            }
            catch (Exception ex)
            {
                LOGS.WriteError(ex);
                _errMsg = ex.Message;
                _errDescr = ex.ToString();
            }
            return listQuestions;
        }

        #endregion

        #region QMAKE CLIENT

        //---------------------------------------------------------------------
        /// <summary>
        /// Import from a csv log file 
        /// Check log
        /// </summary>
        public bool ImportLogHasPassword(string logFilename, out bool hasEncryptedRows, out bool hasClearRows)
        {            
            // Scans the log only to classify its rows; nothing is added to Results, though Clear
            // still empties both lists first. An empty file returns true with both flags false.
            hasEncryptedRows = false;
            hasClearRows = false;
            string info;

            try
            {
                Clear();

                using (StreamReader sr = new StreamReader(logFilename, Encoding.Default))
                {
                    bool bLookForHeader = true;
                    bool bFirstRow = false;
                    while ((info = sr.ReadLine()) != null)
                    {
                        // The header line starts with vers,encrypt, in any letter case; only the
                        // first such line is treated as header, and lines read before it are
                        // parsed as data.
                        if (bLookForHeader && info.ToLower().StartsWith("vers,encrypt,"))
                        {
                            bLookForHeader = false;
                            bFirstRow = true;
                        }
                        else
                        {
                            QmakeQuizResults result = new QmakeQuizResults();
                            // A single row that cannot be parsed makes the whole check return
                            // false, with the flags left as set so far.
                            if (!result.ImportLogHasPassword(info, bFirstRow, out bool encrypted))
                            {
                                return false;
                            }
                            if (encrypted)
                            {
                                hasEncryptedRows = true;
                            }
                            else
                            {
                                hasClearRows = true;
                            }
                            // Once both kinds have been seen the answer cannot change, so reading
                            // stops early.
                            if (hasEncryptedRows && hasClearRows)
                            { 
                                break; 
                            }
                        }
                    }
                    return true;
                }                
            }
            catch (Exception ex)
            {
                LOGS.WriteError(ex);
                _errMsg = ex.Message;
                _errDescr = ex.ToString();
            }
            return false;
        }

        //---------------------------------------------------------------------
        /// <summary>
        /// Import from a csv log file 
        /// </summary>
        public bool ImportLog(string logFilename, string password, QmakeLanguage language, out int notImportedRows)
        {
            int numOfRow = 0;
            try
            {
                // Previously loaded results and abstracts are dropped before the import.
                Clear();

                using (StreamReader sr = new StreamReader(logFilename, Encoding.UTF8))
                {
                    string info;
                    bool bLookForHeader = true;
                    bool bFirstRow = false;

                    while ((info = sr.ReadLine()) != null)
                    {
                        if (bLookForHeader && info.ToLower().StartsWith("vers,encrypt,"))
                        {
                            bLookForHeader = false;
                            bFirstRow = true;
                        }
                        else
                        { 
                            QmakeQuizResults result = new QmakeQuizResults();
                            // Rows that fail to parse are skipped but still counted in numOfRow.
                            if (result.ImportLog(info, password, bFirstRow))
                            {
                                // Id is the 1-based position among data rows, skipped ones
                                // included: if the second data row fails, the third gets Id 3 and
                                // no result has Id 2.
                                result.Id = numOfRow + 1;
                                result.SetValidExplanation(language);
                                Results.Add(result);
                                // Each imported result gets a matching abstract whose title joins
                                // header name and title with " - ", the same form ApplyFilters
                                // accepts as a title filter.
                                var abstractQuiz = new QmakeQuizAbstract 
                                {
                                    Title = result.Header.Name + " - " + result.Header.Title, 
                                    User = result.UserName, 
                                    Date = result.DateCompleted, 
                                    Mark = result.FinalMark, 
                                    Points = result.GetPoints() 
                                };
                                Abstracts.Add(abstractQuiz);
                            }
                            numOfRow++;
                        }
                    }
                    // Both lists are reversed together, so the last row of the file comes first
                    // and Results[i] still matches Abstracts[i].
                    Results.Reverse();
                    Abstracts.Reverse();
                    // With 10 data rows and 8 imported, 2 are reported and the method returns
                    // false while the 8 stay loaded. After an exception notImportedRows is -1 and
                    // the rows read so far remain in the lists, not reversed.
                    notImportedRows = numOfRow - Results.Count;
                    return numOfRow == Results.Count;
                }
            }
            catch (Exception ex)
            {
                LOGS.WriteError(ex);
                _errMsg = ex.Message;
                _errDescr = ex.ToString();
            }
            notImportedRows = -1;
            return false;
        }

        //---------------------------------------------------------------------
        public List<QmakeQuizResults> ApplyFilters()
        {
            List<QmakeQuizResults> filteredResults = new List<QmakeQuizResults>();

            // Marks and dates are inclusive ranges on FinalMark and DateCompleted.
            filteredResults = Results.Where(x => x.FinalMark >= SearchParams.FromMark && x.FinalMark <= SearchParams.ToMark).ToList();
            filteredResults = filteredResults.Where(x => x.DateCompleted >= SearchParams.FromDate && x.DateCompleted <= SearchParams.ToDate).ToList();

            // && binds tighter than ||, so a result passes when its title contains the search
            // text, or when the search text contains both its title and its name. With name Q1 and
            // title Algebra, both "Alg" and "Q1 - Algebra" match; results without a title never
            // pass.
            if (!string.IsNullOrEmpty(SearchParams.QuizTitle))
            {
                // the title typed or preset (the quiz's title, or a part of it), or an entry of the list ("name - title")
                filteredResults = filteredResults.Where(x => !string.IsNullOrEmpty(x.Header.Title) && (x.Header.Title.Contains(SearchParams.QuizTitle) || SearchParams.QuizTitle.Contains(x.Header.Title)
                    && (!string.IsNullOrEmpty(x.Header.Name) && SearchParams.QuizTitle.Contains(x.Header.Name)))).ToList();
            }

            if (!string.IsNullOrEmpty(SearchParams.QuizUser))
            {
                // A UserName holding a comma is compared by its first part only, so "alpha,beta"
                // passes when the search text contains "alpha". The test is case-sensitive and
                // checks that the search text contains the stored value, not the reverse; a
                // UserLogin match is an alternative.
                filteredResults = filteredResults.Where(x => !string.IsNullOrEmpty(x.UserName) && SearchParams.QuizUser.Contains(x.UserName.Split(',').Length >= 2 ? x.UserName.Split(',')[0] : x.UserName)
                    || !string.IsNullOrEmpty(x.UserLogin) && SearchParams.QuizUser.Contains(x.UserLogin)).ToList();
            }

            // The row limit is applied last, after every filter, and keeps the current order of
            // Results.
            filteredResults = filteredResults.Take(SearchParams.MaxResults).ToList();

            return filteredResults;
        }

        //---------------------------------------------------------------------
        /// <summary>
        /// Open the html report of the result
        /// </summary>
        public bool OpenResultHtmlReport(string report, string charset, string language)
        {
            try
            {
                if (!string.IsNullOrEmpty(report))
                {
                    // Writes to the fixed name temp.html in the temp folder, so each call
                    // overwrites the previous file. An empty report returns false at once, and
                    // exceptions are only logged, not stored in the error fields.
                    string tempFolder = EnvironmentDirectory.GetTempFolder();
                    string processPath = WinUtility.GetExecutablePath();
                    if (reportGenerator.SaveHTML(processPath, report, charset, language, tempFolder, "temp.html"))
                    {
                        return ProcessHelper.OpenDocument(Path.Combine(tempFolder, "temp.html"));
                    }
                }
            }
            catch (Exception ex)
            {
                LOGS.WriteError(ex);
            }
            return false;
        }

        //---------------------------------------------------------------------
        /// <summary>
        /// Open the pdf report of the result
        /// </summary>
        public bool OpenResultPdfReport(string report, string charset, string language)
        {
            try
            {
                if (!string.IsNullOrEmpty(report))
                {
                    // Same flow as the HTML case, with temp.pdf and anonymize passed as false.
                    string tempFolder = EnvironmentDirectory.GetTempFolder();
                    string processPath = WinUtility.GetExecutablePath();
                    if (reportGenerator.SavePDF(processPath, report, charset, language, tempFolder, "temp.pdf", false))
                    {
                        return ProcessHelper.OpenDocument(Path.Combine(tempFolder, "temp.pdf"));
                    }
                }
            }
            catch (Exception ex)
            {
                LOGS.WriteError(ex);
            }
            return false;
        }

        //---------------------------------------------------------------------
        /// <summary>
        /// Save the selected results in PDF format
        /// </summary>
        public bool SaveResultsPdfReport(BackgroundWorker bgWorker, List<QmakeQuizResults> selectedResults, string exePath, string pathName, QmakeLanguage language, string charset, QmakeOptions options, bool anonymize, out List<QmakeQuizResults> resultsFailed)
        {
            // Collects the results whose HTML could not be generated or whose PDF could not be
            // saved; results skipped by cancellation are not added, so a cancelled run can still
            // return true.
            resultsFailed = new List<QmakeQuizResults>();

            int numReport = 0;
            foreach (QmakeQuizResults result in selectedResults)
            {
                // Cancellation is checked before each result, so the one in progress always
                // finishes.
                if (bgWorker.CancellationPending)
                {
                    break;
                }

                // UserLogin is preferred over UserName when it is set.
                string name = string.IsNullOrEmpty(result.UserLogin) ? result.UserName : result.UserLogin;
                // With anonymize the name relies on AnonymousId holding a value, as
                // ReadQuizResults sets it when ReportOptions.Anonymize is on; reading Value on an
                // empty nullable throws InvalidOperationException.
                string namePrint = anonymize ? result.AnonymousId.Value.ToString() : name;
                string pdfName;
                // Retakes get a four-digit counter: header name Q1, retake 3 and user u give
                // Q1_0003_u.pdf, while a single attempt gives Q1_u.pdf.
                if (result.NumOfRetake > 1)
                {
                    pdfName = $"{result.Header.Name}_{result.NumOfRetake.ToString().PadLeft(4, '0')}_{namePrint}.pdf";
                }
                else
                {
                    pdfName = $"{result.Header.Name}_{namePrint}.pdf";
                }
                // The name is made valid for the file system and stripped of spaces before use.
                pdfName = pdfName.GetValidFileName().RemoveAllSpaces();
                string tempFolder = EnvironmentDirectory.GetTempFolder();
                string report, curQuizLang, curCharset;
                // A stored revision report wins, together with its own language and charset;
                // otherwise full HTML is generated with the caller's language code and charset.
                if (result.Revision != null && result.Revision.Report != null)
                {
                    report = result.Revision.Report;
                    curQuizLang = result.Revision.Language;
                    curCharset = result.Revision.Charset;
                }
                else if (!htmlReportGenerator.ExportHTML(result, language, options, GenerationType.FULL, out report))
                {
                    // A generation failure still advances the progress counter, so the reported
                    // count matches the results processed.
                    resultsFailed.Add(result);
                    numReport++;
                    bgWorker.ReportProgress(numReport, "DLG_EXPORTING_RESULTS");
                    continue;
                }
                else
                {
                    curQuizLang = language.Code;
                    curCharset = charset;
                }

                // The PDF is written to the temp folder under pdfName and then copied into
                // pathName; PdfReportFileName is set only on success.
                if (!reportGenerator.SavePDF(exePath, report, curCharset, curQuizLang, tempFolder, pdfName, anonymize))
                {
                    resultsFailed.Add(result);
                }
                else
                {
                    result.PdfReportFileName = Path.Combine(pathName, pdfName);
                    Utility.CopyFile(Path.Combine(tempFolder, pdfName), result.PdfReportFileName);
                }

                numReport++;
                bgWorker.ReportProgress(numReport, "DLG_EXPORTING_RESULTS");
            }

            // True only when no processed result failed.
            return resultsFailed.Count == 0;
        }

        public bool HasError
        {
            get
            {
                // True when either field holds text; because _errDescr is never cleared here, one
                // exception keeps this true for the life of the instance, even after later
                // successful calls.
                return !string.IsNullOrEmpty(_errDescr) || !string.IsNullOrEmpty(_errMsg);
            }
        }

        public string ErrorMessage
        {
            get
            {                
                // Text from the latest HTTP call or caught exception.
                return _errMsg;
            }
        }

        public string ErrorDescription
        {
            get { return _errDescr; }
        }

        #endregion
    }    
}
