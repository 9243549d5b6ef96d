namespace QuizFaber.Model.Quiz
{
    // Valori della correttezza di una risposta nei risultati del quiz
    // (vedi QmakeQuizResultItem.Valid)
    public static class QmakeAnswer
    {
        public const int QMAKE_VALIDANS_RIGHT = 1;          // risposta giusta
        public const int QMAKE_VALIDANS_WRONG = -1;         // risposta sbagliata
        public const int QMAKE_VALIDANS_NOT_VALUATED = 2;   // risposta non valutata
        public const int QMAKE_VALIDANS_PARTIAL = 3;        // risposta parzialmente corretta
    }
}
