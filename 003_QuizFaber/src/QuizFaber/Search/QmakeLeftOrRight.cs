namespace QuizFaber.Search
{
    /// <summary>
    /// Lato della coppia (domande di abbinamento) in cui e' stato trovato il testo.
    /// </summary>
    public enum QmakeLeftOrRight
    {
        NONE,
        LEFT,
        RIGHT,
        BOTH,
    }
}
