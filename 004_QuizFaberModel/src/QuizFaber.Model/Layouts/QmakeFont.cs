/*
 * Holds one font's name, size and style flags and turns them into CSS declarations.
 * GetCSSProperties appends to a list owned by the caller and returns that same list.
 * QmakeBackground and QmakeStrFormat then wrap that list into CSS rules. Both of those classes use
 * the copy constructor to give each owner its own font instance.
 */
using QuizFaber.Common.Utils;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace QuizFaber.Model.Layouts
{
    //
    // Documento di Specifica XML -  Formato XML del Font - Revisione 1.0
    //
    public class QmakeFont : ICloneable
    {
        String fontName;   // Font Name
        int height;
        /// <summary>
        /// point is the size in points used for CSS and System.Drawing fonts; height is not read by
        /// any method of this class.
        /// </summary>
        int point;         // Font dimensione
        bool isWeight;     //  Default value for HTML5= 400 (normal)
        bool isItalic;     //  Default value for HTML5= normal (not italica)
        bool isUnderline;  //  ALL HTML-CSS
        bool isStrikeOut;  //  ALL HTML-CSS
        String charset;    //  ALL HTML-CSS

        // CONSTRUCTOR
        public QmakeFont(String fontName)
        {
            // Inizializzazione Campi
            this.fontName = fontName;
            this.height = -20;
            this.point = 12;
            this.isWeight = false;
            this.isItalic = false;
            this.isUnderline = false;
            this.isStrikeOut = false;
            this.charset = "DEFAULT_CHARSET";
        }

        // CONSTRUCTOR 2
        public QmakeFont(String fontName, int point, bool isWeight, bool isItalic, bool isUnderline, bool isStrikeOut, String charset)
        {
            this.fontName = fontName;
            this.point = point;
            this.isWeight = isWeight;
            this.isItalic = isItalic;
            this.isUnderline = isUnderline;
            this.isStrikeOut = isStrikeOut;
            this.charset = charset;
        }

        // CONSTRUCTOR 3
        public QmakeFont(QmakeFont newFont)
        {
            this.fontName = newFont.FontName;
            this.point = newFont.Point;
            this.isWeight = newFont.IsWeight;
            this.isItalic = newFont.IsItalic;
            this.isUnderline = newFont.IsUnderline;
            this.isStrikeOut = newFont.IsStrikeOut;
            this.charset = newFont.Charset;
        }
        public String FontName
        {
            get { return fontName; }
            set { fontName = value; }
        }

        public int Height
        {
            get { return height; }
            set { height = value; }
        }

        public int Point
        {
            get { return point; }
            set { point = value; }
        }

        public bool IsWeight
        {
            get { return isWeight; }
            set { isWeight = value; }
        }

        public bool IsItalic
        {
            get { return isItalic; }
            set { isItalic = value; }
        }

        public bool IsUnderline
        {
            get { return isUnderline; }
            set { isUnderline = value; }
        }

        public bool IsStrikeOut
        {
            get { return isStrikeOut; }
            set { isStrikeOut = value; }
        }

        public String Charset
        {
            get { return charset; }
            set { charset = value; }
        }
        public List<string> GetCSSProperties(List<string> properties)
        {
            //
            properties.Add("font-family: '" + fontName + "'");
            properties.Add("font-size: " + point.ToString() + "pt");
            // isWeight maps only to bold; when it is false no font-weight line is written at all.
            if (isWeight)
            {
                properties.Add("font-weight: bold");
            }
            if (isItalic)
            {
                properties.Add("font-style: italic");
            }
            // Underline wins over strike-out: with both flags set, only "text-decoration:
            // underline" is emitted, because the strike-out branch is an else.
            if (isUnderline)
            {
                properties.Add("text-decoration: underline");
            }
            else if (isStrikeOut)
            {
                properties.Add("text-decoration: line-through");
            }
            return properties;
        }
        public object Clone()
        {
            // A shallow copy is enough here because every field is a value type or an immutable
            // string.
            return MemberwiseClone();
        }
    }
}
