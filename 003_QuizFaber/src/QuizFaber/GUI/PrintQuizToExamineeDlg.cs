using System.Drawing;
using System.Windows.Forms;

namespace QuizFaber.GUI
{
    /// <summary>
    /// Stampa del quiz, versione da dare a chi risponde: la stampa del docente senza risposte giuste e opzioni
    /// (gia' escluse dal chiamante), cioe' font e pie' di pagina
    /// </summary>
    public class PrintQuizToExamineeDlg : PrintQuizDlg
    {
        /// <summary>
        /// Costruttore
        /// </summary>
        public PrintQuizToExamineeDlg()
        {
            // il resto sale al posto del riquadro del contenuto
            int shift = gbFont.Top - gbContent.Top;
            Controls.Remove(gbContent);
            foreach (Control control in Controls)
            {
                control.Top -= shift;
            }
            ClientSize = new Size(ClientSize.Width, ClientSize.Height - shift);
        }
    }
}
