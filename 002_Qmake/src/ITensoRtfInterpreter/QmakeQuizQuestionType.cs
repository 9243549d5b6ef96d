namespace Qmake
{
    /// <summary>
    /// Tipo della domanda nei risultati (QmakeQuizResultItem.TypeOfQuest), come lo scrive il quiz:
    /// i valori di QuestionType, 101 per la scelta multipla con punteggi (QMAKE_MULTIANS_WITH_POINT)
    /// </summary>
    public enum QmakeQuizQuestionType
    {
        SELECT = 1,
        OPENED = 3,
        MATCHING = 5,
        MULTIPLE = 101
    }
}
