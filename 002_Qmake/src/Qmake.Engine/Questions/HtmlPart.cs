namespace Qmake.Engine.Questions
{
    /// <summary>
    /// Parti di testo del quiz (indice "part" di GetHTML); per le domande: 0 testo, 1 sopra, 2 sotto, 3 commento
    /// </summary>
    public enum HtmlPart
    {
        Intro = 1,
        Epilogue = 2,
        Slide = 10     // Slide + i per la slide i-esima
    }
}
