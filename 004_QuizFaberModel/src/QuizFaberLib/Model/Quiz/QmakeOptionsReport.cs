/*
 * Holds the report and grading options of a quiz and provides two JavaScript snippets for
 * computing a mark. The snippets read variables named sommatoria, sommaPesi, minvoto, maxvoto and
 * roundvoto and assign voto, so the surrounding script must define them. Defaults enable grading
 * and the report with one column and the basic mark function, and leave the custom function text
 * empty.
 */
using System;
using QuizFaber.Model.Layouts;

namespace QuizFaber.Model.Quiz
{
    public class QmakeOptionsReport : ICloneable
    {
        private bool valutaQuiz;
        private string finalRemark;
        private QmakeTextFormat finalRemFormat;
        private bool showReport;
        private int nReportCols;
        private QmakeReportNotationType reportNotation;        
        private bool fullQstText;

        private bool ansReportAlways;
        private bool remReportAlways;

        private bool markPercentage;
        private QmakeComputeMarkFunctionType computeMarkFnType;
        private string computeMarkFunction;

        private bool valuateOnRetire;

        #region Internal data

        /// <summary>
        /// With roundvoto 1 the mark is rounded, with 0 it is left exact, and any other value
        /// rounds to a multiple of it. For example, min 0, max 10, sommatoria 6.3 and sommaPesi 10
        /// with roundvoto 0.5 gives votoReal 6.3, then Math.round(12.6)=13, so voto = 0 + 13*0.5 =
        /// 6.5.
        /// </summary>
        public static string FUNCTION_COMPUTEMARK_BASIC =
    @"if (roundvoto==1) {" + Environment.NewLine + 
    @"  voto = minvoto + Math.round(sommatoria*(maxvoto-minvoto)/sommaPesi); }" + Environment.NewLine + 
    @"else if (roundvoto==0) { " + Environment.NewLine + 
    @"  voto = minvoto + sommatoria*(maxvoto-minvoto)/sommaPesi; }" + Environment.NewLine + 
    @"else { " + Environment.NewLine + 
    @"  votoReal = sommatoria*(maxvoto-minvoto)/sommaPesi; " + Environment.NewLine + 
    @"  voto = minvoto + Math.round(votoReal / roundvoto) * roundvoto; }" + Environment.NewLine;

        /// <summary>
        /// Spreads (max-min)+1 steps over the weights and subtracts 1, then clamps to the minimum.
        /// For example, min 1, max 10 and sommaPesi 10 give 5 when sommatoria is 5 and 0 when
        /// sommatoria is 0, and the clamp then raises 0 to 1. Rounding applies only when roundvoto
        /// lies strictly between 0 and 1.
        /// </summary>
        public static string FUNCTION_COMPUTEMARK_PRECISE =
    @"if (sommaPesi >= 1) " + Environment.NewLine + 
    @"votoReal = ((((maxvoto - minvoto) + 1) / sommaPesi) * sommatoria) + minvoto - 1 ;" + Environment.NewLine + 
    @"else " + Environment.NewLine + 
    @"votoReal = minvoto;" + Environment.NewLine + 
    @"if ((roundvoto>0)&&(roundvoto<1))" + Environment.NewLine +
    @" voto = Math.round(votoReal / roundvoto) * roundvoto;" + Environment.NewLine +
    @"else" + Environment.NewLine +
    @" voto = votoReal;" + Environment.NewLine + 
    @"if (voto < minvoto) voto = minvoto;" + Environment.NewLine;

        #endregion

        public QmakeOptionsReport()
        {
            valutaQuiz = true;
            finalRemark = "";
            finalRemFormat = QmakeTextFormat.QMAKE_TXT_TEXT;
            showReport = true;
            nReportCols = 1;
            reportNotation = QmakeReportNotationType.QMAKE_REPNOT_PT;
            markPercentage = false;
            valuateOnRetire = false;
            computeMarkFnType = QmakeComputeMarkFunctionType.QMAKE_COMPUTE_MARK_BASIC;
            computeMarkFunction = "";
            fullQstText = true;
            ansReportAlways = true;
            remReportAlways = false;
        }

        #region Properties
        public bool ValutaQuiz
        {
            get { return valutaQuiz; }
            set { valutaQuiz = value; }
        }

        public string FinalRemark
        {
            get { return finalRemark; }
            set { finalRemark = value; }
        }

        public QmakeTextFormat FinalRemFormat
        {
            get { return finalRemFormat; }
            set { finalRemFormat = value; }
        }

        public bool ShowReport
        {
            get { return showReport; }
            set { showReport = value;
            }
        }

        public int NumReportCols
        {
            get { return nReportCols; }
            set { nReportCols = value; }
        }

        public QmakeReportNotationType ReportNotation
        {
            get { return reportNotation; }
            set { reportNotation = value; }
        }

        public bool FullQstText
        {
            get { return fullQstText; }
            set { fullQstText = value; }
        }

        public bool AnsReportAlways
        {
            get { return ansReportAlways; }
            set { ansReportAlways = value; }
        }

        public bool RemReportAlways
        {
            get { return remReportAlways; }
            set { remReportAlways = value; }
        }

        public bool MarkPercentage
        {
            get { return markPercentage; }
            set { markPercentage = value; }
        }

        public QmakeComputeMarkFunctionType ComputeMarkFunctionType
        {
            get { return computeMarkFnType; }
            set
            {
                computeMarkFnType = value;
            }
        }

        public string ComputeMarkFunction
        {
            get { return computeMarkFunction; }
            set { computeMarkFunction = value; }
        }

        public bool ValuateOnRetire
        {
            get { return valuateOnRetire; }
            set { valuateOnRetire = value; }
        }
        #endregion


        /// <summary>
        /// A memberwise copy is used; the string fields are shared but cannot be modified in place.
        /// </summary>
        public object Clone()
        {
            return (object)MemberwiseClone();
        }
    }
}
