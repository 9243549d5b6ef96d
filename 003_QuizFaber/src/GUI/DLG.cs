using System.Resources;

using QuizFaber.Common;

namespace QuizFaber.GUI
{
    /// <summary>
    /// Finestre di dialogo comuni e tabella delle stringhe localizzate del programma.
    /// </summary>
    public static class DLG
    {
        /// <summary>
        /// Tabella delle stringhe nella cultura del programma ("QuizFaber.Properties.Resources-fr");
        /// la finestra principale la reimposta all'avvio (InitResourceManager)
        /// </summary>
        public static ResourceManager ResourceManager { get; set; } =
            new ResourceManager(Constants.QUIZFABER_RESOURCES + "-" + Constants.QUIZFABER_CULTURE, typeof(DLG).Assembly);
    }
}
