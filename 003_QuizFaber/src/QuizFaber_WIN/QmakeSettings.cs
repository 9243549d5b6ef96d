/*
 * Holds the application's user preferences. The constructor assigns every property, so a new
 * instance is a complete default configuration.
 */
using QuizFaber.LocalServer;
using QuizFaber.Common.FileSystem;
using QuizFaber_Database;
using QuizFaber.Common.FTP;
using QuizFaber.Common.Net;
using QuizFaber.Model.Questions;
using QuizFaber.Model.Layouts;
using QuizFaber.Common;
using QuizFaber.Common.Utils;

namespace QuizFaber
{
    public class QmakeSettings
    {
        /// <summary>
        /// The constructor picks the Linux font when IsRunningOnMono reports true, and the Windows
        /// font otherwise.
        /// </summary>
        private static readonly string DEFAULT_FONT_NAME_WIN = "Times New Roman";
        private static readonly string DEFAULT_FONT_NAME_LINUX = "Liberation Serif";

        //Backup Project
        public bool HasQzBackup { get; set; }

        //Encrypt Project
        public bool HasQzEncrypt { get; set; }

        public string QzPassword { get; set; }

        public string WorkingDir { get; set; }
        public bool HideIntroBmp { get; set; }
        public bool CheckQuestions { get; set; }
        public QuestionType DefaultTypeOfQuest { get; set; }
        public bool DefSingleAns { get; set; }
        public bool DefRndAns { get; set; }
        public string Charset { get; set; }
        public string DefaultFontName { get; set; }
        public QmakeBrowsers Browsers { get; set; }
        public QmakeTextFormat DefTextFormat { get; set; }
        public string LocalLanguage { get; set; }
        public bool IsDefCharset { get; set; }
        public QmakeLocalServerSettings LocalServerSettings { get; set; }
        public ServerDatabaseParameters DbConfig { get; set; }
        public FtpSettings FtpSettings { get; set; }
        public ProxySettings ProxySettings { get; set; }
        /// <summary>
        /// Display tips window on startup
        /// </summary>
        public bool ShowTipsOnStartUp { get; set; }
        /// <summary>
        /// Index of the current tip. TipOfTheDay reads it, wraps it into range and advances it.
        /// </summary>
        public int TipCount { get; set; }

        public QmakeSettings()
        {
            // Preferred Dir of work
            string myDocs = EnvironmentDirectory.GetMyDocumentsFolder();
            // Backup
            HasQzBackup = false;
            // Encryption questionnaire
            HasQzEncrypt = false;
            QzPassword = "";

            // Work starts in the user's documents folder.
            WorkingDir =  myDocs;
            HideIntroBmp = false;
            CheckQuestions = true;
            DefaultTypeOfQuest = QuestionType.QMAKE_MULTIANS;
            DefSingleAns = false;
            DefRndAns = false;
            Charset = "Windows-1252";
            DefaultFontName = Utility.IsRunningOnMono() ? DEFAULT_FONT_NAME_LINUX : DEFAULT_FONT_NAME_WIN; 
            Browsers = new QmakeBrowsers();
            DefTextFormat = QmakeTextFormat.QMAKE_TXT_HTML;
            // Comes from the same culture constant that TipOfTheDay uses to choose its tips file.
            LocalLanguage = Constants.QUIZFABER_CULTURE;
            IsDefCharset = true;
            LocalServerSettings = new QmakeLocalServerSettings();

            // Database Parameters
            DbConfig = new ServerDatabaseParameters();
            FtpSettings = new FtpSettings();
            ProxySettings = new ProxySettings();

            ShowTipsOnStartUp = true;
            // Starting at 0 makes the first tip in the file the first one shown.
            TipCount = 0;
        }
    }
}
