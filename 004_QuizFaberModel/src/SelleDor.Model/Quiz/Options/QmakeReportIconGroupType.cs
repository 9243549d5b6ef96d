namespace QuizFaber.Model.Quiz.Options
{
    /// <summary>
    /// the group of icons used in the report
    /// </summary>
    public enum QmakeReportIconGroupType
    {
        /// <summary>
        /// use a traditional icon set
        /// </summary>
        QMAKE_REP_TRADITIONAL_ICONS = 1, 

        /// <summary>
        /// use a alternative icon set
        /// </summary>
        QMAKE_REP_ALTERNATIVE_ICONS = 2
    }
}
