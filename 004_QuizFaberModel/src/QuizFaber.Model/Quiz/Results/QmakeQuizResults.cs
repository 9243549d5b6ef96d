using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Xml.Serialization;
using System.Globalization;
using QuizFaber.Common.Security;
using QuizFaber.Common.Utils;
using Utility = QuizFaber.Common.Utils.Utility;

namespace QuizFaber.Model.Quiz.Results
{
    /// <summary>
    /// i risultati di un test
    /// </summary>
    public class QmakeQuizResults
    {
        /// <summary>
        /// versione del log
        /// </summary>
        public const int QMAKE_LOG_VERSION = 5;
        /// <summary>
        /// separatore di colonne per log cvs
        /// </summary>
        public const string QMAKE_LOG_SEPARATOR = "\t";
        public const string USER_EMAIL_ANONYMOUS = "anonymous@anonymous.nowhere";
        public const string USER_NAME_ANONYMOUS = "Anonymous";

        /// <summary>
        /// id del result nel DB
        /// required from: question correction and review exam
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// nome e cognome dell' utente
        /// </summary>
        public string UserName { get; set; }
        public string UserLogin { get; set; }

        /// <summary>
        /// informazioni aggiuntive
        /// </summary>
        public string UserInfo { get; set; }

        /// <summary>
        /// la data di invio del test in formato stringa
        /// </summary>
        public string DateCompletedStr { get; set; }

        /// <summary>
        /// la data di invio del test 
        /// </summary>
        public DateTime DateCompleted { get; set; }

        /// <summary>
        /// the date this result is received by the external application (Lms).
        /// empty string if it has not this information.
        /// </summary>
        public DateTime? DateReceived { get; set; }

        /// <summary>
        /// elapsed time from start (in seconds)
        /// </summary>
        public int ElapsedTime { get; set; }

        /// <summary>
        /// punteggio massimo
        /// </summary>
        public int HighestMark { get; set; }

        /// <summary>
        /// punteggio minimo
        /// </summary>
        public int LowestMark { get; set; }

        /// <summary>
        /// round del voto es: 1
        /// </summary>
        public double RoundMark { get; set; }

        /// <summary>
        /// numero risposte corrette
        /// </summary>
        public int NumCorrectAnswers { get; set; }

        /// <summary>
        /// numero risposte sbagliate
        /// </summary>
        public int NumWrongAnswers { get; set; }

        /// <summary>
        /// numero di risposte non valutate
        /// required from: review exam
        /// </summary>
        public int? NumNotValutated { get; set; }

        /// <summary>
        /// numero di risposte non date
        /// required from: review exam
        /// </summary>
        public int? NumNotAnswered { get; set; }

        /// <summary>
        /// punteggio dello studente
        /// required from: start versione 3
        /// </summary>
        public double FinalMark { get; set; }

        /// <summary>
        /// punteggio dello studente
        /// required from: start versione 4 (DO NOT use as attribute of XS:ALL)
        /// </summary>
        public double? FinalPoints { get; set; }

        /// <summary>
        /// numero salvataggi resuts fatti di questo quiz (per produrre statistiche).
        /// resource.csv type: 10
        /// for: resource.csv
        /// </summary>
        public int NumOfRetake { get; set; }

        /// <summary>
        /// le risposte ai quesiti
        /// </summary>
        public List<QmakeQuizResultItem> Answers { get; set; }

        /// <summary>
        /// lo header del quiz
        /// </summary>
        public QmakeQuizResultHeader Header { get; set; }

        /// <summary>
        /// the revision of the Quiz Page that generates the QuizResults object
        /// </summary>
        public QmakePageRevision Revision { get; set; }

        /// <summary>
        /// the file name of the report in pdf
        /// </summary>
        public string PdfReportFileName { get; set; }

        /// <summary>
        /// additional mark computed from points (if > 0)
        /// in review process
        /// </summary>
        public double? ReviewMark { get; set; }
        /// <summary>
        /// points assigned to the test
        /// in review process
        /// </summary>
        public double? ReviewPoints { get; set; }
        /// <summary>
        /// review date
        /// in review process
        /// </summary>
        public DateTime? ReviewDate { get; set; }
        /// <summary>
        /// message generated in export Html/Pdf if an error occurs
        /// </summary>
        public string ExportMessage { get; set; }
        /// <summary>
        /// id anonymous login corresponding to the result
        /// </summary>
        public long? AnonymousId { get; set; }

        /// <summary>
        /// constructor
        /// </summary>
        public QmakeQuizResults()
        {
            Id = 0;
            UserName = "";
            UserLogin = "";
            UserInfo = "";
            DateCompletedStr = "";
            ElapsedTime = 0;
            NumCorrectAnswers = 0;
            NumWrongAnswers = 0;
            NumNotValutated = 0;
            NumNotAnswered = 0;
            HighestMark = 0;
            LowestMark = 0;
            RoundMark = 1;
            FinalMark = 0.0;
            FinalPoints = 0.0;
            NumOfRetake = 0;
            Answers = new List<QmakeQuizResultItem>();
            Header = new QmakeQuizResultHeader();
            Revision = new QmakePageRevision();
            PdfReportFileName = "";
            ExportMessage = null;
            AnonymousId = null;
            DateReceived = null;
        }

        /// <summary>
        /// legge il numero di risposte non valutate
        /// if NumNotValutated == null means that this Result is created by correction
        /// </summary>
        /// <returns></returns>
        public int GetNumNotValuated()
        {
            if (NumNotValutated == null)
                return Header.NumOfQuestions - NumCorrectAnswers - NumWrongAnswers;
            if (NumNotValutated.Value > 0)
                return NumNotValutated.Value;
            return 0;
        }

        /// <summary>
        /// effettua la normalizzazione delle risposte selezionate
        /// converte gli > < in \< \> e le ## nell' html corrispondente
        /// </summary>
        public void NormalizeSelectedAnswers(QmakeLanguage language)
        {
            foreach (QmakeQuizResultItem a in Answers)
            {
                a.NormalizeSelectedAnswers(language);
            }
        }

        /// <summary>
        /// rimozione tag html dalla spiegazione
        /// </summary>
        /// <param name="language"></param>
        public void SetValidExplanation(QmakeLanguage language)
        {
            foreach (QmakeQuizResultItem a in Answers)
            {
                a.SetValidExplanation(language);
            }
        }

        /// <summary>
        /// imposta la riposta a quella in base allo score se esiste
        /// </summary>
        public void SetResponseFromScore()
        {
            foreach (QmakeQuizResultItem a in Answers)
            {
                a.Response = a.ResponseFromScore;
            }
        }


        /// <summary>
        /// elapsed time in minues:secs string
        /// </summary>
        /// <returns></returns>
        public string GetElapsedTimeToString()
        {
            return Utility.GetTimeStringFromSec(ElapsedTime, true);
        }

        /// <summary>
        /// mark in string format
        /// </summary>
        /// <returns></returns>
        public string GetMarkToString()
        {
            if (ReviewMark != null)
                return ReviewMark.Value.ToString(CultureInfo.InvariantCulture) + "/" + HighestMark.ToString();
            return FinalMark.ToString(CultureInfo.InvariantCulture) + "/" + HighestMark.ToString();
        }

        /// <summary>
        /// points in string format
        /// </summary>
        /// <returns></returns>
        public string GetPointsToString()
        {
            if (ReviewPoints != null)
                return ReviewPoints.Value.ToString(CultureInfo.InvariantCulture);

            if (FinalPoints == null)
                return "";

            return FinalPoints.Value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// points in double format
        /// </summary>
        /// <returns></returns>
        public double GetPoints()
        {
            if (ReviewPoints != null)
                return ReviewPoints.Value;

            if (FinalPoints == null)
                return 0;

            return FinalPoints.Value;
        }

        /// <summary>
        /// UTC datatime of sending output in string format
        /// </summary>
        /// <returns></returns>
        public string GetDateCompletedToString()
        {
            // string is empty for logs that are created by previous release (and from corrector)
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

        /// <summary>
        /// datatime of sending output in string format for log
        /// 05-02-2012 14:09:59
        /// </summary>
        /// <returns></returns>
        public string GetDateCompletedToStringForLog()
        {
            string year = DateCompleted.Year.ToString().PadLeft(4, '0');
            string month = DateCompleted.Month.ToString().PadLeft(2, '0');
            string day = DateCompleted.Day.ToString().PadLeft(2, '0');
            string hour = DateCompleted.Hour.ToString().PadLeft(2, '0');
            string minute = DateCompleted.Minute.ToString().PadLeft(2, '0');
            string second = DateCompleted.Second.ToString().PadLeft(2, '0');
            return day + "-" + month + "-" + year + " " + hour + ":" + minute + ":" + second;
        }

        public string GetDateReceivedToString()
        {
            if (DateReceived == null)
                return "";
            return ((DateTime)DateReceived).ToString("dd-MM-yyyy HH:mm");
        }

        public string GetDateResultsToString()
        {
            if (DateReceived == null)
                return GetDateCompletedToString();
            return GetDateReceivedToString();
        }

        /// <summary>
        /// importa i risultati dal parametro http ricevuto quando il test ha terminato
        /// </summary>
        /// <param name="httpPost"></param>
        /// <returns></returns>
        public bool ImportUrlEncodedParam(string httpPost)
        {
            return ImportUrlEncodedParam(httpPost, false, "");
        }

        /// <summary>
        /// importa i risultati dal parametro http ricevuto quando il test ha terminato
        /// </summary>
        /// <param name="httpPost"></param>
        /// <returns></returns>
        public bool ImportUrlEncodedParam(string httpPost, bool isEncrypted, string password)
        {
            bool bRet = true;
            if (String.IsNullOrEmpty(httpPost))
                return false;
            string[] vett = httpPost.Split(new char[] { '&' });
            if (vett.Length == 0)
                return false;

            Header.Name = this.GetValue(vett, "title");
            Header.Title = this.GetValue(vett, "titleQuiz");
            Header.Author = this.GetValue(vett, "author");
            Header.Argument = this.GetValue(vett, "argument");
            Header.Duration = this.GetIntValue(vett, "timeout");
            Header.NumOfQuestions = this.GetIntValue(vett, "nQuest");
            this.GetIntValue(vett, "encrypt");
            this.GetIntValue(vett, "vers");
            UserName = this.GetValue(vett, "user");
            DateCompletedStr = this.GetValue(vett, "sendTime");
            ElapsedTime = this.GetIntValue(vett, "time");
            if (!isEncrypted)
            {
                NumCorrectAnswers = this.GetIntValue(vett, "nc");
                NumWrongAnswers = this.GetIntValue(vett, "ns");
            }
            else
            {
                // decodifo con la password
                int val;
                this.GetDecodedInt(this.GetValue(vett, "nc"), out val, password, Header.NumOfQuestions);
                NumCorrectAnswers = val;
                this.GetDecodedInt(this.GetValue(vett, "ns"), out val, password, Header.NumOfQuestions);
                NumWrongAnswers = val;
            }
            NumNotValutated = this.GetIntValue(vett, "nr");
            HighestMark = this.GetIntValue(vett, "maxvoto");
            if (!isEncrypted)
                FinalMark = this.GetDoubleValue(vett, "mark");
            else
            {
                // decodifo con la password
                double val;
                this.GetDecodedReal(this.GetValue(vett, "mark"), out val, password, Header.NumOfQuestions);
                FinalMark = val;
            }

            Answers.Clear();
            // le risposte
            for (int i = 1; i <= Header.NumOfQuestions; i++)
            {
                QmakeQuizResultItem answer = new QmakeQuizResultItem();

                // the short text question (if typeOfQuest == 101)
                string risposta = this.GetValue(vett, "datastore" + i.ToString());
                if (!risposta.Contains(","))
                    answer.TypeOfQuest = this.GetIntValue(vett, "datastore" + i.ToString());
                else
                {
                    int type;
                    string[] parts = risposta.Split(new char[] { ',' }, 2);
                    int.TryParse(parts[0], out type);
                    answer.TypeOfQuest = type;
                    answer.ShortTextQuestion = parts[1].TrimEnd(new char[] { '"'});
                }

                if (!isEncrypted)
                    answer.Weight = this.GetDoubleValue(vett, "weight" + i.ToString());
                else
                {
                    // decodifo con la password
                    int val;
                    this.GetDecodedInt(this.GetValue(vett, "weight" + i.ToString()), out val, password, Header.NumOfQuestions);
                    answer.Weight = val;
                }
                answer.SelectedAnswers = this.GetValue(vett, "risposta" + i.ToString());
                if (isEncrypted)
                {
                    // risposta date da student
                    answer.SelectedAnswers = this.DecryptString(answer.SelectedAnswers, password);
                }
                if (answer.TypeOfQuest != 3)
                {
                    answer.Response = this.GetValue(vett, "score" + i.ToString());
                    if (isEncrypted)
                    {
                        // score del corrige se presente
                        answer.Response = this.DecryptString(answer.Response, password);
                    }
                    answer.Response = answer.Response.Replace(',', '/');
                }

                Answers.Add(answer);
            }
            return bRet;
        }

        /// <summary>
        /// decrypt a string
        /// </summary>
        /// <param name="cipherStr"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        protected string DecryptString(string cipherStr, string password)
        {
            return XXTea.Decrypt(cipherStr, password);
        }

        /// <summary>
        /// ottiene il valore intero correntemente decodificato con il codice di controllo
        /// </summary>
        /// <param name="cipherStr"></param>
        /// <param name="decryptValue"></param>
        /// <param name="password"></param>
        /// <param name="controlNumber"></param>
        /// <returns></returns>
        private bool GetDecodedInt(string cipherStr, out int decryptValue, string password, int controlNumber)
        {
            decryptValue = 0;
            string plainStr = DecryptString(cipherStr, password);
            try
            {
                if (String.IsNullOrEmpty(plainStr) == false)
                {
                    decryptValue = int.Parse(plainStr.Substring(1));
                    // decrypt the consecutive number
                    decryptValue = decryptValue - controlNumber;
                    return true;
                }
            }
            catch (Exception e)
            {
                LOGS.WriteError(e);
            }
            return false;
        }

        /// <summary>
        /// ottiene il valore real correntemente decodificato con il codice di controllo
        /// </summary>
        /// <param name="cipherStr"></param>
        /// <param name="decryptValue"></param>
        /// <param name="password"></param>
        /// <param name="controlNumber"></param>
        /// <returns></returns>
        private bool GetDecodedReal(string cipherStr, out double decryptValue, string password, int controlNumber)
        {
            decryptValue = 0.0;
            string plainStr = DecryptString(cipherStr, password);
            try
            {
                if (String.IsNullOrEmpty(plainStr) == false)
                {
                    decryptValue = double.Parse(plainStr.Substring(1), CultureInfo.InvariantCulture);
                    // decrypt the consecutive number
                    decryptValue = decryptValue - controlNumber;
                    return true;
                }
            }
            catch (Exception e)
            {
                LOGS.WriteError(e);
            }
            return false;
        }

        /// <summary>
        /// legge dalla stringa ricevuta via http il valore del parametro paramName
        /// </summary>
        /// <param name="vett"></param>
        /// <param name="paramName"></param>
        /// <returns></returns>
        private string GetValue(string[] vett, string paramName)
        {
            string result = "";
            foreach (string str in vett)
            {
                if (str.StartsWith(paramName + "="))
                {
                    if (str.Length > (paramName.Length + 1))
                        result = HttpUtility.UrlDecode(str.Substring(paramName.Length + 1));
                    return result;
                }
            }
            return result;
        }

        /// <summary>
        /// legge dalla stringa ricevuta via http il valore del parametro paramName
        /// </summary>
        /// <param name="vett"></param>
        /// <param name="paramName"></param>
        /// <returns></returns>
        private int GetIntValue(string[] vett, string paramName)
        {
            int result = 0;
            string str = GetValue(vett, paramName);
            if (!String.IsNullOrEmpty(str))
            {
                try
                {
                    result = int.Parse(str);
                }
                catch (Exception e)
                {
                    LOGS.WriteError(e);
                }
            }
            return result;
        }

        private double GetDoubleValue(string[] vett, string paramName)
        {
            double result = 0;
            string str = GetValue(vett, paramName);
            if (!String.IsNullOrEmpty(str))
            {
                try
                {
                    result = double.Parse(str, CultureInfo.InvariantCulture);
                }
                catch (Exception e)
                {
                    LOGS.WriteError(e);
                }
            }
            return result;
        }


        /// <summary>
        /// legge dalla linea del log se i risultati sono cifrati
        /// Data;timeElapsed;voto;numCorretti;numSbagliati;nomeQuiz;userInfo;80;80,NO,risposta1,...;
        /// </summary>
        /// <param name="line"></param>
        /// <param name="isCSV"></param>
        /// <param name="bIsEncrypted"></param>
        /// <returns></returns>
        public bool ImportLogHasPassword(string line, bool isCSV, out bool bIsEncrypted)
        {
            string[] parts = GetRows(line, isCSV);
            return ReadLogRowHasPassword(parts, out bIsEncrypted);
        }

        private bool ReadLogRowHasPassword(string[] row, out bool bIsEncrypted)
        {
            bIsEncrypted=false;
            if (row.Length < 15)
                return false;
            string sVersion = row[1];
            int version;
            if (!GetInt(sVersion, out version))
                return false;
            if (version < 0 || version > 1)
                // not supported
                return false;
            bIsEncrypted = (version == 1);
            return true;
        }

        /// <summary>
        /// import the answer karma from log with or without using custom password
        /// </summary>
        /// <param name="line"></param>
        /// <returns></returns>
        public bool ImportLog(string line, string password, bool isCSV)
        {
            string[] parts = GetRows(line, isCSV);
            return ReadLogRow(parts, password, isCSV);
        }


        private string[] GetRows(string line, bool isCSV)
        {
            string[] parts;
 
            //the separator is \t
            if (!isCSV)
                parts = line.Split(new char[] { '\t' });
            else
            {
                // CSV contains text with delimiter separator

                //define Regex expression to select comma not inside qoutes
                Regex CSVParser = new Regex(",(?=(?:[^\"]*\"[^\"]*\")*(?![^\"]*\"))");
                parts = CSVParser.Split(line);

            }
            return parts;
        }


        /// <summary>
        /// read row of log
        /// </summary>
        /// <param name="row"></param>
        private bool ReadLogRow(string[] row, string password, bool isCSV)
        {
            int pos = 0;         // position of log

            if (row.Length < 15)
                return false;

            //	la versione del file di log
            //
            string sVersion = row[pos];
            //
            //  version > 2 removed ':' from begein of line
            if (sVersion.StartsWith(":"))
                sVersion = sVersion.Substring(1);
            int version;
            if (!GetInt(sVersion, out version))
                return false;
            if (version < 3)
                // not supported
                return false;
            pos++;
            string sEncrypt = row[pos];
            int isEncrypt;
            if (!GetInt(sEncrypt, out isEncrypt))
                return false;
            if (isEncrypt < 0 || isEncrypt > 1)
                // not supported
                return false;

            bool bIsEncrypted = (isEncrypt == 1);
            pos++;
            if (version >= 4)
            {
                // Quiz.Name
                Header.Name = HttpUtility.UrlDecode(row[pos]);
                pos++;
            }

            // title
            Header.Title = HttpUtility.UrlDecode(row[pos]);
            pos++;

            bool bError = false;
            int nNumOfAnswers = 1;
            // i campi seguenti
            for (int i = pos; i <= (pos + 10); i++)
            {
                string field = row[i];
                if (i == pos)
                {
                    // autore + user
                    string userInfo = HttpUtility.UrlDecode(field);
                    // nella versione 4 la login viene messa in testa e separata da virgola
                    // nella versione 3 non c' e
                    string[] parts = userInfo.Split(new char[] { ','});
                    if (parts.Length >= 2)
                    {
                        UserLogin = parts[0];
                        UserName = parts[1];
                    }
                    else
                        UserName = userInfo;
                }
                else if (i == (pos + 1))
                {
                    DateCompletedStr = field;
                    DateCompleted = this.GetDateTimeFromString(DateCompletedStr, isCSV);
                }
                else if (i == (pos + 2))
                {
                    if (!GetInt(field, out nNumOfAnswers))
                    {
                        bError = true;
                        break;
                    }
                    Header.NumOfQuestions = nNumOfAnswers;
                }
                else if (i == (pos + 3))
                {
                    int result;
                    if (!GetInt(field, out result))
                    {
                        bError = true;
                        break;
                    }
                    HighestMark = result;
                }
                else if (i == (pos + 4))
                {
                    int result;
                    if (!GetInt(field, out result))
                    {
                        bError = true;
                        break;
                    }
                    Header.Duration = result;
                }
                else if (i == (pos + 5))
                {
                    int result;
                    if (!GetInt(field, out result))
                    {
                        bError = true;
                        break;
                    }
                    ElapsedTime = result;
                }
                else if (i == (pos + 6))
                {
                    int result;
                    if (!bIsEncrypted)
                    {
                        // non cifrato
                        if (!GetInt(field, out result))
                        {
                            bError = true;
                            break;
                        }
                    }
                    else
                    {
                        // decodifo con la password
                        if (!GetDecodedInt(field, out result, password, Header.NumOfQuestions))
                        {
                            bError = true;
                            break;
                        }
                    }
                    NumCorrectAnswers = result;
                }
                else if (i == (pos + 7))
                {
                    int result;
                    if (!bIsEncrypted)
                    {
                        // non cifrato
                        if (!GetInt(field, out result))
                        {
                            bError = true;
                            break;
                        }
                    }
                    else
                    {
                        // decodifo con la password
                        if (!GetDecodedInt(field, out result, password, Header.NumOfQuestions))
                        {
                            bError = true;
                            break;
                        }
                    }
                    NumWrongAnswers = result;
                }
                else if (i == (pos + 8))
                {
                    int result;
                    if (!GetInt(field, out result))
                    {
                        bError = true;
                        break;
                    }
                    NumNotValutated = result;
                }
                else if (i == (pos + 9))
                {
                    double dResult;
                    if (!bIsEncrypted)
                    {
                        // non cifrato
                        if (!GetDouble(field, out dResult))
                        {
                            bError = true;
                            break;
                        }
                    }
                    else
                    {
                        // decodifo con la password
                        if (!GetDecodedReal(field, out dResult, password, Header.NumOfQuestions))
                        {
                            bError = true;
                            break;
                        }
                    }
                    FinalMark = dResult;
                }
                else if (i == (pos + 10))
                {
                    if (version >= 5)
                    {
                        double dResult;
                        if (!bIsEncrypted)
                        {
                            // non cifrato
                            if (!GetDouble(field, out dResult))
                            {
                                bError = true;
                                break;
                            }
                        }
                        else
                        {
                            // decodifo con la password
                            if (!GetDecodedReal(field, out dResult, password, Header.NumOfQuestions))
                            {
                                bError = true;
                                break;
                            }
                        }
                        FinalPoints = dResult;
                    }
                }
            }
            if (bError)
                return false;

            // posizione sul log fileLog
            //
            pos = pos + 10 + ((version == 5) ? 1 : 0);

            Header.Author = HttpUtility.UrlDecode(row[pos]);
            pos++;
            Header.Argument = HttpUtility.UrlDecode(row[pos]);
            pos++;

            int answerNumber = 1;
            // le risposte
            for (int i = pos; i < row.Length; i++)
            {
                QmakeQuizResultItem answer = new QmakeQuizResultItem();
                if (String.IsNullOrEmpty(row[i]))
                    // blank at end of file
                    break;

                // question type
                // the short text question (if typeOfQuest == 101)
                string field = row[i];

                int type;
                double weight;
                if (!field.Contains(","))
                {
                    type = Convert.ToInt32(row[i]);
                    answer.TypeOfQuest = type;
                }
                else
                {
                    string[] parts = field.Split(new char[] { ','}, 2);
                    if (!int.TryParse(parts[0].TrimStart(new char[] { '"' }), out type))
                    {
                        bError = true;
                        break;
                    }
                    answer.TypeOfQuest = type;
                    answer.ShortTextQuestion = parts[1].TrimEnd(new char[] { '"' });
                }
                // question weight
                if (!bIsEncrypted)
                {
                    // non cifrato
                    if (!GetDouble(row[i + 1], out weight))
                    {
                        bError = true;
                        break;
                    }
                }
                else
                {
                    // decodifo con la password
                    if (!GetDecodedReal(row[i + 1], out weight, password, Header.NumOfQuestions))
                    {
                        bError = true;
                        break;
                    }
                }
                answer.Weight = weight;
                //student response
                if (bIsEncrypted)
                    answer.SelectedAnswers = DecryptString(row[i + 2], password);
                else
                    answer.SelectedAnswers = HttpUtility.UrlDecode(row[i + 2]);

                // response valid
                if (type == 3)
                {
                    answer.Valid = QmakeAnswer.QMAKE_VALIDANS_NOT_VALUATED;
                    if (!isCSV)
                        i += 2;
                    else
                        i += 3;
                }
                else
                {
                    // includes short text answer
                    // response from corrector
                    answer.Response = row[i + 3];
                    if (bIsEncrypted)
                        answer.Response = DecryptString(answer.Response, password);
                    if (answer.Response.Contains(","))
                    {
                        // after decoding could remains commas. this is an error in log
                        answer.Response = answer.Response.Trim(new char[] { '"' }).Replace(',', '/');
                    }

                    int response;
                    int maxresponse;
                    if (GetScores (answer.Response, out response, out maxresponse))
                    {
                        if (response == maxresponse)
                            answer.Valid = QmakeAnswer.QMAKE_VALIDANS_RIGHT;
                        else if (response == 0)
                            answer.Valid = QmakeAnswer.QMAKE_VALIDANS_WRONG;
                        else
                            answer.Valid = QmakeAnswer.QMAKE_VALIDANS_PARTIAL;
                    }

                    // points (not exist in QM3.2.X)
                    if (version <= 4)      // previous to QM3.3.X
                    {
                        // positioning on next question
                        i += 3;
                        answer.Points = 0.0;
                    }
                    else
                    {
                        double points;
                        if (!bIsEncrypted)
                        {
                            // non cifrato
                            if (!GetDouble(row[i + 4], out points))
                            {
                                bError = true;
                                break;
                            }
                        }
                        else
                        {
                            // decodifo con la password
                            if (!GetDecodedReal(row[i + 4], out points, password, Header.NumOfQuestions))
                            {
                                bError = true;
                                break;
                            }
                        }
                        answer.Points = points;
                        // positioning on next question
                        i += 4;
                    }
                }
                Answers.Add(answer);

                answerNumber++;
                if (answerNumber > nNumOfAnswers)
                    // NO MORE ANSWER EXIST
                    break;
            }

            return !bError;
        }

        private bool GetScores(string response, out int score, out int maxscore)
        {
            score = 0;
            maxscore = 0;
            try
            {
                string[] vs = response.Trim(new char[] { '"' }).Split(new char[] { '/' });
                if (vs.Length == 2)
                {
                    if (!int.TryParse(vs[0], out score))
                        return false;
                    if (!int.TryParse(vs[1], out maxscore))
                        return false;
                    return true;
                }
            }
            catch (Exception e)
            {
                LOGS.WriteError(e);
            }
            return false;
        }

        /// <summary>
        /// analizza la stringa e restituisce un intero
        /// </summary>
        /// <param name="inputStr"></param>
        /// <returns></returns>
        private bool GetInt(string inputStr, out int intValue)
        {
            intValue = 0;
            try
            {
                if (String.IsNullOrEmpty(inputStr))
                    return true;
                intValue = Convert.ToInt32(inputStr);
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// analizza la stringa e restituisce un double
        /// in lingua inglese (necessaria x il punteggio)
        /// </summary>
        /// <param name="inputStr"></param>
        /// <returns></returns>
        private bool GetDouble(string inputStr, out double value)
        {
            value = 0.0;
            try
            {
                if (String.IsNullOrEmpty(inputStr))
                    return true;
                value = Convert.ToDouble(inputStr, CultureInfo.InvariantCulture);
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        private DateTime GetDateTimeFromString (string strDateTime, bool isCSV)
        {
            if (!isCSV)
            {
                // 18-2-2012 11:08:41 
                return System.DateTime.ParseExact(strDateTime, "d-M-yyyy H:m:s", CultureInfo.InvariantCulture);
            }
            else
            {
                //08/03/2012 - 11:18:01
                return System.DateTime.ParseExact(strDateTime, "d/M/yyyy - H:m:s", CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// scrive una stringa che rappresenta il file risultati x corrige v. 5
        /// nelle colonne escludo la 7 (password)
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public bool ExportLog(string fileName)
        {
            return QuizFaber.Common.Utils.Utility.WriteText(fileName, GetLogRow());
        }

        /// <summary>
        /// memorizzazione versione 5 nel formato corrige
        ///
        /// * 0 - versione corrente del programma scrivente (NON USATO)
        /// * 1 - cifratura stringhe con Password (0=NO - 1=SI). SEMPRE ZERO
        /// * 2 - nome del test
        /// * 3 - titolo del test
        /// * 4 - anagrafica dello studente
        /// * 5 - data di sistema
        /// * 6 - numero di domande
        /// * 7 - (password)
        /// * 8 - tempo massimo
        /// * 9 - tempo impiegato
        /// * 10 - nr risposte esatte 
        /// * 11 - nr risposte errate
        /// * 12 - nr risposte non date
        /// * 13 - voto finale
        /// * 14 - autore del test
        /// * 15 - argomento del test
        /// 16 --> i dati sulle risposte date 
        ///     0 - tipo di domanda 1=scelta multipla 2=vero/falso 
        ///     1 - peso della domanda 
        ///     2 - risposta data dallo studente 
        ///     3 - esito della correzione 0=non_data 1=corretta -1=errata 
        ///
        /// </summary>
        /// <returns></returns>
        public string GetLogRow()
        {
            string result = "";
            result = result + (QmakeQuizResults.QMAKE_LOG_VERSION) + QmakeQuizResults.QMAKE_LOG_SEPARATOR;
            result = result + "0" + QmakeQuizResults.QMAKE_LOG_SEPARATOR;        //xxtea encryption - NOT USED
                                                                                 // QM4
            result = result + Header.Name + QmakeQuizResults.QMAKE_LOG_SEPARATOR;
            result = result + Header.Title + QmakeQuizResults.QMAKE_LOG_SEPARATOR;
            // QM4 (login,name)
            result = result + UserLogin + "," + UserName + QmakeQuizResults.QMAKE_LOG_SEPARATOR;
            result = result + GetDateCompletedToStringForLog() + QmakeQuizResults.QMAKE_LOG_SEPARATOR;
            result = result + Header.NumOfQuestions.ToString() + QmakeQuizResults.QMAKE_LOG_SEPARATOR;
            result = result + HighestMark.ToString() + QmakeQuizResults.QMAKE_LOG_SEPARATOR;
            result = result + Header.Duration.ToString() + QmakeQuizResults.QMAKE_LOG_SEPARATOR;
            result = result + ElapsedTime.ToString() + QmakeQuizResults.QMAKE_LOG_SEPARATOR;
            result = result + NumCorrectAnswers.ToString() + QmakeQuizResults.QMAKE_LOG_SEPARATOR;
            result = result + NumWrongAnswers.ToString() + QmakeQuizResults.QMAKE_LOG_SEPARATOR;
            result = result + GetNumNotValuated().ToString() + QmakeQuizResults.QMAKE_LOG_SEPARATOR;
            result = result + FinalMark.ToString(CultureInfo.InvariantCulture) + QmakeQuizResults.QMAKE_LOG_SEPARATOR;
            result = result + GetPointsToString() + QmakeQuizResults.QMAKE_LOG_SEPARATOR;
            // QM4
            result = result + Header.Author + QmakeQuizResults.QMAKE_LOG_SEPARATOR;
            // QM4
            result = result + Header.Argument + QmakeQuizResults.QMAKE_LOG_SEPARATOR;

            foreach (QmakeQuizResultItem answer in Answers)
            {
                result = result + answer.TypeOfQuest.ToString() + QmakeQuizResults.QMAKE_LOG_SEPARATOR;
                result = result + answer.Weight.ToString(CultureInfo.InvariantCulture) + QmakeQuizResults.QMAKE_LOG_SEPARATOR;
                result = result + answer.SelectedAnswers + QmakeQuizResults.QMAKE_LOG_SEPARATOR;
                if (answer.TypeOfQuest != 3)
                {
                    result = result + answer.Response + QmakeQuizResults.QMAKE_LOG_SEPARATOR;
                    // QM4
                    result = result + answer.GetPointsString("0") + QmakeQuizResults.QMAKE_LOG_SEPARATOR;
                }
            }

            result = result + Environment.NewLine;
            return result;
        }

        /// <summary>
        /// informa se esistono cambiamenti nei dettagli di revisione
        /// </summary>
        /// <returns></returns>
        public bool HasChanges
        {
            get
            {
                return this.Answers.Any(a => (a.HasChanged == true));
            }
        }

        /// <summary>
        /// informa se esistono cambiamenti nei dettagli di revisione tali da richiedere ricalcolo del punteggio
        /// </summary>
        /// <returns></returns>
        public bool NeedComputeMark
        {
            get
            {
                return this.Answers.Any(a => (a.NeedComputeMark == true));
            }
        }

        /// <summary>
        /// imposta a "done" la modifica in revisione
        /// </summary>
        public void UpdateDetailsDone()
        {
            foreach (QmakeQuizResultItem item in Answers)
            {
                item.HasChanged = false;
            }
        }

        /// <summary>
        /// imposta a "done" l' aggiornamento dei punteggi
        /// </summary>
        public void UpdateDone()
        {
            foreach (QmakeQuizResultItem item in Answers)
            {
                item.NeedComputeMark = false;
            }
        }

        /// <summary>
        /// computa ReviewMark 
        /// </summary>
        public void ComputeReviewMark(int roundMark)
        {
            double totalWeight = 0;
            double numerator = 0;

            foreach (QmakeQuizResultItem item in Answers)
            {
                // consider valid(if it's not excluded) 
                if (item.Valid != QmakeAnswer.QMAKE_VALIDANS_NOT_VALUATED && item.Valid != 4)
                    totalWeight += item.Weight;
 
                if (item.Valid == QmakeAnswer.QMAKE_VALIDANS_RIGHT)
                    numerator += item.Weight;
                else if (item.Valid == QmakeAnswer.QMAKE_VALIDANS_PARTIAL)
                    numerator += item.Weight * (item.Score - item.MinScore) / (item.MaxScore - item.MinScore);
            }

            // compute
            if (totalWeight != 0)
                ReviewMark = ComputeFinalMark(numerator, totalWeight);
            else
                // all question excluded   
                ReviewMark = this.LowestMark;

            // round mark
            if (ReviewMark != null)
                ReviewMark = Math.Round(((double)ReviewMark / roundMark)) * roundMark;
        }

        private double ComputeFinalMark(double numerator, double totalWeight)
        {
            // value truncatured or rounded from double to int
            double result;
            if (this.RoundMark == 1)
                result = (LowestMark + Math.Round(numerator * (HighestMark - LowestMark) / totalWeight));
            else if (this.RoundMark == 0)
                result = (LowestMark + (numerator * (HighestMark - LowestMark) / totalWeight));
            else
            {
                double value = numerator * (HighestMark - LowestMark) / totalWeight;
                result = (LowestMark + (Math.Round(value / this.RoundMark) * this.RoundMark));
            }
            return result;
        }

        /// <summary>
        /// update of question number for review page
        /// </summary>
        public void ReviewDone(int numDecimalPlacesPoints)
        {
            this.NumCorrectAnswers = 0;
            this.NumWrongAnswers = 0;
            this.NumNotAnswered = 0;
            this.NumNotValutated = 0;
            this.FinalPoints = 0;
            foreach (QmakeQuizResultItem item in Answers)
            {
                FinalPoints += ((item.Points == null) ? 0 : (double)item.Points);

                if (item.Valid == QmakeAnswer.QMAKE_VALIDANS_RIGHT)
                    this.NumCorrectAnswers++;
                else if (item.Valid == QmakeAnswer.QMAKE_VALIDANS_WRONG)
                    this.NumWrongAnswers++;
                else if (item.Valid == 0)
                    this.NumNotAnswered++;
                else if (item.Valid == QmakeAnswer.QMAKE_VALIDANS_NOT_VALUATED)
                    this.NumNotValutated++;
                else if (item.Valid == QmakeAnswer.QMAKE_VALIDANS_PARTIAL)
                {
                    // short box question
                    double percentage = 100 * (item.Score - item.MinScore) / (item.MaxScore - item.MinScore);
                    if (percentage >= 60)
                        this.NumCorrectAnswers++;
                    else
                        this.NumWrongAnswers++;
                }
            }
            if (FinalPoints != null)
                FinalPoints = Math.Round((double)FinalPoints, numDecimalPlacesPoints);
        }

        /// <summary>
        /// legge la stringa del corrige come serie di A,B,C e *
        /// </summary>
        /// <returns></returns>
        public string GetCorrector()
        {
            string result = "";
            int item;
            foreach (QmakeQuizResultItem q in this.Answers)
            {
                if (q.TypeOfQuest == 1 || q.TypeOfQuest == 101)
                {
                    item = 0;
                    string[] scores = q.CorrectedAnswers.Split(new string[] { " ; " }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string s in scores)
                    {
                        if (int.Parse(s) > 0)
                        {
                            char lettera = (char)(65 + item);
                            result += lettera.ToString();
                        }
                        item++;
                    }
                }
                else
                {
                    result += "*";
                }
            }
            return result;
        }
    }
}
