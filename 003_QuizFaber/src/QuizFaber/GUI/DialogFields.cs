using System;
using System.Windows.Forms;

using QuizFaber.Model.Layouts;

namespace QuizFaber.GUI
{
    /// <summary>
    /// Campi comuni dei dialoghi: testi di un modello in una casella di testo ricco secondo il loro
    /// formato (RTF come testo formattato, testo semplice e HTML come sono) e numeri nei limiti di un controllo
    /// </summary>
    internal static class DialogFields
    {
        /// <summary>
        /// Scrive il testo nella casella
        /// </summary>
        public static void WriteText(RichTextBox textBox, string text, QmakeTextFormat format)
        {
            if (format == QmakeTextFormat.QMAKE_TXT_RTF && text != null && text.StartsWith("{\\rtf"))
            {
                textBox.Rtf = text;
            }
            else
            {
                textBox.Text = text;
            }
            textBox.Modified = false;
        }

        /// <summary>
        /// Legge il testo della casella nel formato dato (vuoto se la casella e' vuota); il testo di prima
        /// se la casella non e' stata modificata (la rilettura dell'RTF ne perderebbe la formattazione)
        /// </summary>
        public static string ReadText(RichTextBox textBox, string text, QmakeTextFormat format)
        {
            if (!textBox.Modified)
            {
                return text;
            }
            if (textBox.TextLength == 0)
            {
                return "";
            }
            return format == QmakeTextFormat.QMAKE_TXT_RTF ? textBox.Rtf : textBox.Text;
        }

        /// <summary>
        /// Scrive un numero nel controllo, riportato nei suoi limiti
        /// </summary>
        public static void SetNumber(NumericUpDown control, int value)
        {
            control.Value = Math.Max(control.Minimum, Math.Min(control.Maximum, value));
        }
    }
}
