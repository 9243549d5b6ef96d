using System;
using System.Windows.Forms;
using QuizFaber.Common;

namespace QuizFaber
{
    /// <summary>
    /// Programma QuizFaber: avvio e versione.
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
