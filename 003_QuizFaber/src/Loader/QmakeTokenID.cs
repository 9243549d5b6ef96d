namespace QuizFaber.Loader
{
    /// <summary>
    /// Marcatori del corpo di un file QZ (QuizFaber 2.x)
    /// </summary>
    public enum QmakeTokenID
    {
        JQUIZ_NOT_FOUND,        // nessun marcatore
        JQUIZ_QUEST_TOKEN,      // /#QST/       domanda
        JQUIZ_ANSWER_TOKEN,     // /#ANS/       risposta
        JQUIZ_RIGHT_ANS_TOKEN,  // /#ANS*/      risposta giusta
        JQUIZ_EXPLAN_TOKEN,     // /#EXP/       spiegazione della risposta
        JQUIZ_HINT_TOKEN,       // /#HINT/      suggerimento della risposta
        JQUIZ_TITLE_TOKEN,      // /#TITLE/     titolo del quiz
        JQUIZ_REM_TOKEN,        // /#REMARK/    commento iniziale
        JQUIZ_EPI_TOKEN,        // /#EPILOGUE/  commento finale
        JQUIZ_HEADER_TOKEN,     // /#TESTSCRIPT/ intestazione
        JQUIZ_QST_ABOVE_TOKEN,  // /#QST_TXTA/  testo sopra la domanda
        JQUIZ_QST_BELOW_TOKEN,  // /#QST_TXTB/  testo sotto la domanda
        JQUIZ_OBJ_TOKEN         // /#OBJ/       oggetto incorporato (binario)
    }
}
