/*
 * Groups plain data holders for several areas: error and warning tracking, the layout settings for
 * importing quiz questions from an Excel sheet, HTTP header and credential holders, and a summary
 * of one quiz result. The types carry no behaviour beyond constructor defaults, so callers read
 * and write the properties directly.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;

using QuizFaber.Common;
using QuizFaber.Model.Quiz;
using QuizFaber.Model.Quiz.Options;

using QuizFaber.Utils;

namespace QuizFaber.Utils
{
    /// <summary>
    /// Collects one error message and description plus any number of warnings; the constructor
    /// creates an empty warning list, so callers can add warnings without a null check.
    /// </summary>
    public class ErrorTrace
    {
        public string ErrorMsg { get; set; }
        public string ErrorDescr { get; set; }
        public List<string> WarningMsg { get; set; }

        public string ResourceKey { get; set; }

        public ErrorTrace()
        {
            this.ErrorMsg = null;
            this.ErrorDescr = null;
            this.WarningMsg = new List<string>();
            this.ResourceKey = null;
        }
    }
}


namespace QuizFaber
{
    public class QmakeImportExcelParams
    {
        public string SheetName { get; set; }

        public int HeaderRowNum { get; set; }
        public int FooterRowNum { get; set; }

        public int QuestionColumn { get; set; }
        public int QuestionRowDistance { get; set; }

        public int FirstAnswerColumn { get; set; }
        public int FirstAnswerRow { get; set; }
        public int OthersAnswerColumn { get; set; }
        public int OthersAnswerRow { get; set; }

        public int CorrectAnswerColumn { get; set; }
        public int CorrectAnswerRow { get; set; }

        public string CorrectAnswerFormat { get; set; }
        public bool IsCorrectAnswerFirstAns { get; set; }

        public int MaxNumOfAnswers { get; set; }

        public int CategoryRow { get; set; }
        public int CategoryColumn { get; set; }

        public bool NoShuffleAnswers { get; set; }

        /// <summary>
        /// Integer positions not set here stay at zero; only FirstAnswerRow starts at 1, and at
        /// most four answers are expected by default.
        /// </summary>
        public QmakeImportExcelParams()
        {
            this.FirstAnswerRow = 1;
            // The default "{0}" is a format string with a single placeholder.
            this.CorrectAnswerFormat = "{0}";
            this.SheetName = this.GetLocalizedSheetName();
            this.IsCorrectAnswerFirstAns = false;
            this.MaxNumOfAnswers = 4;
            this.NoShuffleAnswers = false;
        }

        /// <summary>
        /// Compares Constants.QUIZFABER_CULTURE by exact string equality, so any other value, such
        /// as "it-IT", falls through to "Sheet1".
        /// </summary>
        private string GetLocalizedSheetName()
        {
            if (Constants.QUIZFABER_CULTURE == "it")
            { return "Foglio1"; }

            if (Constants.QUIZFABER_CULTURE == "fr")
            { return "Feuil1"; }

            return "Sheet1";
        }
    }
}

namespace QuizFaber.Utils.HttpClient
{
    public class HttpClientHeaders
    {
        public string ContentType { get; set; }
        public string Server { get; set; }

        public HttpClientHeaders()
        {
        }
    }

    public class UserCredentials
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public bool Remember { get; set; }

        /// <summary>
        /// Reset leaves both strings empty rather than null.
        /// </summary>
        public UserCredentials()
        {
            this.Reset();
            this.Remember = false;
        }

        public UserCredentials(string user, string pwd, bool remember)
        {
            this.Username = user;
            this.Password = pwd;
            this.Remember = remember;
        }

        /// <summary>
        /// Clears only the username and password; Remember keeps its current value.
        /// </summary>
        public void Reset()
        {
            this.Username = "";
            this.Password = "";
        }
    }
}

namespace QuizFaber.Report
{
    public class QmakeQuizAbstract
    {
        public long ID { get; set; }

        public string Title { get; set; }
        public string User { get; set; }

        public DateTime Date { get; set; }
        /// <summary>
        /// Nothing here keeps DateStr in step with Date; each is set on its own.
        /// </summary>
        public string DateStr { get; set; }

        public double Mark { get; set; }
        /// <summary>
        /// Nullable, so a result with no points stays distinct from one scoring zero.
        /// </summary>
        public double? Points { get; set; }
    }
}
