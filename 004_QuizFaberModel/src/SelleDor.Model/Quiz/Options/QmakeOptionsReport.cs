using QuizFaber.Model.Layouts;
using QuizFaber.Model.Quiz.Options;
using System;

namespace QuizFaber.Model.Quiz
{
    /// <summary>
    /// hold options of the final report of the quiz
    /// </summary>
    public class QmakeOptionsReport : ICloneable
    {
        #region Valuta quiz

        /// <summary>
        /// if true the quiz is valuated
        /// </summary>
        public bool ValutaQuiz { get; set; }

        /// <summary>
        /// the final remark of the quiz
        /// </summary>
        public string FinalRemark { get; set; }

        /// <summary>
        /// the format of the final remark
        /// </summary>
        public QmakeTextFormat FinalRemFormat { get; set; }

        /// <summary>
        /// if TRUE the report is shown
        /// </summary>
        public bool ShowReport { get; set; }

        /// <summary>
        /// number of columns of the report
        /// </summary>
        public int NumReportCols { get; set; }

        /// <summary>
        /// the notation of the report
        /// </summary>
        public QmakeReportNotationType ReportNotation { get; set; }

        /// <summary>
        /// if true the full text of the question is reported
        /// </summary>
        public bool FullQstText { get; set; }

        /// <summary>
        /// if true the answers are always reported
        /// </summary>
        public bool AnsReportAlways { get; set; }

        /// <summary>
        /// if true the remarks are always reported
        /// </summary>
        public bool RemReportAlways { get; set; }

        /// <summary>
        /// if true the mark is shown as percentage
        /// </summary>
        public bool ShowMarkPercentage { get; set; }

        /// <summary>
        /// the same option as ShowMarkPercentage (name used by the quiz generator and by the .qz import)
        /// </summary>
        public bool MarkPercentage
        {
            // Alias for ShowMarkPercentage. Both names read and write the same value, so setting
            // either one changes the other.
            get { return ShowMarkPercentage; }
            set { ShowMarkPercentage = value; }
        }

        /// <summary>
        /// if true the mark is shown
        /// </summary>
        public bool ShowMark { get; set; }

        /// <summary>
        /// if true the points are shown
        /// </summary>
        public bool ShowPoints { get; set; }

        /// <summary>
        /// the function used to compute the final voto of the quiz
        /// </summary>
        public QmakeComputeMarkFunctionType ComputeMarkFunctionType { get; set; }

        /// <summary>
        /// the JavaScript function used to compute the mark if the ComputeMarkFunctionType is QMAKE_COMPUTE_MARK_CUSTOM
        /// </summary>
        public string ComputeMarkFunction { get; set; }

        /// <summary>
        /// if true the quiz is valuated when the student retires
        /// </summary>
        public bool ValuateOnRetire { get; set; }

        /// <summary>
        /// if true the unanswered questions are shown when the student retires
        /// </summary>
        public bool ShowUnansweredQuestionsOnRetire { get; set; }

        /// <summary>
        /// if true only the selected answer is indicated
        /// </summary>
        public bool IndicateOnlySelectedAnswer { get; set; }

        /// <summary>
        /// if true the revision is hidden
        /// </summary>
        public bool HideRevision { get; set; }

        /// <summary>
        /// if true the rows of the questions not valuated are hidden
        /// </summary>
        public bool HideRowQuestionsNotValuated { get; set; }

        /// <summary>
        /// the group of icons used in the report
        /// </summary>
        public QmakeReportIconGroupType TypeOfIcons { get; set; }

        /// <summary>
        /// the number of decimal places of the points
        /// </summary>
        public decimal NumDecimalPlacesPoints { get; set; }

        /// <summary>
        /// if not 0 take into account only the first N questions
        /// </summary>
        public int TakeOnlyQuestions { get; set; }
        #endregion

        /// <summary>
        /// constructor
        /// </summary>
        public QmakeOptionsReport()
        {
            // By default the quiz is valuated, the report and the mark are shown, and the points
            // and the percentage are hidden.
            ValutaQuiz = true;
            FinalRemark = "";
            FinalRemFormat = QmakeTextFormat.QMAKE_TXT_TEXT;
            ShowReport = true;
            NumReportCols = 1;
            ReportNotation = QmakeReportNotationType.QMAKE_REPNOT_SIMPLE;
            ShowMark = true;
            ShowMarkPercentage = false;
            ShowPoints = false;

            ValuateOnRetire = false;
            IndicateOnlySelectedAnswer = false;
            // BASIC scales the weighted sum to the mark range. With minvoto 0, maxvoto 10,
            // sommatoria 7, sommaPesi 10 and roundvoto 1, the mark is 0 + round(7*10/10) = 7. With
            // roundvoto 0.5 and sommatoria 7.3, it is round(7.3/0.5)*0.5 = 7.5.
            ComputeMarkFunctionType = QmakeComputeMarkFunctionType.QMAKE_COMPUTE_MARK_BASIC;
            // The script text is read only for CUSTOM. For comparison, PRECISE with minvoto 0,
            // maxvoto 10, sommaPesi 10 and sommatoria 7 gives (11/10)*7 + 0 - 1 = 6.7. It rounds
            // only when roundvoto is between 0 and 1, and a result below minvoto, such as -1 for
            // sommatoria 0, is raised to minvoto.
            ComputeMarkFunction = "";

            // report questions text
            FullQstText = true;
            AnsReportAlways = true;
            RemReportAlways = false;

            ShowUnansweredQuestionsOnRetire = true;

            // report
            HideRevision = false;
            HideRowQuestionsNotValuated = false;
            // NumDecimalPlacesPoints is a decimal and defaults to 2 places.
            // MAX_DEC_PLACE_FOR_POINTS below gives its upper bound.
            NumDecimalPlacesPoints = 2;
            // Zero means all questions are counted.
            TakeOnlyQuestions = 0; 
            TypeOfIcons = QmakeReportIconGroupType.QMAKE_REP_TRADITIONAL_ICONS;

        }
        /// <summary>
        /// MemberwiseClone gives a full copy because the members are value types, enums and
        /// strings.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>
        /// basic function to compute the mark
        /// </summary>
        public static string FUNCTION_COMPUTEMARK_BASIC =
          "if (roundvoto==1) {" + Environment.NewLine +
          "  voto = minvoto + Math.round(sommatoria*(maxvoto-minvoto)/sommaPesi); }" + Environment.NewLine +
          "else if (roundvoto==0) { " + Environment.NewLine +
          "  voto = minvoto + sommatoria*(maxvoto-minvoto)/sommaPesi; }" + Environment.NewLine +
          "else { " + Environment.NewLine +
          "  votoReal = sommatoria*(maxvoto-minvoto)/sommaPesi; " + Environment.NewLine +
          "  voto = minvoto + Math.round(votoReal / roundvoto) * roundvoto; }" + Environment.NewLine;

        /// <summary>
        /// preciso
        /// </summary>
        public static string FUNCTION_COMPUTEMARK_PRECISE =
          "if (sommaPesi >= 1) " + Environment.NewLine +
          "votoReal = ((((maxvoto - minvoto) + 1) / sommaPesi) * sommatoria) + minvoto - 1 ;" + Environment.NewLine +
          "else " + Environment.NewLine +
          "votoReal = minvoto;" + Environment.NewLine +
          "if ((roundvoto>0)&&(roundvoto<1))" + Environment.NewLine +
          " voto = Math.round(votoReal / roundvoto) * roundvoto;" + Environment.NewLine +
          "else" + Environment.NewLine +
          " voto = votoReal;" + Environment.NewLine +
          "if (voto < minvoto) voto = minvoto;" + Environment.NewLine;

        /// <summary>
        /// Upper bound for NumDecimalPlacesPoints. This class does not enforce it.
        /// </summary>
        public static int MAX_DEC_PLACE_FOR_POINTS = 9;

    }
}
