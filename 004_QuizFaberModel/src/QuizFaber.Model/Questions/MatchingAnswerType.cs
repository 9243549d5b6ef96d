namespace QuizFaber.Model.Questions
{
    // Documento di Specifica XML - Formato XML delle risposte Matching - Rev. 1.0
    public enum MatchingAnswerType
    {
        /// <summary>
        /// TEXT is 0, the default when no type is set.
        /// </summary>
        QMAKE_MATCHING_TYPE_TEXT = 0,
        QMAKE_MATCHING_TYPE_MM_TEXT = 1
    }
}
