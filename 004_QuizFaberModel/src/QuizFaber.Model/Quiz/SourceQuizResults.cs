namespace QuizFaber.Model.Quiz
{
	// Documento di Specifica XML - Formato XML dei Report - Rev. 1.0
	public enum SourceQuizResults
	{
		/// <summary>
		/// No member is 0, so an unassigned field matches neither LOCAL nor REMOTE.
		/// </summary>
		LOCAL_FROM_LOG_FILE = 1,
		REMOTE = 2
	}
}
