using System;
using System.Drawing;
using System.Windows.Forms;

using QuizFaber.Common;
using QuizFaber.Common.Utils;
using QuizFaber.Common.Utils.RtfToText;
using QuizFaber.Model.Layouts;
using QuizFaber.Utils;
using QuizFaber.Utils.Help;

namespace QuizFaber.GUI
{
    /// <summary>
    /// Editor di un testo del quiz (commento iniziale e finale) nel suo formato: testo, HTML o RTF
    /// </summary>
    public partial class TextEditorDlg : BaseDialog
    {
        private QmakeTextFormat textFormat;
        private string text;
        private QmakeStrFormat layoutFormat;
        private Color backColor;

        /// <summary>
        /// Testo modificato (dopo OK): RTF se il formato e' RTF, altrimenti il testo semplice o HTML
        /// </summary>
        public string TextBox
        {
            get { return text; }
        }

        public TextEditorDlg(QmakeTextFormat textFormat) : base(QmakeHelp.TopicId.IDH_REM)
        {
            InitializeComponent();
            if (Utility.IsRunningOnMono())
            {
                RuntimeLocalizer.ChangeCulture(this, Constants.QUIZFABER_CULTURE);
            }
            this.textFormat = textFormat;
        }

        /// <summary>
        /// Titolo del dialogo, testo da modificare, formato del layout in cui mostrarlo e
        /// colore di sfondo (Color.Empty: quello del layout)
        /// </summary>
        public void Init(string title, string text, QmakeStrFormat layoutFormat, Color backColor)
        {
            base.Init();
            this.Text = title;
            this.text = text;
            this.layoutFormat = layoutFormat;
            this.backColor = backColor;
            Write();
        }

        /// <summary>
        /// Mostra il testo come la finestra principale (SetTextBox): l'RTF con i colori e il carattere del layout
        /// </summary>
        protected override void Write()
        {
            // sotto Mono l'RTF assegnato prima che il controllo abbia un handle perde la formattazione
            IntPtr handle = rtbText.Handle;
            rtbText.Clear();
            if (textFormat == QmakeTextFormat.QMAKE_TXT_RTF)
            {
                // i colori prima del testo: sotto Mono ForeColor riformatta tutto il testo gia' presente
                rtbText.BackColor = layoutFormat.GetBkColor();
                rtbText.ForeColor = layoutFormat.GetFkColor();
                if (RtfToText.IsStringRFTFormat(text))
                {
                    rtbText.Rtf = text;
                }
                else
                {
                    rtbText.Text = text ?? "";
                }
                rtbText.SelectionFont = layoutFormat.GetWindowsFont();
                rtbText.SelectionColor = layoutFormat.GetFkColor();
                rtbText.SelectionBackColor = layoutFormat.GetBkColor();
            }
            else
            {
                rtbText.Font = layoutFormat.GetWindowsFont();
                rtbText.BackColor = Color.White;
                rtbText.ForeColor = Color.Black;
                rtbText.Text = text ?? "";
            }
            if (backColor != Color.Empty)
            {
                rtbText.BackColor = backColor;
            }
        }

        protected override void Read()
        {
            text = (textFormat == QmakeTextFormat.QMAKE_TXT_RTF) ? rtbText.Rtf : rtbText.Text;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Read();
            DialogResult = DialogResult.OK;
        }
    }
}
