namespace QuizFaber.Moodle
{
    /// <summary>
    /// Tipo di un gap di una domanda cloze di Moodle
    /// </summary>
    public enum TypeOfCloze
    {
        NONE,
        MULTICHOICE,    // {1:MULTICHOICE:=giusta~sbagliata}: scelta fra le parole
        SINGLECHOICE    // {1:SHORTANSWER:=giusta}: parola da scrivere
    }
}
