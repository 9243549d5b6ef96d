namespace QuizFaber.Report
{
	/// <summary>
	/// Building Report results.
	/// </summary>
	public enum QmakeReportResult
	{
		/// <summary>
		/// OK is success; NotFound and Error are separate failure outcomes.
		/// </summary>
		OK,
		NotFound,
		Error
	}
}
