using System;
using System.Globalization;
using System.Windows.Forms;

namespace QuizFaber.Controls
{
    /// <summary>
    /// Casella di testo che accetta solo cifre e il segno meno (il separatore decimale se AllowRealNumber,
    /// lo spazio se AllowSpace)
    /// </summary>
    public class NumericTextBox : TextBox
    {
        /// <summary>
        /// Accetta il separatore decimale
        /// </summary>
        public bool AllowRealNumber { get; set; }

        /// <summary>
        /// Accetta lo spazio
        /// </summary>
        public bool AllowSpace { get; set; }

        /// <summary>
        /// Valore intero del testo (0 se vuoto o non numerico; un numero reale e' troncato)
        /// </summary>
        public int IntValue
        {
            get
            {
                double value;
                return double.TryParse(Text, NumberStyles.Float, CultureInfo.CurrentCulture, out value) ? (int)value : 0;
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            NumberFormatInfo format = CultureInfo.CurrentCulture.NumberFormat;
            string key = e.KeyChar.ToString();
            bool allowed = Char.IsDigit(e.KeyChar) || Char.IsControl(e.KeyChar) || key == format.NegativeSign
                || (AllowRealNumber && key == format.NumberDecimalSeparator)
                || (AllowSpace && e.KeyChar == ' ');
            e.Handled = !allowed;
        }
    }
}
