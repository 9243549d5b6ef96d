using System;

namespace QuizFaber.Model.Quiz
{
    /// <summary>
    /// holds the options about the actions at the end of the quiz
    /// </summary>
    public class QmakeOptionsFinalActions : ICloneable
    {
        /// <summary>
        /// if true the student is asked if he wants to print the quiz
        /// </summary>
        public bool AskPrintQuiz { get; set; }

        /// <summary>
        /// the address of the link back
        /// </summary>
        public string LinkBack { get; set; }

        /// <summary>
        /// the text of the link back
        /// </summary>
        public string LinkName { get; set; }      

        /// <summary>
        /// if true the link is opened in a new window
        /// </summary>
        public bool OpenNewWin { get; set; }

        /// <summary>
        /// if true the print button is included
        /// </summary>
        public bool IncludePrintBtn { get; set; }

        /// <summary>
        /// if true no link back is used
        /// </summary>
        public bool NoLinkback { get; set; }

        /// <summary>
        /// if true the quiz can be reviewed
        /// </summary>
        public bool ReviewQuiz { get; set; }

        /// <summary>
        /// defines how the quiz can be repeated
        /// </summary>
        public QmakeQuizRepeatMode RepeatMode { get; set; }

        /// <summary>
        /// the mark used to decide if the quiz has to be repeated
        /// </summary>
        public int MinRepeatMark { get; set; }

        /// <summary>
        /// maximum number of times a quiz can be repeated
        /// </summary>
        public int MaxRepeatTimes { get; set; }

        /// <summary>
        /// if TRUE includes the repeat button
        /// </summary>
        public bool IncludeRepeatButton { get; set; }


        /// <summary>
        /// constructor
        /// </summary>
        public QmakeOptionsFinalActions()
        {
            // By default the quiz is not repeated and NoLinkback is true with an empty LinkBack
            // and LinkName. MinRepeatMark 6 sits on the default 0 to 10 mark scale of
            // QmakeOptions.
            AskPrintQuiz = false;
            LinkBack = "";
            LinkName = "";
            OpenNewWin = true;
            IncludePrintBtn = true;
            NoLinkback = true;
            RepeatMode = QmakeQuizRepeatMode.QMAKE_NO_REPEAT_QUIZ;
            MinRepeatMark = 6;
            MaxRepeatTimes = 100;
            ReviewQuiz = false;
            IncludeRepeatButton = true;
        }

        /// <summary>
        /// MemberwiseClone gives a full copy because the members are bools, ints, an enum and
        /// strings.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
