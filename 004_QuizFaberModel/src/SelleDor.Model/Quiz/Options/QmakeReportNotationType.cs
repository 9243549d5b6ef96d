namespace SelleDor.Model.Quiz.Options
{
    /// <summary>
    /// defines the notation of the report
    /// </summary>
    public enum QmakeReportNotationType
    {
        /// <summary>
        /// Numbering starts at 1, so 0 is not a named value. Reports default to SIMPLE.
        /// </summary>
        QMAKE_REPNOT_PT = 1,

        /// <summary>
        /// use a simple notation for the report
        /// </summary>
        QMAKE_REPNOT_SIMPLE = 2
    }
}
