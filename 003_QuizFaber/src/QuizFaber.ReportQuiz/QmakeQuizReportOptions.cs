/*
 * Holds report options: an Anonymize flag, false by default, and the constant ANONYMIZE_BASE_VALUE
 * of 10000.
 */
namespace QuizFaber.Report
{
    public class QmakeQuizReportOptions
    {
		public bool Anonymize { get; set; }

		public const long ANONYMIZE_BASE_VALUE = 10000;

		public QmakeQuizReportOptions() : base()
		{
			Anonymize = false;
		}
	}
}
