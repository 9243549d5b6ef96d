using QuizFaber.Common.Utils;
using QuizFaber.Model.Layouts;
using QuizFaber.Model.Questions;

namespace QuizFaber.Model.Quiz
{
    /// <summary>
    /// this is the main container of all the quiz options
    /// </summary>
    public class QmakeOptions :  BaseClonable
    {
        // basic
        /// <summary>
        /// the maximum votation level
        /// </summary>
        public int MaxVoto { get; set; }

        /// <summary>
        /// the minimum votation level
        /// </summary>
        public int MinVoto { get; set; }

        /// <summary>
        /// the duration of the quiz
        /// </summary>
        public int Duration { get; set; }


        /// <summary>
        /// defines how the voto is rounded
        /// </summary>
        public float RoundVoto { get; set; }

        /// <summary>
        /// silent answers
        /// </summary>
        public bool SilentAns { get; set; }

        /// <summary>
        /// if TRUE the student can retire from the quiz
        /// </summary>
        public bool QuizRetire { get; set; }

        /// <summary>
        /// if RandQuest == true the questions are presented in a random order
        /// </summary>
        public bool RandQuest { get; set; }

        /// <summary>
        /// if RandAnswers == true the answers are presented in a random order
        /// </summary>
        public bool RandAnswers { get; set; }

        /// <summary>
        /// if TRUE the quiz can be reloaded
        /// </summary>
        public bool EnableReload { get; set; }

        /// <summary>
        /// if TRUE the status bar is hidden
        /// </summary>
        public bool HideStatusBar { get; set; }

        /// <summary>
        /// if TRUE the title bar is hidden
        /// </summary>
        public bool HideTitleBar { get; set; }

        /// <summary>
        /// allow to change the choice always
        /// </summary>
        public bool AllowChangeTheChoiceAlways { get; set; }


        /// <summary>
        /// points of the questions
        /// </summary>
        public QuestionPoints Points { get; set; }

        /// <summary>
        /// if TRUE the internal library is used
        /// </summary>
        public bool UseInternalLibrary { get; set; }

        #region sections of options behavior

        /// <summary>
        /// contains the options about the behavior of the questions
        /// </summary>
        public QmakeOptionsQuestions Questions { get; }

        /// <summary>
        /// contains the options about the sounds
        /// </summary>
        public QmakeOptionsSounds Sounds { get; }

        /// <summary>
        /// contains the options about saving the results of the quiz
        /// </summary>
        public QmakeOptionsSaving Saving { get; }

        /// <summary>
        /// contains the options related to the final report
        /// </summary>
        public QmakeOptionsReport Report { get;  }

        /// <summary>
        /// contains the options about the final actions
        /// </summary>
        public QmakeOptionsFinalActions FinalAction { get; }  
        
        /// <summary>
        /// contains the options about the customer profile
        /// </summary>
        public QmakeOptionsCustomerProfile Customer { get; }

        /// <summary>
        /// contains the profile of the quiz
        /// </summary>
        public QmakeOptionsProfile Profile { get; }

        /// <summary>
        /// contains the valuation ranges
        /// </summary>
        public QmakeOptionsValuation Valuation { get; }
        #endregion

        /// <summary>
        /// constructor
        /// </summary>
        public QmakeOptions() : this(false) { }
        /// <summary>
        /// The section properties are get-only, so they are created only here and keep the same
        /// instance for the life of the options. Callers change them in place. Points is the only
        /// child object with a setter.
        /// </summary>
        public QmakeOptions(bool sortAns)
        {
            this.Questions = new QmakeOptionsQuestions();
            Profile = new QmakeOptionsProfile();
            Customer = new QmakeOptionsCustomerProfile();
            Sounds = new QmakeOptionsSounds();
            Valuation = new QmakeOptionsValuation();
            Saving = new QmakeOptionsSaving();
            FinalAction = new QmakeOptionsFinalActions();
            Report = new QmakeOptionsReport();
            Points = new QuestionPoints();

            // Clear resets only the basic values. The sections keep the defaults set by their own
            // constructors.
            Clear(sortAns);
        }

        private void Clear(bool sortAns = false)
        {
            // Default marks run from 0 to 10, rounded to whole units. With RoundVoto 1 the basic
            // script rounds to an integer.
            MaxVoto = 10;
            MinVoto = 0;
            RoundVoto = 1; 
            Duration = 30;

            SilentAns = false;
            HideStatusBar = false;
            HideTitleBar = false;

            QuizRetire = false;
            RandQuest = false;
            // RandAnswers is the only value taken from the constructor argument; the parameterless
            // constructor passes false.
            RandAnswers = sortAns;
            EnableReload = true;
            AllowChangeTheChoiceAlways = false;

            UseInternalLibrary = false;
        }
    }
}
