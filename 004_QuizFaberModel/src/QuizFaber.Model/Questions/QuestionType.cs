namespace QuizFaber.Model.Questions
{
    // Documento di Specifica XML - Formato XML delle domande 04-04-2020 Rev. 1.0
    public enum QuestionType
    {
        /// <summary>
        /// The values are explicit: HIDDENQST is 0 even though it is listed after the others.
        /// </summary>
        QMAKE_MULTIANS = 1,
        QMAKE_BOOLEAN = 2,
        QMAKE_OPENANS = 3,
        QMAKE_FILLGAP = 4,
        QMAKE_MATCHING = 5,
        QMAKE_HIDDENQST = 0,
        QMAKE_CUSTOMQST = 6
    }
}
