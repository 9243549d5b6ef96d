using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;

using QuizFaber.Common.Export;
using QuizFaber.Common.Utils;

namespace QuizFaber.Export
{
    /// <summary>
    /// Stampa del quiz sulle pagine di un PrintDocument: titolo, introduzione, domande con le risposte, epilogo.
    /// Versione del docente: risposte giuste segnate ([X], in grassetto) e soluzioni;
    /// versione per chi risponde (forQuiz): caselle vuote, gap nascosti e righe per le risposte aperte.
    /// </summary>
    public class QmakePrint
    {
        /// <summary>
        /// dimensione del font se non specificata nei parametri di stampa
        /// </summary>
        private const float DEFAULT_FONT_SIZE = 12;

        /// <summary>
        /// impostazioni generali di QuizFaber
        /// </summary>
        private QmakeSettings settings;

        /// <summary>
        /// parametri di stampa: scenario, domande incluse, font, risposte giuste, opzioni
        /// </summary>
        private QmakeImportExportQuizParams printParams;

        /// <summary>
        /// true per la versione da dare a chi risponde al quiz
        /// </summary>
        private bool forQuiz;

        /// <summary>
        /// righe da stampare
        /// </summary>
        private List<QmakeExportRow> rows;

        /// <summary>
        /// messaggio di errore
        /// </summary>
        private string _errMsg;

        /// <summary>
        /// descrizione completa dell'errore
        /// </summary>
        private string _errDescr;

        public QmakePrint(QmakeSettings settings, QmakeImportExportQuizParams printParams, bool forQuiz)
        {
            this.settings = settings;
            this.printParams = printParams;
            this.forQuiz = forQuiz;
            this.rows = null;
            this._errMsg = null;
            this._errDescr = null;
        }

        /// <summary>
        /// messaggio di errore (null se non ci sono errori)
        /// </summary>
        public string ErrorMessage
        {
            get { return _errMsg; }
        }

        /// <summary>
        /// descrizione completa dell'errore
        /// </summary>
        public string ErrorDescription
        {
            get { return _errDescr; }
        }

        /// <summary>
        /// Stampa una pagina, a partire dalla riga currStep; alla fine currStep e' la prima riga della pagina
        /// seguente e ev.HasMorePages dice se ci sono altre pagine da stampare
        /// </summary>
        /// <param name="ev">la pagina da stampare</param>
        /// <param name="currStep">contatore della riga corrente</param>
        public void Print(PrintPageEventArgs ev, ref int currStep)
        {
            this._errMsg = null;
            this._errDescr = null;

            Dictionary<string, Font> fonts = new Dictionary<string, Font>();
            try
            {
                if (rows == null)
                {
                    rows = QmakeExportContent.GetRows(printParams, printParams.ExportRightAnswer, forQuiz, false);
                }

                Graphics g = ev.Graphics;
                Rectangle area = ev.MarginBounds;
                StringFormat format = new StringFormat(StringFormat.GenericTypographic);
                format.FormatFlags &= ~StringFormatFlags.NoWrap;
                format.Trimming = StringTrimming.Word;

                float y = area.Top;
                bool firstOnPage = true;

                while (currStep < rows.Count)
                {
                    QmakeExportRow row = rows[currStep];
                    if (row.IsEmpty && firstOnPage)
                    {
                        // nessuna riga vuota in cima alla pagina
                        currStep++;
                        continue;
                    }

                    Font font = GetFont(fonts, row.FontType, row.IsRight);
                    RectangleF rect = GetRowRect(g, fonts, row, area, y, format);

                    // una domanda resta sulla stessa pagina della sua prima risposta
                    float needed = rect.Height;
                    if (row.FontType == QmakeExportFontType.QUESTION_FONT && currStep + 1 < rows.Count && !rows[currStep + 1].IsEmpty)
                    {
                        needed += GetRowRect(g, fonts, rows[currStep + 1], area, y, format).Height;
                    }

                    if (y + needed > area.Bottom && !firstOnPage)
                    {
                        // la riga non entra: continua nella pagina seguente
                        ev.HasMorePages = true;
                        return;
                    }

                    if (!row.IsEmpty)
                    {
                        if (row.FontType == QmakeExportFontType.TITLE_FONT)
                        {
                            StringFormat centered = new StringFormat(format);
                            centered.Alignment = StringAlignment.Center;
                            g.DrawString(row.Text, font, Brushes.Black, rect, centered);
                        }
                        else
                        {
                            g.DrawString(row.Text, font, Brushes.Black, rect, format);
                        }
                    }

                    y += rect.Height;
                    currStep++;
                    firstOnPage = false;
                }

                ev.HasMorePages = false;
            }
            catch (Exception ex)
            {
                LOGS.WriteError(ex);
                this._errMsg = ex.Message;
                this._errDescr = ex.ToString();
                ev.HasMorePages = false;
            }
            finally
            {
                foreach (Font font in fonts.Values)
                {
                    font.Dispose();
                }
            }
        }

        /// <summary>
        /// Lo spazio occupato da una riga alla posizione y: rientrata secondo il livello, alta quanto il testo
        /// a capo nella larghezza disponibile
        /// </summary>
        private RectangleF GetRowRect(Graphics g, Dictionary<string, Font> fonts, QmakeExportRow row, Rectangle area, float y, StringFormat format)
        {
            Font font = GetFont(fonts, row.FontType, row.IsRight);
            float indentWidth = g.MeasureString("MM", GetFont(fonts, QmakeExportFontType.NORMAL_FONT, false)).Width;
            float x = area.Left + row.Level * indentWidth;
            float width = Math.Max(1, area.Right - x);

            float height = font.GetHeight(g);
            if (!row.IsEmpty)
            {
                height = Math.Max(height, g.MeasureString(row.Text, font, new SizeF(width, float.MaxValue), format).Height);
            }
            return new RectangleF(x, y, width, height);
        }

        /// <summary>
        /// Il font di una riga: titolo piu' grande in grassetto, domande e risposte giuste in grassetto,
        /// introduzione ed epilogo in corsivo
        /// </summary>
        private Font GetFont(Dictionary<string, Font> fonts, QmakeExportFontType fontType, bool isRight)
        {
            string fontName = String.IsNullOrEmpty(printParams.FontName) ? settings.DefaultFontName : printParams.FontName;
            float fontSize = Convert.ToSingle(printParams.FontSize);
            if (fontSize <= 0)
            {
                fontSize = DEFAULT_FONT_SIZE;
            }

            FontStyle style = FontStyle.Regular;
            switch (fontType)
            {
                case QmakeExportFontType.TITLE_FONT:
                    fontSize += 4;
                    style = FontStyle.Bold;
                    break;
                case QmakeExportFontType.QUESTION_FONT:
                    style = FontStyle.Bold;
                    break;
                case QmakeExportFontType.INTRO_EPI_FONT:
                    style = FontStyle.Italic;
                    break;
                case QmakeExportFontType.COPY_FONT:
                    fontSize = Math.Max(6, fontSize - 4);
                    break;
                default:
                    break;
            }
            if (isRight)
            {
                style |= FontStyle.Bold;
            }

            string key = fontSize.ToString() + "|" + style.ToString();
            Font font;
            if (!fonts.TryGetValue(key, out font))
            {
                font = new Font(fontName, fontSize, style);
                fonts.Add(key, font);
            }
            return font;
        }
    }
}
