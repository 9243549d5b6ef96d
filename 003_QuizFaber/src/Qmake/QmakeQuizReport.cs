/*
 * Reads quiz results from a web server or from a local log file and filters them in memory. The
 * server paths return JSON: a list of abstracts, a list of results chosen by SearchParams, and the
 * answers and HTML report of one result. Each is fetched with a new HttpClient and deserialized
 * into Abstracts, Results or the given result. ImportLogHasPassword checks whether a log's rows
 * are encrypted before ImportLog parses them with a password into Results, adding one matching
 * Abstracts entry per row. Failures set the error message, plus the full exception text when an
 * exception was thrown.
 */
using QuizFaber.Common.Utils;
using QuizFaber.Model.Quiz;
using QuizFaber.Utils.HttpClient;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace QuizFaber
{
    public class QmakeQuizReport
    {
        private const String PATH_READ_ABSTRACT = "/getresultsabstract";
        private const String PATH_GET_RESULTS = "/getresults";
        private const String PATH_GET_RESULT_DETAILS = "/getresultdetails";

        protected String _errMsg;
        protected String _errDescr;

        /// <summary>
        /// Server reads assign new lists here, while the log imports clear and refill the existing
        /// ones.
        /// </summary>
        public List<QmakeQuizResults> Results { get; set; }
        public List<QmakeQuizAbstract> Abstracts { get; set; }

        public QmakeSearchResultParams SearchParams { get; set; }

        public QmakeQuizReport()
        {
            Results = new List<QmakeQuizResults>();
            Abstracts = new List<QmakeQuizAbstract>();
            SearchParams = new QmakeSearchResultParams();
            _errMsg = null;
            _errDescr = null;
        }
        public void Clear()
        {
            Results.Clear();
            Abstracts.Clear();
        }

        /// <summary>
        /// Only the abstract list is requested; the result is true when the server answered and the
        /// JSON was deserialized.
        /// </summary>
        public bool ConnectToWebServer(IServerUrl config)
        {
            String requestUrl = config.GetWebAddress(PATH_READ_ABSTRACT, null);

            return ReadAbstracts(requestUrl);
        }
        private bool ReadAbstracts(String requestUrl)
        {
            try
            {
                HttpClient client = new HttpClient();
                string responseStr;

                // On a failed request the client's message is written straight into the error
                // field; on success the whole abstract list is replaced.
                if (client.ReadResponse(requestUrl, out responseStr, out _errMsg))
                {
                    Abstracts = Newtonsoft.Json.JsonConvert.DeserializeObject<List<QmakeQuizAbstract>>(responseStr);
                    return true;
                }
            }
            catch (Exception e)
            {
                LOGS.WriteError(e);
                _errMsg = e.Message;
                _errDescr = e.ToString();
            }

            return false;
        }

        public bool ReadQuizResults(IServerUrl config)
        {
            List<Tuple<String, String>> queryParams = new List<Tuple<String, String>>();

            queryParams.Add(new Tuple<string, string>("title", SearchParams.QuizTitle));
            queryParams.Add(new Tuple<string, string>("user", SearchParams.QuizUser));
            // Dates are formatted with the invariant culture so the query has one fixed
            // yyyy/MM/dd-HH:mm:ss layout whatever the machine's culture. Marks and the result
            // limit use the current culture's ToString.
            queryParams.Add(new Tuple<string, string>("fromDate", SearchParams.FromDate.ToString("yyyy/MM/dd-HH:mm:ss", CultureInfo.InvariantCulture)));
            queryParams.Add(new Tuple<string, string>("toDate", SearchParams.ToDate.ToString("yyyy/MM/dd-HH:mm:ss", CultureInfo.InvariantCulture)));
            queryParams.Add(new Tuple<string, string>("fromMark", SearchParams.FromMark.ToString()));
            queryParams.Add(new Tuple<string, string>("toMark", SearchParams.ToMark.ToString()));
            queryParams.Add(new Tuple<string, string>("top", SearchParams.MaxResults.ToString()));
            String requestUrl = config.GetWebAddress(PATH_GET_RESULTS, queryParams);

            return ReadQuizResults(requestUrl);
        }
        private bool ReadQuizResults(String requestUrl)
        {
            try
            {
                HttpClient client = new HttpClient();
                string responseStr;

                if (client.ReadResponse(requestUrl, out responseStr, out _errMsg))
                {
                    Results = Newtonsoft.Json.JsonConvert.DeserializeObject<List<QmakeQuizResults>>(responseStr);
                    // Results are stored newest first by completion date.
                    Results = Results.OrderByDescending(r => r.DateCompleted).ToList();
                    return true;
                }
            }
            catch (Exception e)
            {
                LOGS.WriteError(e);
                _errMsg = e.Message;
                _errDescr = e.ToString();
            }

            return false;
        }

        /// <summary>
        /// Asks the server for one result by its id and fills that same object with its answers and
        /// HTML report.
        /// </summary>
        public bool ReadQuizResultDetails(QmakeQuizResults result, IServerUrl config, QmakeLanguage language)
        {
            List<Tuple<String, String>> queryParams = new List<Tuple<String, String>>();

            queryParams.Add(new Tuple<string, string>("id", result.Id.ToString()));
            String requestUrl = config.GetWebAddress(PATH_GET_RESULT_DETAILS, queryParams);

            return ReadQuizResultDetails(result, requestUrl, language);
        }
        private bool ReadQuizResultDetails(QmakeQuizResults result, String requestUrl, QmakeLanguage language)
        {
            try
            {
                HttpClient client = new HttpClient();
                string responseStr;

                if (client.ReadResponse(requestUrl, out responseStr, out _errMsg))
                {
                    ResultDetails details = Newtonsoft.Json.JsonConvert.DeserializeObject<ResultDetails>(responseStr);
                    result.Answers = details.Answers;
                    result.HtmlReport = details.Report;
                    // After loading, the selected answers are normalized and the explanations are
                    // set using the given language.
                    result.NormalizeSelectedAnswers(language);
                    result.SetValidExplanation(language);
                    return true;
                }
            }
            catch (Exception e)
            {
                LOGS.WriteError(e);
                _errMsg = e.Message;
                _errDescr = e.ToString();
            }

            return false;
        }

        /// <summary>
        /// Importa un file log
        /// </summary>
        public bool ImportLogHasPassword(string logFilename, out bool hasEncryptedRows, out bool hasClearRows)
        {
            // Reports whether the log holds encrypted rows, clear rows or both, and reads it with
            // the system default encoding. Reading stops once both kinds are found. A row that
            // fails to parse returns false at once, with the flags reflecting only the rows read
            // so far. Results is cleared, though no rows are added to it.
            hasEncryptedRows = false;
            hasClearRows = false;

            try
            {
                Results.Clear();
                using (System.IO.StreamReader file = new System.IO.StreamReader(logFilename, Encoding.Default))
                {
                    bool versFirstLine = true;
                    bool versFieldPass = false;
                    string s;
                    while ((s = file.ReadLine()) != null)
                    {
                        if (versFirstLine && s.ToLower().StartsWith("vers,encrypt,"))
                        {
                            versFirstLine = false;
                            versFieldPass = true;
                        }
                        else
                        {
                            QmakeQuizResults quizResult = new QmakeQuizResults();
                            bool isEncrypted;
                            if (!quizResult.ImportLogHasPassword(s, versFieldPass, out isEncrypted))
                                return false;
                            if (isEncrypted)
                                hasEncryptedRows = true;
                            else
                                hasClearRows = true;
                            if (hasEncryptedRows && hasClearRows)
                                break;
                        }
                    }
                    return true;
                }
            }
            catch (Exception e)
            {
                LOGS.WriteError(e);
                _errMsg = e.Message;
                _errDescr = e.ToString();
            }

            return false;
        }
        /// <summary>
        /// Parses each log row with the password into a result and an abstract; rows that fail are
        /// counted but skipped. With 5 data rows of which 4 parse, notImportedRows is 1 and the
        /// method returns false; after an exception it is -1.
        /// </summary>
        public bool ImportLog(string logFilename, string password, QmakeLanguage language, out int notImportedRows)
        {
            int nRows = 0;

            try
            {
                Results.Clear();
                Abstracts.Clear();
                using (System.IO.StreamReader file = new System.IO.StreamReader(logFilename, Encoding.UTF8))
                {
                    bool versFirstLine = true;
                    bool versFieldPass = false;
                    string s;
                    while ((s = file.ReadLine()) != null)
                    {
                        // A line starting with "vers,encrypt," is taken as the header and switches
                        // later rows to the versioned layout. Once a header has been seen, no
                        // further line is treated as one.
                        if (versFirstLine && s.ToLower().StartsWith("vers,encrypt,"))
                        {
                            versFirstLine = false;
                            versFieldPass = true;
                        }
                        else
                        {
                            QmakeQuizResults quizResult = new QmakeQuizResults();
                            if (quizResult.ImportLog(s, password, versFieldPass))
                            {
                                quizResult.SetValidExplanation(language);
                                
                                Results.Add(quizResult);

                                String name = "";
                                // For a user name holding a comma, such as "A,B", the abstract
                                // keeps only "A"; otherwise it keeps the whole name.
                                String[] names = quizResult.UserName.Split(',');
                                if (names.Length >= 2)
                                    name = names[0];
                                else
                                    name = quizResult.UserName;

                                QmakeQuizAbstract abstr = new QmakeQuizAbstract()
                                {
                                    Title = quizResult.Header.Name + " - " + quizResult.Header.Title,
                                    User = name,
                                    Date = quizResult.DateCompleted,
                                    Mark = quizResult.FinalMark
                                };

                                Abstracts.Add(abstr);
                            }
                            nRows++;
                        }
                    }
                    // Both lists are reversed together, so they stay aligned and the last rows of
                    // the log come first.
                    Results.Reverse();
                    Abstracts.Reverse();
                    notImportedRows = nRows - Results.Count;
                    return (nRows == Results.Count);
                }
            }
            catch (Exception e)
            {
                LOGS.WriteError(e);
                _errMsg = e.Message;
                _errDescr = e.ToString();
            }

            notImportedRows = -1;
            return false;
        }

        /// <summary>
        /// Returns a new list built from Results without changing it. Marks and completion dates
        /// must lie within the inclusive ranges, then the optional title and user tests apply, and
        /// at most MaxResults items are kept in their current order.
        /// </summary>
        public List<QmakeQuizResults> ApplyFilters()
        {
            List<QmakeQuizResults> output = new List<QmakeQuizResults>();

            output = this.Results.Where(x => 
            (x.FinalMark >= this.SearchParams.FromMark) && (x.FinalMark <= this.SearchParams.ToMark)
            ).ToList();

            output = output.Where(x => 
            (x.DateCompleted >= this.SearchParams.FromDate) && (x.DateCompleted <= this.SearchParams.ToDate)
            ).ToList();

            // The search text must contain both the quiz title and the quiz name, not the other
            // way round: a search of "Math - Algebra" keeps a result whose name is "Math" and
            // whose title is "Algebra".
            if(!String.IsNullOrEmpty(this.SearchParams.QuizTitle))
                output = output.Where(x =>
                (!String.IsNullOrEmpty(x.Header.Title) && (this.SearchParams.QuizTitle.Contains(x.Header.Title)))
                && (!String.IsNullOrEmpty(x.Header.Name) && (this.SearchParams.QuizTitle.Contains(x.Header.Name)))
                ).ToList();

            if (!String.IsNullOrEmpty(this.SearchParams.QuizUser))
            {
                // A result is kept when the search text contains the user's name (the part before
                // the first comma, if there is one) or the login.
                output = output.Where(x =>
                (!String.IsNullOrEmpty(x.UserName) && (this.SearchParams.QuizUser.Contains(x.UserName.Split(',').Length >= 2 ? x.UserName.Split(',')[0] : x.UserName)))
                || (!String.IsNullOrEmpty(x.UserLogin) && (this.SearchParams.QuizUser.Contains(x.UserLogin)))
                ).ToList();
            }

            // Take returns an empty list when MaxResults is zero or negative.
            output = output.Take(this.SearchParams.MaxResults).ToList();

            return output;
        }

        public bool HasError
        {
            get
            {
                return (!String.IsNullOrEmpty(_errDescr) || !String.IsNullOrEmpty(_errMsg));
            }
        }

        public String ErrorMessage
        {
            get { return _errMsg; }
        }

        public String ErrorDescription
        {
            get { return _errDescr; }
        }
    }
}
