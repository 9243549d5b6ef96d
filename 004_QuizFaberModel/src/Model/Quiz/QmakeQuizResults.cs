/*
 * Holds one participant's quiz result and converts it between an URL-encoded HTTP POST body, a
 * tab- or comma-separated log row, and a tab-separated export row. The import methods fill Header,
 * the counters and the Answers list. Encrypted inputs are decrypted with XXTea, and decoded
 * numbers have the question count subtracted, so the question count has to be read before any
 * encrypted number. ImportLogHasPassword reads only the encryption flag of a row, so a caller can
 * learn whether a password is needed before calling ImportLog. GetLogRow always writes a version
 * 4, unencrypted row.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Web;
using QuizFaber.Common.Security;
using QuizFaber.Common.Utils;
using QuizFaber.Common.Writers;

namespace QuizFaber.Model.Quiz
{
    public class QmakeQuizResults
    {
        /// <summary>
        /// GetLogRow writes this version. ReadLogRow accepts any version from 3 up, and only
        /// version 4 has the extra Name column. The tab separator matches the non-CSV split in
        /// GetRows.
        /// </summary>
        public const int QMAKE_LOG_VERSION = 4; public const string QMAKE_LOG_SEPARATOR = "\t";

        public int Id { get; set; }
        public string UserName { get; set; }
        public string UserLogin { get; set; }

        /// <summary>
        /// Raw date text as received; GetDateCompletedToString prefers it when non-empty.
        /// DateCompleted itself is parsed only by ReadLogRow, while the URL import leaves it at its
        /// default.
        /// </summary>
        public string DateCompletedStr { get; set; }
        /// <summary>
        /// ElapsedTime is in seconds, as passed to GetTimeStringFromSec.
        /// </summary>
        public DateTime DateCompleted { get; set; }        public int ElapsedTime { get; set; }

        public int HighestMark { get; set; }
        public int NumCorrectAnswers { get; set; }
        public int NumWrongAnswers { get; set; }
        public int NumNotValutated { get; set; }

        public double FinalMark { get; set; }

        public int NumOfRetake { get; set; }

        public List<QmakeResultItem> Answers { get; set; }        public QmakeResultHeader Header { get; set; }

        public string HtmlReport { get; set; }

        /// <summary>
        /// Strings start empty and collections start allocated, so the import and export methods
        /// can append to Answers and read Header without null checks.
        /// </summary>
        public QmakeQuizResults()
        {
            Id = 0;
            UserName = ""; UserLogin = "";
            DateCompletedStr = "";
            ElapsedTime = 0;
            NumCorrectAnswers = 0; NumWrongAnswers = 0; NumNotValutated = 0;
            HighestMark = 0; FinalMark = 0.0;
            NumOfRetake = 0;
            Answers = new List<QmakeResultItem>();
            Header = new QmakeResultHeader();
            HtmlReport = "";
        }
        //************************
        public void AddAnswer(int typeOfQuest, string selectedAnswers, string response, double weight)
        {
            // Appends as given; no check against Header.NumOfQuestions.
            QmakeResultItem ri = new QmakeResultItem(typeOfQuest, selectedAnswers, response, weight);
            Answers.Add(ri);
        }
        /// <summary>
        /// Delegates to every item with the same language; the result depends on QmakeResultItem.
        /// </summary>
        public void NormalizeSelectedAnswers(QmakeLanguage language)
        {
            foreach (QmakeResultItem item in Answers)
                item.NormalizeSelectedAnswers(language);
        }
        public void SetValidExplanation(QmakeLanguage language)
        {
            foreach (QmakeResultItem item in Answers)
                item.SetValidExplanation(language);
        }
        //*******************
        public string GetElapsedTimeToString()
        {
            int secElapsed = ElapsedTime;
            string strTime = Utility.GetTimeStringFromSec(secElapsed, true);
            return strTime;
        }
        /// <summary>
        /// FinalMark uses the current culture, so 7.5 out of 10 prints as "7.5/10" or "7,5/10"
        /// depending on the thread culture.
        /// </summary>
        public string GetMarkToString()
        {
            return FinalMark.ToString() + "/" + HighestMark.ToString();
        }
        public string GetDateCompletedToString()
        {
            // Fallback when no raw text exists: builds yyyy-MM-dd HH:mm from DateCompleted,
            // padding the year to four digits and the rest to two (hour 9, minute 5 gives
            // "09:05"). Seconds are dropped.
            if (String.IsNullOrEmpty(DateCompletedStr))
            {
                string year = DateCompleted.Year.ToString().PadLeft(4, '0');
                string month = DateCompleted.Month.ToString().PadLeft(2, '0');
                string day = DateCompleted.Day.ToString().PadLeft(2, '0');
                string hour = DateCompleted.Hour.ToString().PadLeft(2, '0');
                string minute = DateCompleted.Minute.ToString().PadLeft(2, '0');
                return year + "-" + month + "-" + day + " " + hour + ":" + minute;
            }
            return DateCompletedStr;
        }
        //*******************
        public bool ImportUrlEncodedParam(string httpPost)
        {
            // Plain variant: forwards with encryption off and an empty password.
            return ImportUrlEcodedParam(httpPost, false, "");
        }
        
        /// <summary>
        /// Splits the body on '&amp;' and looks each key up with GetValue. Missing keys leave "" or
        /// 0 rather than failing, so the result is false only for a null or empty body. Existing
        /// fields are overwritten and Answers is rebuilt.
        /// </summary>
        public bool ImportUrlEcodedParam(string httpPost, bool isEncrypted, string password)
        {
            bool result = true;
            if (string.IsNullOrEmpty(httpPost))
                return false;
            string[] vett = httpPost.Split('&');
            if (vett.Length == 0)
                return false;
            
            //*** Header Properties
            Header.Name = GetValue(vett, "title");
            Header.Title = GetValue(vett, "titleQuiz");
            Header.Author = GetValue(vett, "author");
            Header.Argument = GetValue(vett, "argument");
            //*** durata del test
            Header.Duration = GetIntValue(vett, "timeout"); // durata totale del quiz
            Header.NumOfQuestions = GetIntValue(vett, "nQuest");
            //*** Version
            GetIntValue(vett, "encrypt"); // tipo criptazione 0=criptazione non utilizzata 1=XXTEA 2=XXOR
            GetIntValue(vett, "vers"); // versione studente compilata
            //*** Info Relative To Done Quiz
            //datiUtente e durata test svolto
            UserName = GetValue(vett, "user");
            DateCompletedStr = GetValue(vett, "sendTime");
            ElapsedTime = GetIntValue(vett, "time");
            
            // Encrypted nc and ns are decoded with NumOfQuestions as the control number, which is
            // why nQuest is read above first. A failed decode leaves 0.
            if (!isEncrypted)
            {
                NumCorrectAnswers = GetIntValue(vett, "nc");
                NumWrongAnswers = GetIntValue(vett, "ns");
            }
            else
            {
                int ncorrect;
                GetDecodedInt(GetValue(vett, "nc"), out ncorrect, password, Header.NumOfQuestions);
                int nwrong;
                GetDecodedInt(GetValue(vett, "ns"), out nwrong, password, Header.NumOfQuestions);
                NumCorrectAnswers = ncorrect;
                NumWrongAnswers = nwrong;
            }
            // nr and maxvoto are read as plain integers in both modes.
            NumNotValutated = GetIntValue(vett, "nr"); // quesiti non quotati
            HighestMark = GetIntValue(vett, "maxvoto"); // voto massimo
            if (!isEncrypted)
            {
                FinalMark = GetDoubleValue(vett, "mark");
            }
            else
            {
                double cfinalMark;
                GetDecodedReal(GetValue(vett, "mark"), out cfinalMark, password, Header.NumOfQuestions);
                FinalMark = cfinalMark;
            }

            //*** vettore delle risposte dell'utente
            Answers.Clear();
            for (int i = 1; i <= Header.NumOfQuestions; i++)
            {
                QmakeResultItem ri = new QmakeResultItem();
                string datastore = GetValue(vett, "datastore" + i.ToString());
                // datastoreN is either "type" or "type,short text". Splitting at the first comma
                // only keeps commas inside the text: "2,a, b" gives type 2 and text "a, b". A
                // non-numeric type becomes 0 in both branches.
                if (!datastore.Contains(","))
                {
                    ri.TypeOfQuest = GetIntValue(vett, "datastore" + i.ToString());
                }
                else
                {
                    int number;
                    string[] strvett = datastore.Split(new char[] { ',' }, 2);
                    int.TryParse(strvett[0], out number);
                    ri.TypeOfQuest = number;
                    ri.ShortTextQuestion = strvett[1];
                }
                // Encrypted weights go through the integer decoder, while plain weights are parsed
                // as doubles with the invariant culture.
                if (!isEncrypted)
                {
                    ri.Weight = GetDoubleValue(vett, "weight" + i.ToString());
                }
                else
                {
                    int cryptWeight;
                    GetDecodedInt(GetValue(vett, "weight" + i.ToString()), out cryptWeight, password, Header.NumOfQuestions);
                    ri.Weight = cryptWeight;
                }
                ri.SelectedAnswers = GetValue(vett, "risposta" + i.ToString());
                if (isEncrypted)
                    ri.SelectedAnswers = DecryptString(ri.SelectedAnswers, password);
                // Essay questions have no scoreN, so Response keeps the item's default. For other
                // types the score pair "3,5" is stored as "3/5", the form GetScores parses.
                if (ri.TypeOfQuest != (int)QmakeTypeOfQuestion.QMAKE_ESSAY) //saggio breve
                {
                    ri.Response = GetValue(vett, "score" + i.ToString());
                    if (isEncrypted)
                    {
                        ri.Response = DecryptString(ri.Response, password);
                    }
                    ri.Response = ri.Response.Replace(',', '/');
                }
                Answers.Add(ri);
            }
            return result;
        }

        /// <summary>
        /// Single point where all ciphertext fields pass through XXTea with the caller's password.
        /// </summary>
        protected string DecryptString(string cipherStr, string password)
        {
            return XXTea.Decrypt(cipherStr, password);
        }
        /// <summary>
        /// Decrypts, drops the first character of the clear text, parses the rest and subtracts
        /// controlNumber. Clear text "a15" with control 10 gives 15 - 10 = 5. Empty or unparsable
        /// text is logged, returns false and leaves 0.
        /// </summary>
        private bool GetDecodedInt(string cipherStr, out int decryptValue, string password, int controlNumber)
        {
            decryptValue = 0;
            string clearStr = DecryptString(cipherStr, password);
            try
            {
                if (!String.IsNullOrEmpty(clearStr))
                {
                    decryptValue = int.Parse(clearStr.Substring(1));
                    decryptValue = decryptValue - controlNumber;
                    return true;
                }
            }
            catch (Exception ex)
            {
                LOGS.WriteError(ex);
            }
            return false;
        }
        /// <summary>
        /// Same scheme as GetDecodedInt, but parsed as a double with the invariant culture: "a17.5"
        /// with control 10 gives 7.5.
        /// </summary>
        private bool GetDecodedReal(string cipherStr, out double decryptValue, string password, int controlNumber)
        {
            decryptValue = 0;
            string clearStr = DecryptString(cipherStr, password);
            try
            {
                if (!String.IsNullOrEmpty(clearStr))
                {
                    decryptValue = double.Parse(clearStr.Substring(1), CultureInfo.InvariantCulture);
                    decryptValue = decryptValue - controlNumber;
                    return true;
                }
            }
            catch (Exception ex)
            {
                LOGS.WriteError(ex);
            }
            return false;
        }
        
        /// <summary>
        /// The prefix check includes '=', so "title" never matches "titleQuiz=...". The first
        /// matching pair wins and is URL-decoded. "name=" with no value and an absent key both
        /// return "".
        /// </summary>
        private string GetValue(string[] vett, string paramName)
        {
            string result = "";
            foreach (string line in vett)
            {
                if (line.StartsWith(paramName + "="))
                {
                    if (line.Length > (paramName.Length + 1))
                        result = HttpUtility.UrlDecode(line.Substring(paramName.Length + 1));
                    return result;
                }
            }
            return result;
        }
        /// <summary>
        /// Returns 0 for a missing, empty or unparsable value, and logs parse errors. int.Parse
        /// follows the current culture.
        /// </summary>
        private int GetIntValue(string[] vett, string paramName)
        {
            int result = 0;
            string stringValue = GetValue(vett, paramName);
            if (!string.IsNullOrEmpty(stringValue))
            {
                try
                {
                    result = int.Parse(stringValue);
                }
                catch (Exception ex)
                {
                    LOGS.WriteError(ex);
                }
            }
            return result;
        }
        /// <summary>
        /// The invariant culture makes "7.5" parse the same on any server locale. Failures give 0
        /// and are logged.
        /// </summary>
        private double GetDoubleValue(string[] vett, string paramName)
        {
            double result = 0;
            string stringValue = GetValue(vett, paramName);
            if (!string.IsNullOrEmpty(stringValue))
            {
                try
                {
                    result = double.Parse(stringValue, CultureInfo.InvariantCulture);
                }
                catch (Exception ex)
                {
                    LOGS.WriteError(ex);
                }
            }
            return result;
        }

        //*****************
        public bool ImportLogHasPassword(string line, bool isCSV, out bool bIsEncrypted)
        {
            string[] vett = GetRows(line, isCSV);
            return ReadLogRowHasPassword(vett, out bIsEncrypted);
        }
        private bool ReadLogRowHasPassword(string[] row, out bool bIsEncrypted)
        {
            bIsEncrypted = false;
            // The row must have at least 15 columns, and column 1 must be exactly 0 or 1;
            // otherwise the result is false and the out value stays false.
            if (row.Length < 15)
                return false;

            string strvalue;
            int value;
            //leggi versione
            strvalue = row[1];
            if (!GetInt(strvalue, out value))
                return false;
            if (value < 0 || value > 1)
                return false;
            bIsEncrypted = (value == 1);
            return true;
        }

        /// <summary>
        /// Fills this object from one log row. On failure it returns false, but fields set before
        /// the failing column keep their new values.
        /// </summary>
        public bool ImportLog(string line, string password, bool isCSV)
        {
            string[] vett = GetRows(line, isCSV);
            return ReadLogRow(vett, password, isCSV);
        }
        private string[] GetRows(string line, bool isCSV)
        {
            if (!isCSV)
                return line.Split('\t');
            // Splits on commas followed by an even number of double quotes up to the end of the
            // line, that is, commas outside quoted fields. a,"b,c",d gives a | "b,c" | d. The
            // quotes stay in the field, which is why the response is trimmed later.
            Regex r = new Regex(",(?=(?:[^\"]*\"[^\"]*\")*(?![^\"]*\"))");
            return r.Split(line);
        }
        /// <summary>
        /// Column layout: version, encryption flag, Name (version 4 only), Title, twelve fixed
        /// fields, then one group per answer. index tracks the column where the next section
        /// starts, so Title is at column 3 in version 4 and column 2 in version 3.
        /// </summary>
        private bool ReadLogRow(string[] row, string password, bool isCSV)
        {
            int index = 0;
            int numquests = 1;

            if (row.Length < 15)
                return false;

            string strvalue;
            int value;
            //leggi versione
            strvalue = row[0];
            // A leading ':' before the version number is tolerated.
            if (strvalue.StartsWith(":"))
                strvalue = strvalue.Substring(1);

            if (!GetInt(strvalue, out value))
                return false;
            if (value < 3)
                return false;
            int logVersion = value;
            index++;

            strvalue = row[1];
            if (!GetInt(strvalue, out value))
                return false;
            if (value < 0 || value > 1)
                return false;
            bool isEncrypted = (value == 1);
            index++;

            if (logVersion == 4)
            {
                Header.Name = HttpUtility.UrlDecode(row[2]);
                index++;
            }

            Header.Title = HttpUtility.UrlDecode(row[index]);
            index++;

            bool gotoElabsEnded = false;
            // The loop assigns fields 0 to 9 of the fixed block: user, date, question count,
            // highest mark, duration, elapsed time, correct, wrong, not evaluated and mark. Author
            // and Argument (fields 10 and 11) are read after the loop. Any parse failure breaks
            // out, and the row is rejected.
            for (int i = index; i < index + 12; i++)
            {
                strvalue = row[i];
                if (i == index + 0)
                    UserName = HttpUtility.UrlDecode(strvalue);
                else if (i == index + 1)
                {
                    DateCompletedStr = strvalue;
                    // ParseExact throws on a date that does not match the expected format. That
                    // exception is not caught here, so it leaves ImportLog instead of producing
                    // false.
                    DateCompleted = GetDateTimeFromString(DateCompletedStr, isCSV);
                }
                else if (i == index + 2)
                {
                    if (!GetInt(strvalue, out numquests))
                    {
                        gotoElabsEnded = true;
                        break;
                    }
                    // Set before the correct, wrong and mark fields, because their encrypted forms
                    // use it as the control number.
                    Header.NumOfQuestions = numquests;
                }
                else if (i == index + 3)
                {
                    if (!GetInt(strvalue, out value))
                    {
                        gotoElabsEnded = true;
                        break;
                    }
                    HighestMark = value;
                }
                else if (i == index + 4)
                {
                    if (!GetInt(strvalue, out value))
                    {
                        gotoElabsEnded = true;
                        break;
                    }
                    Header.Duration = value;
                }
                else if (i == index + 5)
                {
                    if (!GetInt(strvalue, out value))
                    {
                        gotoElabsEnded = true;
                        break;
                    }
                    ElapsedTime = value;
                }
                else if (i == index + 6)
                {
                    if (!isEncrypted)
                    {
                        if (!GetInt(strvalue, out value))
                        {
                            gotoElabsEnded = true;
                            break;
                        }
                    }
                    else
                    {
                        if (!GetDecodedInt(strvalue, out value, password, Header.NumOfQuestions))
                        {
                            gotoElabsEnded = true;
                            break;
                        }
                    }
                    NumCorrectAnswers = value;
                }
                else if (i == index + 7)
                {
                    if (!isEncrypted)
                    {
                        if (!GetInt(strvalue, out value))
                        {
                            gotoElabsEnded = true;
                            break;
                        }
                    }
                    else
                    {
                        if (!GetDecodedInt(strvalue, out value, password, Header.NumOfQuestions))
                        {
                            gotoElabsEnded = true;
                            break;
                        }
                    }
                    NumWrongAnswers = value;
                }
                else if (i == index + 8)
                {
                    if (!GetInt(strvalue, out value))
                    {
                        gotoElabsEnded = true;
                        break;
                    }
                    NumNotValutated = value;
                }
                else if (i == index + 9)
                {
                    double decimalValue;
                    if (!isEncrypted)
                    {
                        if (!GetDouble(strvalue, out decimalValue))
                        {
                            gotoElabsEnded = true;
                            break;
                        }
                    }
                    else
                    {
                        if (!GetDecodedReal(strvalue, out decimalValue, password, Header.NumOfQuestions))
                        {
                            gotoElabsEnded = true;
                            break;
                        }
                    }
                    FinalMark = decimalValue;
                }
            }
            if (gotoElabsEnded)
                return false;


            Header.Author = HttpUtility.UrlDecode(row[index + 10]);
            Header.Argument = HttpUtility.UrlDecode(row[index + 11]);


            //numquestions
            int numberAnswerToRead = 1; //useful if number of readed quetion is different from number in bookmark
            for (int i = index + 12; i < row.Length; i++)
            {
                QmakeResultItem qri = new QmakeResultItem();
                // An empty column ends the answer list early.
                if (String.IsNullOrEmpty(row[i]))
                    break;

                string datastore = row[i];
                int typeOfQuest;
                double weight;
                if (!datastore.Contains(","))
                {
                    typeOfQuest = Convert.ToInt32(row[i]);
                    qri.TypeOfQuest = typeOfQuest;
                }
                else
                {
                    string[] strvett = datastore.Split(new char[] { ',' }, 2);
                    int.TryParse(strvett[0], out typeOfQuest);
                    qri.TypeOfQuest = typeOfQuest;
                    qri.ShortTextQuestion = strvett[1];
                }
                // Unlike the URL import, encrypted weights here are decoded as reals.
                if (!isEncrypted)
                {
                    if (!GetDouble(row[i + 1], out weight))
                    {
                        gotoElabsEnded = true;
                        break;
                    }
                }
                else
                {
                    if (!GetDecodedReal(row[i + 1], out weight, password, Header.NumOfQuestions))
                    {
                        gotoElabsEnded = true;
                        break;
                    }
                }
                qri.Weight = weight;
                // Encrypted selected answers are decrypted; plain ones are URL-decoded.
                if (isEncrypted)
                    qri.SelectedAnswers = DecryptString(row[i + 2], password);
                else
                    qri.SelectedAnswers = HttpUtility.UrlDecode(row[i + 2]);
                // Type 3 has no response column in tab-separated rows and gets Valid 2. With the
                // loop's own increment, a group starting at column 16 moves the next group to 19
                // in TSV and to 20 in CSV, because CSV rows keep a fourth column for this type.
                if (typeOfQuest == 3)
                {
                    qri.Valid = 2;  // skip = 2
                    if (!isCSV)
                        i = i + 2;
                    else
                        i = i + 3;
                }
                else
                {
                    // The response is at the fourth column of the group. A quoted CSV value such
                    // as "3,5" has its quotes trimmed and becomes 3/5.
                    qri.Response = row[i + 3];
                    if (isEncrypted)
                        qri.Response = DecryptString(qri.Response, password);
                    if (qri.Response.Contains(","))
                        qri.Response = qri.Response.Trim(new char[] { '"' }).Replace(',', '/');
                    int score;
                    int maxscore;
                    // A full score is checked first, so 0/0 counts as right (1). 0/5 is wrong
                    // (-1), and 2/5 is partial (3). An unparsable response leaves Valid at the
                    // item's default.
                    if (GetScores(qri.Response, out score, out maxscore))
                    {
                        if (score == maxscore)
                            qri.Valid = 1; //right=1
                        else if (score == 0)
                            qri.Valid = -1; //wrong=-1
                        else
                            qri.Valid = 3;   //parziale=3

                    }
                    // Together with the loop increment this advances four columns, to the next
                    // group.
                    i = i + 3;
                }
                Answers.Add(qri);
                numberAnswerToRead++;
                if (numberAnswerToRead > numquests) 
                    break;
            }
            return (!gotoElabsEnded);
        }
        /// <summary>
        /// Accepts only "score/max" with exactly two integer parts after trimming quotes: "3/5"
        /// gives 3 and 5, while "3" or "3/5/7" return false.
        /// </summary>
        private bool GetScores(string response, out int score, out int maxscore)
        {
            score = 0; maxscore = 0;
            try
            {
                string[] strval = response.Trim(new char[] { '"' }).Split('/');
                if (strval.Length == 2)
                {
                    if (!Int32.TryParse(strval[0], out score))
                        return false;
                    if (!Int32.TryParse(strval[1], out maxscore))
                        return false;
                    return true;
                }
            }
            catch (Exception ex)
            {
                LOGS.WriteError(ex);
            }
            return false;
        }
        /// <summary>
        /// Convert.ToInt32 returns 0 for a null string, so null counts as a successful 0.
        /// Non-numeric or overflowing text returns false.
        /// </summary>
        private bool GetInt(string inputStr, out int intValue)
        {
            intValue = 0;
            try
            {
                intValue = Convert.ToInt32(inputStr);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Invariant culture, so '.' is always the decimal separator.
        /// </summary>
        private bool GetDouble(string inputStr, out double value)
        {
            value = 0.0;
            try
            {
                value = Convert.ToDouble(inputStr, System.Globalization.CultureInfo.InvariantCulture);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// TSV rows use "d-M-yyyy H:m:s" and CSV rows use "d/M/yyyy - H:m:s". The single-letter
        /// fields accept one or two digits.
        /// </summary>
        private DateTime GetDateTimeFromString(string strDateTime, bool isCSV)
        {
            if (!isCSV)
                return DateTime.ParseExact(strDateTime, "d-M-yyyy H:m:s", CultureInfo.InvariantCulture);
            return DateTime.ParseExact(strDateTime, @"d/M/yyyy - H:m:s", CultureInfo.InvariantCulture);
        }

        //*** Export ***************
        public bool ExportLog(string fileName)
        {
            // Builds the row with GetLogRow and returns whatever Utility.WriteText reports.
            string rowBuffer = GetLogRow();
            return Utility.WriteText(fileName, rowBuffer);
        }
        /// <summary>
        /// Field order follows ReadLogRow's version 4 layout. Every field, including the last
        /// answer field, is followed by a tab, and a newline ends the row.
        /// </summary>
        public string GetLogRow()
        {
            string rowBuffer = "";
            
            rowBuffer = rowBuffer + QMAKE_LOG_VERSION.ToString() + QMAKE_LOG_SEPARATOR;
            // The flag is always 0, so counts, mark, weights and answers are written as plain
            // values.
            rowBuffer = rowBuffer + "0" + QMAKE_LOG_SEPARATOR;
            rowBuffer = rowBuffer + Header.Name + QMAKE_LOG_SEPARATOR;
            rowBuffer = rowBuffer + Header.Title + QMAKE_LOG_SEPARATOR;
            rowBuffer = rowBuffer + UserName + QMAKE_LOG_SEPARATOR;
            rowBuffer = rowBuffer + DateCompletedStr + QMAKE_LOG_SEPARATOR;
            rowBuffer = rowBuffer + Header.NumOfQuestions.ToString() + QMAKE_LOG_SEPARATOR;
            rowBuffer = rowBuffer + HighestMark.ToString() + QMAKE_LOG_SEPARATOR;
            rowBuffer = rowBuffer + Header.Duration.ToString() + QMAKE_LOG_SEPARATOR;
            rowBuffer = rowBuffer + ElapsedTime.ToString() + QMAKE_LOG_SEPARATOR;
            rowBuffer = rowBuffer + NumCorrectAnswers.ToString() + QMAKE_LOG_SEPARATOR;
            rowBuffer = rowBuffer + NumWrongAnswers.ToString() + QMAKE_LOG_SEPARATOR;
            rowBuffer = rowBuffer + NumNotValutated.ToString() + QMAKE_LOG_SEPARATOR;
            // FinalMark and the answer weights use the invariant culture to match the invariant
            // parsing in ReadLogRow.
            rowBuffer = rowBuffer + FinalMark.ToString(CultureInfo.InvariantCulture) + QMAKE_LOG_SEPARATOR;
            rowBuffer = rowBuffer + Header.Author + QMAKE_LOG_SEPARATOR;
            rowBuffer = rowBuffer + Header.Argument + QMAKE_LOG_SEPARATOR;
            foreach (QmakeResultItem answer in Answers)
            {
                rowBuffer = rowBuffer + answer.TypeOfQuest.ToString() + QMAKE_LOG_SEPARATOR;
                rowBuffer = rowBuffer + answer.Weight.ToString(CultureInfo.InvariantCulture) + QMAKE_LOG_SEPARATOR;
                rowBuffer = rowBuffer + answer.SelectedAnswers + QMAKE_LOG_SEPARATOR;
                // Essay answers are written as three columns, without a Response column.
                if (answer.TypeOfQuest != (int)QmakeTypeOfQuestion.QMAKE_ESSAY)
                    rowBuffer = rowBuffer + answer.Response + QMAKE_LOG_SEPARATOR;
            }
            rowBuffer += Environment.NewLine;
            return rowBuffer;
        }
    }
}
