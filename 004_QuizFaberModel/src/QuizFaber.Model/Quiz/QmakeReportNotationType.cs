namespace QuizFaber.Model.Quiz
{
	// Documento di Specifica XML - Formato XML dei Report - Rev. 1.0
	public enum QmakeReportNotationType
	{
		/// <summary>
		/// No member has the value 0, so an unassigned field matches neither member.
		/// </summary>
		QMAKE_REPNOT_PT = 1, // Notazione Francese Points
		QMAKE_REPNOT_SIMPLE = 2  // RW, W, R ..
	}
}
