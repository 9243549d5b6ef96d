namespace QuizFaber.Model.Questions
{
    // Documento di Specifica XML - Formato XML delle domande custom - Rev. 1.0
    public enum CustomParameterType
    {
        /// <summary>
        /// UNDEFINED is 0, the default value of an unassigned field.
        /// </summary>
        UNDEFINED = 0,
        STRING = 1,
        INTEGER = 2,
        REAL = 3
    }
}
