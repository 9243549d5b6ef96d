/*
 * Holds the option groups a quiz carries: author profile, customer data fields, final actions
 * after the quiz, mark remarks, result saving, and the top-level QmakeOptions that owns one
 * instance of most groups. Groups with only value and string fields clone through MemberwiseClone.
 * The customer profile builds a fresh list and clones each field item into it, so a copy shares no
 * items. QmakeOptions creates its sub-groups once in the constructor and exposes them read-only,
 * so they are changed in place and never replaced.
 */
using QuizFaber.Common;
using QuizFaber.Common.Utils;
using QuizFaber.Model.Layouts;
using QuizFaber.Model.Questions;
using System;
using System.Collections.Generic;
using System.Web.UI;

namespace QuizFaber.Model.Quiz {
    /// <summary>
    /// Author block for the quiz. Year defaults to the current year as text.
    /// </summary>
    public class QmakeOptionQuizProfile: ICloneable {

        bool include;
        string author;
        string argument;
        string corporation;
        string year;

        public QmakeOptionQuizProfile() {
            this.include = false;
            this.author = "";
            this.argument = "";
            this.corporation = "";
            this.year = DateTime.Now.Year.ToString();
        }

        public bool Include { get=>include; set=>include = value; }
        public string Author { get=>author; set=>author = value; }
        public string Argument { get=>argument; set=>argument = value; }
        public string Corporation { get=> corporation; set=> corporation = value; }
        public string Year { get=> year; set=> year = value; }

        public object Clone() {
            return this.MemberwiseClone();
        }
    }

    public class QmakeOptionsCustomerDataItem: ICloneable {
        bool included;
        bool required;
        bool identity;
        string field;

        public QmakeOptionsCustomerDataItem() {
            this.included = false;
            this.required = false;
            this.identity = false;
            this.field = "";
        }

        /// <summary>
        /// True only when Field is non-null and not blank after trimming.
        /// </summary>
        public bool IsValid() {
            return (this.field != null && this.field.Trim()!="");
        }

        public bool Included { get =>included; set=>included = value; }
        public bool Required { get=>required; set=>required = value; }
        public bool Identity { get=>identity; set=>identity = value; }
        public string Field { get=>field; set=>field = value; }

        public object Clone() {
            return this.MemberwiseClone();
        }
    }

    /// <summary>
    /// What is asked of the person taking the quiz: the name-asking mode plus a list of extra data
    /// fields.
    /// </summary>
    public class QmakeOptionsCustomerProfile: ICloneable {

        public const int MAX_CUSTOMER_DATA_INPUT = 100;
        QmakeAskToCustomerType askName;

        List<QmakeOptionsCustomerDataItem> inFields;

        public QmakeOptionsCustomerProfile() {
            this.askName = QmakeAskToCustomerType.QMAKE_NO_ASKNAME;
            this.inFields = new List<QmakeOptionsCustomerDataItem>();
        }

        /// <summary>
        /// Copies only AskName and starts with an empty list; Clone fills the list with copies of
        /// each field item.
        /// </summary>
        public QmakeOptionsCustomerProfile(QmakeOptionsCustomerProfile other) {
            this.askName = other.AskName;
            this.inFields=new List<QmakeOptionsCustomerDataItem>();
        }

        public QmakeAskToCustomerType AskName { get => askName; set => askName = value; }
        /// <summary>
        /// Getter-only, so callers edit the list itself but cannot swap it for another.
        /// </summary>
        public List<QmakeOptionsCustomerDataItem> InFields { get=>inFields; }

        public object Clone() {
            QmakeOptionsCustomerProfile clonedItem=new QmakeOptionsCustomerProfile(this);

            foreach (QmakeOptionsCustomerDataItem it in this.InFields) {
                clonedItem.InFields.Add((QmakeOptionsCustomerDataItem)it.Clone());
            }

            return clonedItem;
        }
    }

    /// <summary>
    /// Actions offered when the quiz ends: printing, a link back, review and repeat rules. The
    /// constructor sets the defaults.
    /// </summary>
    public class QmakeOptionsFinalActions: ICloneable {
        bool askPrintQuiz;
        string linkBack;
        string linkName;
        bool openNewWin;
        bool includePrintBtn;
        bool noLinkback;
        bool reviewQuiz;

        QmakeQuizRepeatMode repeatMode;
        int minRepeatMark;
        int maxRepeatTimes;

        public QmakeOptionsFinalActions() {
            this.askPrintQuiz = false;
            this.linkBack = "";
            this.linkName = "";
            this.openNewWin = true;
            this.includePrintBtn = true;
            this.noLinkback = true;
            this.repeatMode = QmakeQuizRepeatMode.QMAKE_NO_REPEAT_QUIZ;
            this.minRepeatMark = 6;
            this.maxRepeatTimes = 100;
            this.reviewQuiz = false;
        }

        public bool AskPrintQuiz { get=>askPrintQuiz; set=>askPrintQuiz = value; }
        public string LinkBack { get=>linkBack; set=>linkBack = value; }
        public string LinkName { get=>linkName; set=>linkName = value; }
        public bool OpenNewWin { get=>openNewWin; set=>openNewWin = value; }
        public bool IncludePrintBtn { get => includePrintBtn; set=>includePrintBtn = value; }
        public bool NoLinkback { get=>noLinkback; set=>noLinkback = value; }
        public bool ReviewQuiz { get=>reviewQuiz; set=>reviewQuiz = value; }
        public QmakeQuizRepeatMode RepeatMode { get=>repeatMode; set=>repeatMode = value; }
        public int MinRepeatMark { get=>minRepeatMark; set=>minRepeatMark = value; }
        public int MaxRepeatTimes { get=>maxRepeatTimes; set=>maxRepeatTimes = value; }

        public object Clone() {
            return this.MemberwiseClone();
        }
    }

    /// <summary>
    /// A remark shown for marks in the FromMark to ToMark range, with its text format, a link and a
    /// substitution type.
    /// </summary>
    public class QmakeMarkRemark: ICloneable {

        float fromMark;
        float toMark;
        string rem;
        QmakeTextFormat remFormat;
        string link;
        QmakeValuationType typeOfSubstitution;

        public QmakeMarkRemark() {
            this.fromMark = 0;
            this.toMark = 0;
            this.rem = "";
            this.remFormat = QmakeTextFormat.QMAKE_TXT_TEXT;
            this.link = "";
            this.typeOfSubstitution = QmakeValuationType.QMAKE_NO_VALUATION;
        }

        public float FromMark { get => fromMark; set => fromMark = value; }
        public float ToMark { get => toMark; set => toMark = value; }
        public string Rem { get => rem; set => rem = value; }
        public QmakeTextFormat RemFormat { get => remFormat; set => remFormat = value; }
        public string Link { get => link; set => link = value; }

        public QmakeValuationType TypeOfSubstitution { get => typeOfSubstitution; set => typeOfSubstitution = value; }

        public object Clone() {
            return this.MemberwiseClone();
        }
    }

    /// <summary>
    /// Where results are sent, chosen by SaveLevel; only the web app and Node.js levels produce an
    /// address.
    /// </summary>
    public class QmakeOptionsSaving: IServerUrl, ICloneable {
        public const string DEFAULT_WEB_APP_URL= "https://script.google.com/macros/";
        public QmakeSavingLevel SaveLevel { get; set; }
        public string WebAppURL { get; set; }
        public string SpreadSheetName { get; set; }
        public bool UseLocalHost { get; set; }
        public string WebAddress { get; set; }
        public int? PortNum { get; set; }
        public int QuizID { get; set; }

        public QmakeOptionsSaving() {
            this.UseLocalHost = true;
            this.WebAddress = "";
            this.PortNum = null;
            this.SaveLevel = QmakeSavingLevel.QMAKE_NO_SAVE;
            this.WebAppURL = DEFAULT_WEB_APP_URL;
            this.SpreadSheetName = "quiz_archive";
            this.QuizID = 0;
        }

        /// <summary>
        /// The web app level returns WebAppURL and ignores path and getParameters. The Node.js
        /// level builds the address from WebAddress, the optional port, the path and the parameters
        /// through Utility.ComponeURL. Every other level returns "".
        /// </summary>
        public string GetWebAddress(string path = null, List<Tuple<string, string>> getParameters = null) {
            if (this.SaveLevel == QmakeSavingLevel.QMAKE_SEND_WEBAPP) {
                return this.WebAppURL;
            } else if (this.SaveLevel == QmakeSavingLevel.QMAKE_SEND_NODEJS) {
                return Utility.ComponeURL(this.WebAddress, this.PortNum, path, getParameters);
            } else
                return "";
        }

        public object Clone() {
            return this.MemberwiseClone();
        }


    }

    /// <summary>
    /// Top-level quiz options: mark range and rounding, duration, behaviour flags, and the
    /// sub-option groups.
    /// </summary>
    public class QmakeOptions: BaseClonable {
        public int MaxVoto { get; set; }
        public int MinVoto { get; set; }
        public int Duration { get; set; }
        public float RoundVoto { get; set; }

        public bool SilentAns { get; set; }
        public bool QuizRetire { get; set; }
        public bool RandQuest { get; set; }
        public bool RandAnswers { get; set; }
        public bool EnableReload { get; set; }
        public bool HideStatusBar { get; set; }
        public bool HideTitleBar { get; set; }
        public bool AllowChangeTheChoiceAlways { get; set; }
        public QmakeOptionsQuestions Questions { get; }
        public QmakeOptionsSounds Sounds { get; }
        public QmakeOptionsSaving Saving { get; }
        public QmakeOptionsReport Report { get; }
        public QmakeOptionQuizProfile Profile { get; }
        public QmakeOptionsCustomerProfile Customer { get; }
        public QmakeOptionsFinalActions FinalAction { get; }
        public QmakeOptionsValuation Valuation { get; }

        /// <summary>
        /// With no argument, C# overload resolution picks the parameterless constructor below, so
        /// this one runs only when sortAns is passed. Both build the same sub-groups and call
        /// Clear.
        /// </summary>
        public QmakeOptions(bool sortAns = false) {
            this.Questions = new QmakeOptionsQuestions();
            this.Sounds = new QmakeOptionsSounds();
            this.Saving = new QmakeOptionsSaving();
            this.Report = new QmakeOptionsReport();
            this.Profile = new QmakeOptionQuizProfile();
            this.Customer = new QmakeOptionsCustomerProfile();
            this.FinalAction = new QmakeOptionsFinalActions();
            this.Valuation = new QmakeOptionsValuation();
            this.Clear(sortAns);
        }

        public QmakeOptions() {
            this.Questions = new QmakeOptionsQuestions();
            this.Sounds = new QmakeOptionsSounds();
            this.Saving = new QmakeOptionsSaving();
            this.Report = new QmakeOptionsReport();
            this.Profile = new QmakeOptionQuizProfile();
            this.Customer = new QmakeOptionsCustomerProfile();
            this.FinalAction = new QmakeOptionsFinalActions();
            this.Valuation=new QmakeOptionsValuation();
            this.Clear();
        }


        /// <summary>
        /// Resets only the scalar options; the sub-option groups keep their state. RandAnswers
        /// takes sortAns.
        /// </summary>
        void Clear(bool sortAns = false) {
            this.MaxVoto = 10;
            this.MinVoto = 0;
            this.RoundVoto = 1.0f;
            this.Duration = 30;
            this.SilentAns = false;
            this.HideStatusBar = false;
            this.HideTitleBar = false;
            this.QuizRetire = false;
            this.RandQuest = false;
            this.RandAnswers = sortAns;
            this.EnableReload = true;
            this.AllowChangeTheChoiceAlways = false;
        }
    }
}
