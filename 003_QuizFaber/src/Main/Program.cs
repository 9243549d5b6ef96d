using System;
using System.Windows.Forms;
using QuizFaber.Common;

namespace QuizFaber
{
    /// <summary>
    /// Programma QuizFaber: avvio, versione e funzionalita' dell'edizione.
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

        /// <summary>
        /// avvio: QuizFaber.exe [file.xqz]; la finestra principale legge da se' la riga di comando (MainForm_Load)
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
