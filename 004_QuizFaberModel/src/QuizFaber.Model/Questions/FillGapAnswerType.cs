namespace QuizFaber.Model.Questions
{
    // Documento di Specifica XML - Formato XML delle risposte FillGap - Rev. 1.0
    public enum FillGapAnswerType
    {
        /// <summary>
        /// The values are explicit. HIDE is 0, so it is the default when unset.
        /// </summary>
        QMAKE_FILLGAP_TYPE_HIDE = 0,
        QMAKE_FILLGAP_TYPE_OPEN = 1
    }
}
