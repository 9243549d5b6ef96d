/*
 * Connects to Google Spreadsheets through the GData API to set up a quiz-report sheet and to read
 * submitted quiz results back from it. ConnectToCloud opens the spreadsheet service and caches the
 * titles of the available spreadsheets. GetQuizzesTitle and ReadQuizResults work only after the
 * service is open, and they read the worksheet named "DATA". CreateNewSpreadSheet turns the first
 * worksheet of an existing spreadsheet into that "DATA" sheet and writes its header row. Failures
 * are recorded in the inherited _errMsg/_errDescr fields rather than thrown, and SetProxy supplies
 * the proxy configuration used when the service connects.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Google.GData.Client;
using Google.GData.Spreadsheets;

using QuizFaber.Utils.HttpClient;

namespace QuizFaber.GoogleApps
{
    public class QmakeQuizReport: GoogleAPIBase
    {
        #region private member variable
        /// <summary>
        /// Rows parsed by the last ReadQuizResults call that found the "DATA" sheet; null until
        /// then.
        /// </summary>
        private List<QmakeResults> results;
        /// <summary>
        /// Spreadsheet titles cached by ConnectToCloud; null until a connection succeeds.
        /// </summary>
        private List<string> spreadsheetsTitle;
        /// <summary>
        /// True only after ReadAll returned a list, even if that list is empty.
        /// </summary>
        private Boolean hasResults = false;
        #endregion

        #region constructor
        /// <summary>
        /// Both lists start as null, so callers must check the properties for null before using
        /// them.
        /// </summary>
        public QmakeQuizReport()
            : base()
        {
            results = null;
            spreadsheetsTitle = null;
            hasResults = false;
        }
        #endregion

        #region public function
        /// <summary>
        /// Empties the existing lists in place instead of discarding them, so a list a caller got
        /// from Results or SpreadsheetsTitle is emptied too; a field that is still null stays null.
        /// </summary>
        public void Clear()
        {
            if (results != null)
            {
                results.Clear();
            }
            if (spreadsheetsTitle != null)
            {
                spreadsheetsTitle.Clear();
            }
            hasResults = false;
        }
        #endregion

        #region public property
        public List<QmakeResults> Results
        {
            // Returns the live list, not a copy, so later reads or Clear calls change what a
            // caller already holds.
            get { return results; }
        }
        public List<string> SpreadsheetsTitle
        {
            get { return spreadsheetsTitle; }
        }
        public Boolean HasResults
        {
            get { return hasResults; }
        }
        #endregion

        #region protected method
        /// <summary>
        /// Configures the request factory's proxy for the given service and returns false, with an
        /// error message set, when the settings cannot be applied.
        /// </summary>
        protected override bool SetProxy(Service service, ProxySettings proxySettings)
        {
            // Used only as a sample destination, to ask the system which proxy, if any, would be
            // used for a web request.
            string testUrl = "http://www.google.com";
            bool usingProxy;

            try
            {
                // The proxy is set on the service's GData request factory, so every later request
                // made through this service uses it.
                GDataRequestFactory rf = (GDataRequestFactory)service.RequestFactory;

                // check if it's needed to use a proxy to connect
                if (proxySettings.NeedProxy == HttpClientUseProxy.NEVER)
                    usingProxy = false;
                else if (proxySettings.NeedProxy == HttpClientUseProxy.ALWAYS)
                    usingProxy = true;
                else
                {
                    // check if the proxy is automatically detected
                    usingProxy = !object.Equals(System.Net.WebRequest.DefaultWebProxy.GetProxy(new Uri(testUrl)), testUrl);
                }

                // check if needed to use the proxy server
                if (usingProxy)
                {
                    // 
                    // AUTO-DETECT PROXY 
                    //
                    if (proxySettings.AutoDetectSettings)
                    {
                        // No request is sent here; the object is created only so its default Proxy
                        // can be read.
                        System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(testUrl);
                        System.Net.IWebProxy proxy = request.Proxy;

                        // check if a proxy has been detected
                        if (proxy != null)
                        {
                            // Resolves the proxy address the system would use for the test URL and
                            // copies it into a fresh WebProxy that carries the current user's
                            // default credentials.
                            string proxyUrl = proxy.GetProxy(request.RequestUri).ToString();

                            // set proxy
                            proxy = new System.Net.WebProxy(proxyUrl, false);
                            proxy.Credentials = System.Net.CredentialCache.DefaultCredentials;
                            rf.Proxy = proxy;
                        }
                        else
                        {
                            // Both error fields get the same short text because there is no
                            // exception to describe.
                            _errDescr = _errMsg = "cannot auto-detect proxy settings";
                            return false;
                        }
                    }
                    else //manually assigned 
                    {
                        // A manual proxy needs both a host and a nonzero port; an empty Url or a
                        // Port of 0 stops the connection setup.
                        if (proxySettings.Url == "" || proxySettings.Port == 0)
                        {
                            _errDescr = _errMsg = "invalid proxy settings";
                            return false;
                        }

                        // set proxy
                        System.Net.IWebProxy proxy = new System.Net.WebProxy(proxySettings.Url, proxySettings.Port);
                        // Manual settings use explicit user, password and domain credentials,
                        // unlike the auto-detect branch above.
                        proxy.Credentials = new System.Net.NetworkCredential(proxySettings.Username, proxySettings.Password, proxySettings.Domain);
                        rf.Proxy = proxy;
                    }
                }
            }
            catch (Exception e)
            {
                // The message goes to _errMsg for display and the full exception text, stack
                // included, goes to _errDescr.
                _errMsg = e.Message;
                _errDescr = e.ToString();
                return false;
            }

            // Also reached when no proxy is needed; in that case the request factory's proxy is
            // left untouched.
            return true;
        }
        #endregion

        #region public method
        /// <summary>
        /// Prepares an existing spreadsheet to receive reports; it does not create the spreadsheet.
        /// On success newUrl holds the sheet's browser address, and on any failure it stays "".
        /// </summary>
        public bool CreateNewSpreadSheet(String accessCode, ProxySettings settings, String spreadSheetTitle, int maxQuestions, out String newUrl)
        {
            Boolean res = false;
            newUrl = "";

            if (OpenSpreadSheetsService(accessCode, settings))
            {
                SpreadsheetEntry ourSpreadSheet = GetSpreadSheet(spreadSheetTitle);

                if (ourSpreadSheet == null)
                {
                    // A missing spreadsheet is reported with a localized message that includes the
                    // requested title; _errDescr is cleared because no exception exists.
                    _errMsg = String.Format(GUI.DLG.ResourceManager.GetString("ERR_GOOGLE_SPREADSHEET_NOT_EXIST"), spreadSheetTitle);
                    _errDescr = null;
                    return res;
                }

                newUrl = ourSpreadSheet.AlternateUri.ToString();

                // Always uses the first worksheet of the spreadsheet, whatever its current name.
                WorksheetEntry worksheet = ourSpreadSheet.Worksheets.Entries[0] as WorksheetEntry;

                worksheet.Title.Text = "DATA";
                // Sixteen fixed columns plus four per question; for example, maxQuestions = 10
                // gives 16 + 40 = 56 columns.
                worksheet.Cols = (uint)(16 + (maxQuestions * 4));

                // An ETag of "*" makes the update unconditional, so it overwrites the worksheet
                // whatever version the server holds.
                worksheet.Etag = "*";
                worksheet.Update();

                // The header order defines the column layout that ReadAll and ReadTitles read by
                // position: title is column 2, titleQuiz column 3, user column 4, and the
                // per-question blocks start at column 16.
                List<String> headerColumns = new List<String>();
                headerColumns.Add("vers");
                headerColumns.Add("encrypt");
                headerColumns.Add("title");
                headerColumns.Add("titleQuiz");
                headerColumns.Add("user");
                headerColumns.Add("sendTime");
                headerColumns.Add("nQuest");
                headerColumns.Add("maxvoto");
                headerColumns.Add("timeout");
                headerColumns.Add("time");
                headerColumns.Add("nc");
                headerColumns.Add("ns");
                headerColumns.Add("nr");
                headerColumns.Add("mark");
                headerColumns.Add("author");
                headerColumns.Add("argument");
                // Each question adds four columns, numbered from 1; for example, question 2 adds
                // datastore2, weight2, risposta2 and score2.
                for (int i = 1; i <= maxQuestions; i++)
                {
                    headerColumns.Add("datastore" + i.ToString());
                    headerColumns.Add("weight" + i.ToString());
                    headerColumns.Add("risposta" + i.ToString());
                    headerColumns.Add("score" + i.ToString());
                }

                // The overall result is just whether the header row was written.
                res = InsertRow(worksheet, headerColumns);
            }

            return res;
        }
        /// <summary>
        /// Success is judged from the inherited error state, not from whether any spreadsheet
        /// titles were found.
        /// </summary>
        public Boolean ConnectToCloud(String accessCode, ProxySettings settings)
        {
            if (OpenSpreadSheetsService(accessCode, settings))
            {
                spreadsheetsTitle = GetSpreadSheets();
            }

            return !HasError;
        }
        /// <summary>
        /// Returns the distinct quiz titles stored in the "DATA" sheet, or null when the service is
        /// not open or the spreadsheet or sheet is missing.
        /// </summary>
        public List<string> GetQuizzesTitle(String spreadSheetTitle)
        {
            if (!_isSSServiceOpened)
                return null;

            SpreadsheetEntry ourSpreadSheet = GetSpreadSheet(spreadSheetTitle);
            if (ourSpreadSheet != null)
            {
                WorksheetEntry worksheet = GetWorkSheet(ourSpreadSheet, "DATA");
                if (worksheet != null)
                {
                    return ReadTitles(worksheet);
                }
                else
                {
                    // Only fills in a message if none is already recorded, so a more specific
                    // error from the lookup is kept.
                    if (String.IsNullOrEmpty(_errMsg))
                    {
                        _errMsg = String.Format(GUI.DLG.ResourceManager.GetString("ERR_GOOGLE_DOC_SHEET_NOT_FOUND"), spreadSheetTitle, "DATA");
                        _errDescr = null;
                    }
                }

            }
            else
            {
                if (String.IsNullOrEmpty(_errMsg))
                {
                    _errMsg = String.Format(GUI.DLG.ResourceManager.GetString("ERR_GOOGLE_DOC_NOT_FOUND"), spreadSheetTitle);
                    _errDescr = null;
                }
            }
            return null;
        }
        /// <summary>
        /// Loads every result row whose quiz title equals quizName into Results and returns
        /// HasResults.
        /// </summary>
        public Boolean ReadQuizResults(String spreadSheetTitle, String quizName)
        {
            // Reset first so that a failed call never leaves a true value from an earlier read.
            hasResults = false;
            if (!_isSSServiceOpened)
                return hasResults;

            SpreadsheetEntry ourSpreadSheet = GetSpreadSheet(spreadSheetTitle);
            if (ourSpreadSheet != null)
            {
                // 1) Search worksheet "DATA"
                WorksheetEntry worksheet = GetWorkSheet(ourSpreadSheet, "DATA");
                if (worksheet != null)
                {
                    // Replaces any earlier results; when ReadAll fails and returns null, Results
                    // becomes null as well.
                    results = ReadAll(worksheet, quizName);
                    // An empty list still counts as having results, so true does not guarantee at
                    // least one match.
                    if (results != null)
                        hasResults = true;
                }
                else
                {
                    if (String.IsNullOrEmpty(_errMsg))
                    {
                        _errMsg = String.Format(GUI.DLG.ResourceManager.GetString("ERR_GOOGLE_DOC_SHEET_NOT_FOUND"), spreadSheetTitle, "DATA");
                        _errDescr = null;
                    }
                }

            }
            else
            {
                if (String.IsNullOrEmpty(_errMsg))
                {
                    _errMsg = String.Format(GUI.DLG.ResourceManager.GetString("ERR_GOOGLE_DOC_NOT_FOUND"), spreadSheetTitle);
                    _errDescr = null;
                }
            }
            return hasResults;
        }
        #endregion

        #region private method
        /// <summary>
        /// Walks every row of the worksheet's list feed and turns the matching rows into
        /// QmakeResults, reading cells by position in the layout written by CreateNewSpreadSheet.
        /// </summary>
        private List<QmakeResults> ReadAll(WorksheetEntry worksheet, String quizName)
        {
            Int32 index = 0;
            // Declared outside the row loop, so a version-3 row, which never sets it, keeps the
            // header name from the last version-4 row read before it, or "" if none has been read.
            String quizTypeTitle = "";
            String lastIndexRecord = "";
            List<QmakeResults> myResults = new List<QmakeResults>();
            // Defaults to 1 so the answer loop below reads at least one block even before the
            // question count is parsed.
            int nQuestions = 1;

            if (!_isSSServiceOpened)
                return null;

            try
            {
                // Rows are read through the worksheet's list feed, whose URL comes from the list
                // link of the worksheet entry.
                AtomLink listLink = worksheet.Links.FindService(GDataSpreadsheetsNameTable.ListRel, null);
                ListQuery _listQuery = new ListQuery(listLink.HRef.ToString());
                ListFeed feed = ssService.Query(_listQuery) as ListFeed;

                foreach (ListEntry row in feed.Entries)
                {
                    index = 0;
                    // Rows shorter than 15 cells are skipped.
                    if (row.Elements.Count >= 15)
                    {
                        // versione file report
                        ListEntry.Custom elements = row.Elements[0];
                        // A non-numeric version cell makes Convert throw, which ends the whole
                        // read in the catch below with a null result.
                        Int32 vers = Convert.ToInt32(elements.Value);
                        // accetta solo se versione >= 3
                        if (vers >= 3)
                        {
                            ++index;
                            // encrypt
                            elements = row.Elements[1];
                            Int32 encrypt = Convert.ToInt32(elements.Value);
                            // accetta solo se valore = 0
                            if (encrypt == 0)
                            {
                                ++index;
                                QmakeResults item = new QmakeResults();
                                // in release 4 c'è intestazione quiz
                                if (vers == 4)
                                {
                                    elements = row.Elements[2];
                                    quizTypeTitle = elements.Value;
                                    ++index;
                                }
                                // titolo quiz
                                elements = row.Elements[3];
                                lastIndexRecord = elements.Value;
                                // The match is exact and case-sensitive against column 3.
                                if (lastIndexRecord.Equals(quizName))
                                {
                                    // IDENTICO
                                    index = 4;

                                    item.Header.Name = quizTypeTitle;
                                    item.Header.Title = lastIndexRecord;

                                    // Covers columns 4 to 15, but only offsets 0 to 9 are assigned
                                    // in this loop; the author and argument cells at offsets 10
                                    // and 11 are read after it.
                                    for (int i = index; i < index + 12; i++)
                                    {
                                        elements = row.Elements[i];
                                        if (i == index)
                                        {
                                            item.User = elements.Value;
                                        }
                                        else if (i == index + 1)
                                        {
                                            item.SendTime = elements.Value;
                                        }
                                        else if (i == index + 2)
                                        {
                                            // nQuestions also limits how many answer blocks the
                                            // loop below reads from this row.
                                            nQuestions = Convert.ToInt32(elements.Value);
                                            item.Header.NumOfQuest = nQuestions;
                                        }
                                        else if (i == index + 3)
                                        {
                                            item.HighestMark = Convert.ToInt32(elements.Value);
                                        }
                                        else if (i == index + 4)
                                        {
                                            item.Header.TotalTime = Convert.ToInt32(elements.Value);
                                        }
                                        else if (i == index + 5)
                                        {
                                            item.ElapsedTime = Convert.ToInt32(elements.Value);
                                        }
                                        else if (i == index + 6)
                                        {
                                            item.NumCorrectAnswers = Convert.ToInt32(elements.Value);
                                        }
                                        else if (i == index + 7)
                                        {
                                            item.NumWrongAnswers = Convert.ToInt32(elements.Value);
                                        }
                                        else if (i == index + 8)
                                        {
                                            item.NumNotValutated = Convert.ToInt32(elements.Value);
                                        }
                                        else if (i == index + 9)
                                        {
                                            // The invariant culture means the mark must be stored
                                            // with a dot as the decimal separator, for example
                                            // "7.5".
                                            item.FinalMark = Convert.ToDouble(elements.Value,
                                                System.Globalization.CultureInfo.InvariantCulture);
                                        }
                                    }
                                    elements = row.Elements[index + 10];
                                    item.Header.Author = elements.Value;
                                    elements = row.Elements[index + 11];
                                    item.Header.Argument = elements.Value;


                                    //
                                    // risposte
                                    //
                                    int n = 1;
                                    // Answer blocks start at column 16, and each block starts with
                                    // a count cell that says how long the block is.
                                    for (int i = (index + 12); i < row.Elements.Count; i++)
                                    {
                                        QmakeResultItem rq = new QmakeResultItem();
                                        int count = Convert.ToInt32(row.Elements[i].Value);

                                        // A count of 3 means the block is count, weight and
                                        // answers with no score; any other count is read as a
                                        // four-cell block that also has a score.
                                        if (count == 3)
                                        {
                                            rq.Weight = Convert.ToDouble(row.Elements[i + 1].Value,
                                                System.Globalization.CultureInfo.InvariantCulture);
                                            rq.SelectedAnswers = row.Elements[i + 2].Value;
                                            // Together with the loop's own increment this skips to
                                            // the next block: 2 + 1 = 3 cells here, and 3 + 1 = 4
                                            // cells in the other branch.
                                            i += 2;
                                        }
                                        else
                                        {
                                            rq.Weight = Convert.ToDouble(row.Elements[i + 1].Value,
                                                System.Globalization.CultureInfo.InvariantCulture);
                                            rq.SelectedAnswers = row.Elements[i + 2].Value;
                                            rq.Score = row.Elements[i + 3].Value;
                                            // Commas in the score become slashes; for example,
                                            // "2,3" is stored as "2/3".
                                            if (rq.Score.Contains(","))
                                                rq.Score = rq.Score.Replace(',', '/');
                                            i += 3;
                                        }
                                        item.Answers.Add(rq);

                                        ++n;
                                        // Stops after nQuestions blocks even when the row has more
                                        // cells; for example, nQuestions = 2 reads only the first
                                        // two blocks.
                                        if (n > nQuestions)
                                            break;
                                    }

                                    myResults.Add(item);
                                }
                            }
                        }
                    }
                }
                return myResults;
            }
            catch (Exception e)
            {
                _errMsg = e.Message;
                _errDescr = e.ToString();
                return null;
            }
        }
        /// <summary>
        /// Collects the distinct values of column 3 (titleQuiz) in the order they first appear,
        /// without the version and encryption checks that ReadAll applies.
        /// </summary>
        private List<string> ReadTitles(WorksheetEntry worksheet)
        {
            List<string> titles = new List<string>();

            if (!_isSSServiceOpened)
                return null;

            try
            {
                AtomLink listLink = worksheet.Links.FindService(GDataSpreadsheetsNameTable.ListRel, null);
                ListQuery _listQuery = new ListQuery(listLink.HRef.ToString());
                ListFeed feed = ssService.Query(_listQuery) as ListFeed;

                foreach (ListEntry row in feed.Entries)
                {           
                    // Uses the same 15-cell minimum as ReadAll, so titles come from the same set
                    // of rows that ReadAll considers.
                    if (row.Elements.Count >= 15)
                    {
                        ListEntry.Custom elements = row.Elements[3];
                        String name = elements.Value;
                        Boolean find = false;
                        // A linear search keeps the first-seen order; the comparison is ordinal
                        // and case-sensitive.
                        foreach (String title in titles)
                        {
                            if (title == name)
                            {
                                find = true;
                                break;
                            }
                        }
                        if (!find)
                            titles.Add(name);
                    }
                }
                return titles;
            }
            catch (Exception e)
            {
                // Any feed or parsing error drops the titles collected so far and returns null,
                // with the error recorded.
                _errMsg = e.Message;
                _errDescr = e.ToString();
                return null;
            }
        }
        #endregion
    }
}
