namespace QuizFaber.GUI.Results
{
    /// <summary>
    /// Results window thread methods.
    /// </summary>
    public enum ResultsThreadName
    {
        /// <summary>
        /// One value per background operation the results window can run.
        /// </summary>
        BUILD_REPORT,
        EXPORT_EXCEL_RESULTS,
        EXPORT_HTML_RESULTS,
        EXPORT_CSV_RESULTS,
    }
}
