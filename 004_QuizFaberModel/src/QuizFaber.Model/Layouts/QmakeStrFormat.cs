/*
 * Describes how a piece of text is formatted: a QmakeFont, foreground and background colors, text
 * alignment and margins, with each group guarded by an isDef flag. While a flag is true,
 * GetCSSProperties leaves that group out, so only explicitly set values reach the CSS that GetCSS
 * wraps in an optional class rule. The same settings can be turned into a System.Drawing.Font,
 * Color values or RTF color-table entries. The static Convert methods move the font and foreground
 * color between System.Drawing objects and an existing format. Copies go through the copy
 * constructor, which always builds a separate QmakeFont.
 */
using QuizFaber.Common.Utils;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace QuizFaber.Model.Layouts
{
    //
    //  Documento di Specifica XML - Formato XML dei Formati delle stringhe - Ver. 1.0
    //  Comune a HTML-CSS e HTML-CSS-JS

    public class QmakeStrFormat : ICloneable
    {
        //
        private QmakeFont font; //  QmakeFormatFont
        //
        // 4 byte on XML
        private UInt64 fkColTable;     // Colori Tabella
        /// <summary>
        /// Both colors hold values built by Utility.RGB and are emitted as CSS only when the
        /// matching isDef flag is false.
        /// </summary>
        private UInt64 bkColTable;
        //
        private Boolean isDefFont;
        private Boolean isDefBkColor;
        private Boolean isDefFkColor;
        //
        // Specifico per HTML-CSS e successivi
        private string textAlign;
        //
        // Nuovi campi da HTML5+CSS3+JS ==> IL FLAG DEFMARGINS su XML  (pari al pezzo in Blu)...
        private Boolean isDefMargins;
        /// <summary>
        /// Margins are in pixels and are emitted all four together, only when isDefMargins is
        /// false.
        /// </summary>
        private int marginTop;
        private int marginBottom;
        private int marginLeft;
        private int marginRight;
        //
        // CONSTRUCTOR FORMATO
        public QmakeStrFormat(String fontName)
        {
            // Crea il Font
            this.font = new QmakeFont(fontName);
            // Inizializzazione Campi
            //
            this.fkColTable = Utility.RGB(0, 0, 0);
            this.bkColTable = Utility.RGB(255, 255, 255);
            //
            this.isDefFont = true;
            this.isDefBkColor = true;
            this.isDefFkColor = true;
            //
            // Per HTML-JS
            this.textAlign = "";
            //
            this.isDefMargins = true;
            // Default margins are 10 px top and bottom and 0 left and right, but they stay hidden
            // while isDefMargins is true.
            this.marginTop = 10;
            this.marginBottom = 10;
            this.marginLeft = 0;
            this.marginRight = 0;
        }

        // CONSTRUCTOR FORMATO 2
        public QmakeStrFormat(string fontName, int point, Boolean isWeight, Boolean isItalic, Boolean isUnderline, Boolean isStrikeOut, ulong foreColor, ulong backColor, string charset, string textAlign)
        {
            this.font = new QmakeFont(fontName, point, isWeight, isItalic, isUnderline, isStrikeOut, charset);
            this.fkColTable = foreColor;
            this.bkColTable = backColor;
            // Constructors 2 and 3 mark the font and both colors as explicitly set, so all of them
            // reach the CSS, yet they keep isDefMargins true, so no margin is emitted until that
            // flag is cleared.
            this.isDefFont = false;
            this.isDefBkColor = false;
            this.isDefFkColor = false;
            this.textAlign = textAlign;
            this.isDefMargins = true;
        }

        // CONSTRUCTOR FORMATO 3
        public QmakeStrFormat(QmakeFont font, ulong foreColor, ulong backColor)
        {
            this.font = new QmakeFont(font);
            this.fkColTable = foreColor;
            this.bkColTable = backColor;
            this.isDefFont = false;
            this.isDefBkColor = false;
            this.isDefFkColor = false;
            this.isDefMargins = true;
        }

        // CONSTRUCTOR 4
        public QmakeStrFormat(QmakeStrFormat format)
        {
            // Copies every field and builds a new QmakeFont, so the copy and the source never
            // share a font object.
            this.font = new QmakeFont(format.Font);
            this.fkColTable = format.FKColTable;
            this.bkColTable = format.BKColTable;
            this.isDefFont = format.IsDefFont;
            this.isDefBkColor = format.IsDefBkColor;
            this.isDefFkColor = format.IsDefFkColor;
            this.textAlign = format.TextAlign;
            this.isDefMargins = format.IsDefMargins;
            this.marginTop = format.MarginTop;
            this.marginBottom = format.MarginBottom;
            this.marginLeft = format.MarginLeft;
            this.marginRight = format.MarginRight;
        }

        /// <summary>
        /// Builds a point-sized Windows font whose style is the OR of the four flags; with none set
        /// it stays Regular, e.g. bold plus italic gives FontStyle.Bold | FontStyle.Italic.
        /// </summary>
        public System.Drawing.Font GetWindowsFont()
        {
            System.Drawing.FontStyle fontStyle = FontStyle.Regular;
            if (font.IsItalic)
            {
                fontStyle |= FontStyle.Italic;
            }
            if (font.IsWeight)
            {
                fontStyle |= FontStyle.Bold;
            }

            if (font.IsUnderline)
            {
                fontStyle |= FontStyle.Underline;
            }
            if (font.IsStrikeOut)
            {
                fontStyle |= FontStyle.Strikeout;
            }
            return new System.Drawing.Font(font.FontName, (float)font.Point, fontStyle, GraphicsUnit.Point);
        }
        public void SetBkColor(Color color)
        {
            bkColTable = Utility.RGB(color.R, color.G, color.B);
        }

        public Color GetBkColor()
        {
            return Color.FromArgb(Utility.Red(bkColTable), Utility.Green(bkColTable), Utility.Blue(bkColTable));
        }

        public void SetFkColor(Color color)
        {
            fkColTable = Utility.RGB(color.R, color.G, color.B);
        }

        public Color GetFkColor()
        {
            return Color.FromArgb(Utility.Red(fkColTable), Utility.Green(fkColTable), Utility.Blue(fkColTable));
        }
        public string GetFkRtfColor()
        {
            // Formats the color as RTF color-table keywords with no separator or trailing
            // semicolon; channels 12, 34 and 56 give \red12\green34\blue56.
            return (string.Format("\\red{0}\\green{1}\\blue{2}", Utility.Red(fkColTable), Utility.Green(fkColTable), Utility.Blue(fkColTable)));
        }
        public string GetBkRtfColor()
        {
            return (string.Format("\\red{0}\\green{1}\\blue{2}", Utility.Red(bkColTable), Utility.Green(bkColTable), Utility.Blue(bkColTable)));
        }
        //  accesso ai campi con getter e setter

        // Character Format per HTML-CSS => position variabile L/C/R - bgcol e doc margins
        public QmakeFont Font { get { return font; } }
        public ulong BKColTable { get { return bkColTable; } set { bkColTable = value; } }
        public ulong FKColTable { get { return fkColTable; } set { fkColTable = value; } }

        public Boolean IsDefFont { get { return isDefFont; } set { isDefFont = value; } }
        public Boolean IsDefBkColor { get { return isDefBkColor; } set { isDefBkColor = value; } }
        public Boolean IsDefFkColor { get { return isDefFkColor; } set { isDefFkColor = value; } }

        // Character Format per HTML-CSS 2.0 => position variabile L/C/R - bgcol e doc margins
        public string TextAlign { get { return textAlign; } set { textAlign = value; } }

        // Character Format per HTML-CSS 3.0 => Nuovi campi da HTML5- CSS3- JS => margin-top etc.
        public Boolean IsDefMargins { get { return isDefMargins; } set { isDefMargins = value; } }
        public int MarginTop { get { return marginTop; } set { marginTop = value; } }
        public int MarginBottom { get { return marginBottom; } set { marginBottom = value; } }
        public int MarginLeft { get { return marginLeft; } set { marginLeft = value; } }
        public int MarginRight { get { return marginRight; } set { marginRight = value; } }

        public string GetCSS(string className = null)
        {
            List<string> properties = new List<string>();
            // 
            string output = "";
            // Without a class name the result is only the indented declaration lines, with no
            // selector or braces; with className "qst" and only a foreground color set, it is
            // ".qst{", one "  color : ...;" line and "}".
            if (!string.IsNullOrEmpty(className))
            {
                output = "." + className + "{" + Environment.NewLine;
            }
            // 
            GetCSSProperties(properties);
            foreach (var iter in properties)
            {
                output += "  " + iter + ";" + Environment.NewLine;
            }
            // 
            if (!string.IsNullOrEmpty(className))
            {
                output += "}" + Environment.NewLine;
            }
            return output;
        }
        public List<string> GetCSSProperties(List<string> properties)
        {
            // Each group is tested on its own and appended in a fixed order: font, color,
            // background, alignment, margins.
            if (!isDefFont)
            {
                font.GetCSSProperties(properties);
            }
            if (!isDefFkColor)
            {
                properties.Add("color : " + Utility.GetHTMLColor(fkColTable));
            }
            if (!isDefBkColor)
            {
                properties.Add("background-color : " + Utility.GetHTMLColor(bkColTable));
            }
            // An empty textAlign means no alignment line is written.
            if (textAlign != "")
            {
                properties.Add("text-align:" + textAlign);
            }

            if (!isDefMargins)
            {
                properties.Add("margin-top : " + marginTop.ToString() + "px");
                properties.Add("margin-bottom : " + marginBottom.ToString() + "px");
                properties.Add("margin-left : " + marginLeft.ToString() + "px");
                properties.Add("margin-right : " + marginRight.ToString() + "px");
            }
            return properties;
        }
        //
        public static void ConvertFontColorToQmakeStrFormat(System.Drawing.Font font, Color color, QmakeStrFormat format)
        {
            // The font is written into the format's existing QmakeFont, reachable because the Font
            // property returns the internal instance, and the color goes into FKColTable;
            // IsDefFont and IsDefFkColor are not touched, so GetCSSProperties still skips these
            // values while those flags stay true.
            ConvertFontToQmakeFont(font, format.Font);
            format.FKColTable = Utility.RGB(color.R, color.G, color.B);
        }

        public static void ConvertQmakeStrFormatToFontColor(QmakeStrFormat format, out Font font, out Color color)
        {
            ConvertQmakeFontToFont(format.Font, out font);
            // The returned color is opaque, since only red, green and blue are stored.
            color = Color.FromArgb(Utility.Red(format.FKColTable), Utility.Green(format.FKColTable), Utility.Blue(format.FKColTable));
        }

        public static void ConvertFontToQmakeFont(System.Drawing.Font font, QmakeFont qfont)
        {
            qfont.IsWeight = ((font.Style & FontStyle.Bold) != 0);
            qfont.IsItalic = ((font.Style & FontStyle.Italic) != 0);
            qfont.IsUnderline = ((font.Style & FontStyle.Underline) != 0);
            qfont.IsStrikeOut = ((font.Style & FontStyle.Strikeout) != 0);
            qfont.FontName = font.Name;
            // SizeInPoints is rounded with Math.Round's default to-even rule, so 10.5 points
            // becomes 10 and 11.5 becomes 12; Height and Charset of the target are left unchanged.
            qfont.Point = (int)Math.Round(font.SizeInPoints);
        }

        public static void ConvertQmakeFontToFont(QmakeFont qfont, out Font font)
        {
            System.Drawing.FontStyle fontStyle = FontStyle.Regular;
            if (qfont.IsWeight)
            {
                fontStyle |= FontStyle.Bold;
            }
            if (qfont.IsItalic)
            {
                fontStyle |= FontStyle.Italic;
            }
            if (qfont.IsUnderline)
            {
                fontStyle |= FontStyle.Underline;
            }
            if (qfont.IsStrikeOut)
            {
                fontStyle |= FontStyle.Strikeout;
            }
            // This Font constructor measures the size in points, matching GetWindowsFont, so Point
            // 12 gives a 12-point font.
            font = new Font(qfont.FontName, (float)qfont.Point, fontStyle);
        }
        public object Clone()
        {
            // Delegates to the copy constructor, so the clone gets its own QmakeFont rather than
            // sharing one.
            return (new QmakeStrFormat(this));
        }
    }
}
