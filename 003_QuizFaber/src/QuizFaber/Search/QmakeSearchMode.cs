namespace QuizFaber.Search
{
    /// <summary>
    /// Modalita' della ricerca: solo trova, oppure trova e sostituisci.
    /// </summary>
    public enum QmakeSearchMode
    {
        FIND,
        REPLACE,
    }
}
