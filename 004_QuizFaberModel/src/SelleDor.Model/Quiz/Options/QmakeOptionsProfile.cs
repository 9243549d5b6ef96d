using QuizFaber.Model.Layouts;
using System;

namespace QuizFaber.Model.Quiz
{
    /// <summary>
    /// holds a set of accessory information of the quiz (author, argument, copyright, engagement rules)
    /// </summary>
    public class QmakeOptionsProfile : ICloneable
    {
        /// <summary>
        /// if true include the profile info
        /// </summary>
        public bool Include { get; set; }


        /// <summary>
        /// author of the quiz
        /// </summary>
        public string Author { get; set; }

        /// <summary>
        /// argument of the quiz
        /// </summary>
        public string Argument { get; set; }


        #region copyright Info

        /// <summary>
        /// the corporation of the copyright
        /// </summary>
        public string Corporation { get; set; }

        /// <summary>
        /// the year of the copyright
        /// </summary>
        public string Year { get; set; }

        /// <summary>
        /// the description of the quiz
        /// </summary>
        public string Description { get; set; }

        #endregion


        #region Engagement Info

        /// <summary>
        /// if TRUE show the engagement rules
        /// </summary>
        public bool ShowEngagementRules { get; set; }

        /// <summary>
        /// the text of the engagement rules
        /// </summary>
        public string EngagementRules { get; set; }

        /// <summary>
        /// the format has to be used by EngagementRules
        /// </summary>
        public QmakeTextFormat EngagementRulesFormat { get; set; }

        #endregion

        /// <summary>
        /// constructor
        /// </summary>
        public QmakeOptionsProfile()
        {
            // Year comes from the local clock at construction, so a new profile carries the
            // current year as text. EngagementRules starts as null rather than "", unlike the
            // other strings, so readers must handle null.
            Include = false;

            Author = "";
            Argument = "";

            Corporation = "";
            Year = DateTime.Now.Year.ToString();
            Description = "";

            ShowEngagementRules = false;
            EngagementRules = null;
            EngagementRulesFormat = QmakeTextFormat.QMAKE_TXT_TEXT;
        }


        /// <summary>
        /// MemberwiseClone gives a full copy because the members are bools, strings and an enum.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
