/*
 * Holds table and cell styling and renders it as CSS class rules. GetCSS writes the rule for the
 * table itself: width, outer border, corner radius or collapsed borders, optional background and
 * centering. GetTH_TDCSS writes the rule for header or data cells from the inner border width,
 * padding and alignment. The one-argument overloads pass innerColor and useInnerColor to the full
 * versions, whose extra parameters let a caller supply another background color. Colors are ulong
 * values built by Utility.RGB and rendered with Utility.GetHTMLColor.
 */
using QuizFaber.Common.Utils;
using System;
using System.Drawing;

namespace QuizFaber.Model.Layouts
{
    //
    // Documento di Specifica XML -  Formato XML delle Tabelle - Rev. 1.0
    // Comune a HTML-CSS e HTML-CSS-JS
    public class QmakeTableFormat : ICloneable
    {
        //
        private int borderWidth;       // Bordo Tabella
        /// <summary>
        /// borderStyle is written verbatim as the CSS border-style, so it must be a valid CSS
        /// keyword such as the default solid.
        /// </summary>
        private string borderStyle;   // Stile di bordo. Default=solid
        private string alignText;      // Allineamento del testo nelle celle

        private int innerWidth;   // Larghezza separatori interni delle celle
                                  //
                                  // 4 byte on XML
        private ulong borderColor;  // Colore del Bordo
        //
        private ulong innerColor;   // Colore dei separatori interni
        /// <summary>
        /// useInnerColor decides whether the one-argument overloads emit innerColor as
        /// background-color.
        /// </summary>
        private Boolean useInnerColor;   // Colorazione sfondo celle (bool)
                                         //
        private int padding;      // Distanza di ogni cella dalla successiva
        /// <summary>
        /// widthPerc and width are alternative table widths; GetCSS prefers pixels when both are
        /// positive and writes no width when neither is.
        /// </summary>
        private int widthPerc;    // Larghezza percentuale formato HTML-CSS-HTML5-JS
        private int width;        // Larghezza in pixel formato HTML-CSS-HTML5-JS
                                  //
        private int radius;       //Raggio angoli tabella (tondi)
        /// <summary>
        /// isCentered adds an auto horizontal margin to the table rule.
        /// </summary>
        private Boolean isCentered;
        //
        //=================
        // CONSTRUCTOR
        public QmakeTableFormat()
        {
            // Inizializzazione Campi Nuovi Formati
            borderWidth = 0;              // Bordo Tabella 0 pixel
            borderStyle = "solid";
            alignText = "";
                                         //
            innerWidth = 0;               // Larghezza separatori caselle
                                          //
            borderColor = 0;     // Colore Bordo: black

            //
            innerColor = Utility.RGB(255, 255, 255);// Colore Sfondo: white
            useInnerColor = false;                // Colorazione sfondo celle
                                                  //
            padding = 4;                    // Distanza fra le celle in pixel
            widthPerc = 0;                  // Larghezza percentuale formato HTML-CSS-HTML5-JS
            width = 0;                      // Larghezza in pixel formato HTML-CSS-HTML5-JS
                                            //
            radius = 10;
            isCentered = false;
        }

        // #rrggbb
        public void SetInnerColor(Color color)
        {
            // The alpha of the given Color is dropped; only its red, green and blue are packed by
            // Utility.RGB.
            innerColor = Utility.RGB(color.R, color.G, color.B);
        }

        public Color GetInnerColor()
        {
            return Color.FromArgb(Utility.Red(innerColor), Utility.Green(innerColor), Utility.Blue(innerColor));
        }

        public void SetBorderColor(Color color)
        {
            borderColor = Utility.RGB(color.R, color.G, color.B);
        }
        public Color GetBorderColor()
        {
            return Color.FromArgb(Utility.Red(borderColor), Utility.Green(borderColor), Utility.Blue(borderColor));
        }



        //
        //  accesso ai campi con getter e setter
        //
        // Nuovi campi formato per HTML-CSS
        public int BorderWidth { get { return borderWidth; } set { borderWidth = value; } }
        public string BorderStyle { get { return borderStyle; } set { borderStyle = value; } }


        public int InnerWidth { get { return innerWidth; } set { innerWidth = value; } }

        public ulong BorderColor { get { return borderColor; } set { borderColor = value; } }
        public ulong InnerColor { get { return innerColor; } set { innerColor = value; } }
        public Boolean UseInnerColor { get { return useInnerColor; } set { useInnerColor = value; } }
        public int Padding { get { return padding; } set { padding = value; } }


        // Nuovo Campi formato HTML5 - CSS3 - javascript
        public int Width { get { return width; } set { width = value; } }
        public int WidthPerc { get { return widthPerc; } set { widthPerc = value; } }

        public string AlignText { get { return alignText; } set { alignText = value; } }

        // Per HTML5's samples
        public int Radius { get { return radius; } set { radius = value; } }

        public bool IsCentered { get => isCentered; set => isCentered = value; }

        /// <summary>
        /// The selector is "." plus className on its own line, followed by a brace line, e.g. "tbl"
        /// gives ".tbl", and every declaration below ends with a semicolon.
        /// </summary>
        public string GetCSS(string className, ulong color, bool useColor)
        {
            string output = "";
            output += "." + className + " " + Environment.NewLine;
            output += "{" + Environment.NewLine;

            // Width choice: width 600 with widthPerc 80 gives "width: 600px", width 0 with
            // widthPerc 80 gives "width: 80%", and both zero or negative adds no width line.
            if (width > 0 && widthPerc == 0)
            {
                output += "\twidth: " + width.ToString() + "px;" + Environment.NewLine;
            }
            else if (width == 0 && widthPerc > 0)
            {
                output += "\twidth: " + widthPerc.ToString() + "%;" + Environment.NewLine;
            }
            else if (width > 0 && widthPerc > 0)
            {
                output += "\twidth: " + width.ToString() + "px;" + Environment.NewLine;
            }
            //
            output += "\tborder-width: " + borderWidth.ToString() + "px;" + Environment.NewLine;
            output += "\tborder-style: " + borderStyle + ";" + Environment.NewLine;
            output += "\tborder-color: " + Utility.GetHTMLColor(borderColor) + ";" + Environment.NewLine;

            // A zero radius collapses the borders; any other radius rounds the corners instead,
            // and the two are never written together.
            if (radius == 0)
            {
                output += "\tborder-collapse: collapse;" + Environment.NewLine;
            }
            else
            {
                output += "    border-radius: " + radius.ToString() + "px;" + Environment.NewLine;
            }

            //
            if (useColor)
            {
                output += "\tbackground-color: " + Utility.GetHTMLColor(color) + ";" + Environment.NewLine;
            }
            //
            if (isCentered)
            {
                output += "    margin: 0px auto;" + Environment.NewLine;
            }
            output += "}" + Environment.NewLine;
            return output;
        }

        public string GetTH_TDCSS(string className, bool isTD, ulong color, bool useColor)
        {
            string output = "";
            output += "." + className + " " + Environment.NewLine;
            output += "{" + Environment.NewLine;

            // Cells use innerWidth for their border width but the table's borderColor, not
            // innerColor, for their border color.
            output += "    border-width: " + innerWidth.ToString() + "px;" + Environment.NewLine;
            output += "    padding: " + padding.ToString() + "px;" + Environment.NewLine;
            output += "    border-color: " + Utility.GetHTMLColor(borderColor) + ";" + Environment.NewLine;
            if (useColor)
            {
                output += "    background-color: " + Utility.GetHTMLColor(color) + ";" + Environment.NewLine;
            }

            // An empty alignText adds no text-align line; e.g. "center" gives "text-align:
            // center;".
            if (alignText.Length > 0)
            {
                output += "    text-align: " + alignText + ";" + Environment.NewLine;
            }
            output += "}" + Environment.NewLine;
            return output;

        }

        public string GetCSS(string className)
        {
            // Passes the stored innerColor and useInnerColor, so a background appears only when
            // useInnerColor is true.
            return GetCSS(className, innerColor, useInnerColor);
        }

        public string GetTH_TDCSS(string className, bool isTD)
        {
            return GetTH_TDCSS(className, isTD, innerColor, useInnerColor);
        }

        // Di default ..l'interfaccia ICloneable realizza clone() in modalita' shallow copy.
        public object Clone()
        {
            // MemberwiseClone yields an independent copy here because every field is a value type
            // or an immutable string.
            return (this.MemberwiseClone());
        }

    }
}
