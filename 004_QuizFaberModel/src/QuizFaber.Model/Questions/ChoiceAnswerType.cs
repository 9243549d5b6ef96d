namespace QuizFaber.Model.Questions
{
    // Documento di Specifica XML - Formato XML delle risposte Choice - Rev. 1.0
    public enum ChoiceAnswerType
    {
        /// <summary>
        /// The values are explicit; keep them when adding or reordering members.
        /// </summary>
        QMAKE_ANS_TYPE_PT = 0,
        QMAKE_ANS_TYPE_RW = 1
    }
}
