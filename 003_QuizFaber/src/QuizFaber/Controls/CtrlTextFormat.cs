using System;
using System.Drawing;
using System.Windows.Forms;

using Khendys.Controls;
using QuizFaber.Model.Layouts;

namespace QuizFaber.Controls
{
    /// <summary>
    /// Barra di formattazione di una casella di testo: carattere, dimensione, grassetto, corsivo, sottolineato,
    /// colore del testo e di evidenziazione della selezione; tiene il formato del testo della casella
    /// </summary>
    public partial class CtrlTextFormat : UserControl
    {
        private ExRichTextBox textBox;
        // la barra mostra la selezione: i suoi controlli non modificano il testo
        private bool updating;

        /// <summary>
        /// Costruttore
        /// </summary>
        public CtrlTextFormat()
        {
            InitializeComponent();
            foreach (FontFamily family in FontFamily.Families)
            {
                cbFontName.Items.Add(family.Name);
            }
        }

        /// <summary>
        /// Formato del testo della casella
        /// </summary>
        public QmakeTextFormat TextFormat { get; private set; }

        /// <summary>
        /// Collega la barra alla casella di testo (il formato resta quello di prima)
        /// </summary>
        public void Init(ExRichTextBox textBox)
        {
            Init(textBox, TextFormat);
        }

        /// <summary>
        /// Collega la barra alla casella di testo e ne tiene il formato
        /// </summary>
        public void Init(ExRichTextBox textBox, QmakeTextFormat format)
        {
            this.textBox = textBox;
            TextFormat = format;
            UpdateToolbar();
        }

        /// <summary>
        /// Mostra carattere e colori della selezione della casella
        /// </summary>
        public void UpdateToolbar()
        {
            if (textBox == null)
            {
                return;
            }
            updating = true;
            // null se la selezione ha piu' caratteri
            Font font = textBox.SelectionFont;
            cbFontName.Text = font != null ? font.Name : "";
            cbFontSize.Text = font != null ? font.SizeInPoints.ToString() : "";
            chkBold.Checked = font != null && font.Bold;
            chkItalic.Checked = font != null && font.Italic;
            chkUnderline.Checked = font != null && font.Underline;
            btnTextColor.ForeColor = textBox.SelectionColor;
            btnHighlightColor.BackColor = textBox.SelectionBackColor;
            updating = false;
        }

        #region Formattazione della selezione

        // carattere, dimensione e stile dei controlli sulla selezione
        private void ApplyFont()
        {
            if (updating || textBox == null)
            {
                return;
            }
            Font font = textBox.SelectionFont ?? textBox.Font;
            float size;
            bool sizeGiven = float.TryParse(cbFontSize.Text, out size) && size > 0;
            string name = cbFontName.Text;
            if (!sizeGiven)
            {
                size = font.SizeInPoints;
            }
            FontStyle style = (chkBold.Checked ? FontStyle.Bold : FontStyle.Regular)
                | (chkItalic.Checked ? FontStyle.Italic : FontStyle.Regular)
                | (chkUnderline.Checked ? FontStyle.Underline : FontStyle.Regular);
            if (textBox.SelectionFont == null && textBox.SelectionLength > 0)
            {
                // selezione con piu' caratteri: ognuno tiene nome, dimensione e stili propri se non scelti
                int start = textBox.SelectionStart;
                int length = textBox.SelectionLength;
                for (int i = start; i < start + length; i++)
                {
                    textBox.Select(i, 1);
                    Font charFont = textBox.SelectionFont ?? textBox.Font;
                    textBox.SelectionFont = new Font(name != "" ? name : charFont.Name,
                        sizeGiven ? size : charFont.SizeInPoints, charFont.Style | style);
                }
                textBox.Select(start, length);
            }
            else
            {
                textBox.SelectionFont = new Font(cbFontName.Text != "" ? cbFontName.Text : font.Name, size, style);
            }
            textBox.Focus();
            UpdateToolbar();
        }

        private void Font_Changed(object sender, EventArgs e)
        {
            ApplyFont();
        }

        // un nome o una dimensione scritti: Invio
        private void Font_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                ApplyFont();
                e.Handled = true;
            }
        }

        // colore del testo o di evidenziazione, scelto dall'utente
        private void Color_Click(object sender, EventArgs e)
        {
            if (textBox == null)
            {
                return;
            }
            bool foreground = sender == btnTextColor;
            using (ColorDialog dlg = new ColorDialog())
            {
                dlg.Color = foreground ? textBox.SelectionColor : textBox.SelectionBackColor;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    if (foreground)
                    {
                        textBox.SelectionColor = dlg.Color;
                    }
                    else
                    {
                        textBox.SelectionBackColor = dlg.Color;
                    }
                }
            }
            textBox.Focus();
            UpdateToolbar();
        }

        #endregion
    }
}
