using QuizFaber.Common;

namespace QuizFaber
{
    /// <summary>
    /// Programma QuizFaber: versione e funzionalita' dell'edizione.
    /// L'avvio (Main) arriva con la finestra principale.
    /// </summary>
    public static partial class Program
    {
        /// <summary>
        /// versione del programma
        /// </summary>
        public static readonly string QUIZFABER_VERSION = Constants.QUIZFABER_VERSION;

        /// <summary>
        /// sottoversione (build) del programma
        /// </summary>
        public static readonly string QUIZFABER_SUBVERSION = Constants.QUIZFABER_SUBVERSION;

        /// <summary>
        /// funzionalita' dell'edizione (es. "ELEARNING"); nessuna nell'edizione standard
        /// </summary>
        public static readonly string QUIZFABER_FEATURES = "";
    }
}
