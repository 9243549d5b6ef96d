/*
 * Models the page background and body text style and turns them into one CSS body rule. GetCSS
 * opens a "body {" block and has GetCSSProperties append margin, padding, color and background
 * declarations to a shared list. The embedded QmakeFont then appends its font declarations to the
 * same list. Each entry is written indented by two spaces and ending in a semicolon. Colors are
 * kept as ulong values built by Utility.RGB and are turned back into System.Drawing.Color by the
 * Get and Set pairs.
 */
using QuizFaber.Common.Utils;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace QuizFaber.Model.Layouts
{
    //
    // Documento di Specifica XML -  Formato XML dello Sfondo - Revisione 1.0
    //
    public class QmakeBackground : ICloneable
    {
        public string FileName { get; set; } // File Sfondo
        // 4 byte on XML
        public ulong BKColor { get; set; } // Colore Sfondo
        public ulong FKColor { get; set; } // Colore del testo
        //
        public int HMarginLeft { get; set; }
        public int HMarginRight { get; set; }
        public int VMarginTop { get; set; }
        public int VMarginBottom { get; set; }
        //
        public int Padding
        {
            get; set;
        }
        public QmakeFont Font
        {
            get; set;
        }
        /// <summary>
        /// Position, Attachment and Repeat are written verbatim as CSS values, so they must already
        /// hold valid CSS keywords such as the defaults set below.
        /// </summary>
        public string Position // NEW REL. 4.1.7
        {
            get; set;
        }
        //
        public string Attachment { get; set; }
        public string Repeat { get; set; }  // NEW REL. 4.1.7
        //
        public string BackgroundSize { get; set; }
        /// <summary>
        /// Width and Height are read only when BackgroundSize is "length" (pixels) or "percentage";
        /// any other BackgroundSize ignores them.
        /// </summary>
        public int Width { get; set; }
        public int Height { get; set; }
        //
        public byte[] BgData
        {
            get;
            set;
        }
        // CONSTRUCTOR
        public QmakeBackground(string fontName)
        {
            // Inizializzazione Campi
            FileName = "";
            // 4 byte on XML

            /* in HTTP #rrggbb*/
            BKColor = Utility.RGB(255, 255, 255);  // Colore Sfondo
            FKColor = Utility.RGB(0, 0, 0);        // Colore del testo
            //
            HMarginLeft = 0;   // Default value for HTML5= 0 px
            HMarginRight = 0;  // Default value for HTML5= 0 px
            VMarginTop = 0;    // Default value for HTML5= 0 px
            // Unlike the other margins, the bottom margin defaults to 15 px.
            VMarginBottom = 15;
            //
            Padding = 0;       // Default value for HTML5= 0 px
            //
            Font = new QmakeFont(fontName);
            Position = "left top";     // NEW REL. 4.1.7
            //
            Attachment = "scroll";      // Default value for HTML5= scroll
            Repeat = "repeat";        // NEW REL. 4.1.7 
            //
            BackgroundSize = "auto"; // Default value for HTML5= auto
            Width = 0;      // Default value for HTML5= 0
            Height = 0;     // Default value for HTML5= 0
                            //
                            // Image Bytes
            BgData = null;
        }

        /// <summary>
        /// The alpha of the given Color is dropped because only red, green and blue go into
        /// Utility.RGB, and the Get methods rebuild an opaque Color from those three parts.
        /// </summary>
        public void SetBkColor(Color color)
        {
            BKColor = Utility.RGB(color.R, color.G, color.B);
        }

        public Color GetBkColor()
        {
            return Color.FromArgb(Utility.Red(BKColor), Utility.Green(BKColor), Utility.Blue(BKColor));
        }

        public void SetFkColor(Color color)
        {
            FKColor = Utility.RGB(color.R, color.G, color.B);
        }

        public Color GetFkColor()
        {
            return Color.FromArgb(Utility.Red(FKColor), Utility.Green(FKColor), Utility.Blue(FKColor));
        }
        public string GetCSS(string mediaDir)
        {
            List<string> properties = new List<string>();
            string output = "body {" + Environment.NewLine;

            // QmakeBackground
            GetCSSProperties(mediaDir, properties);

            // QmakeFont
            Font.GetCSSProperties(properties);

            foreach (var iter in properties)
            {
                output += "  " + iter + ";" + Environment.NewLine;
            }

            output += "}" + Environment.NewLine;
            return output;
        }
        public List<string> GetCSSProperties(string mediaDir, List<string> properties)
        {
            // Only the file-name part of FileName is kept and joined to mediaDir, and the image
            // line is added whatever FileName holds; e.g. mediaDir "media" and FileName
            // "C:\pics\sky.png" give url('../media/sky.png').
            string img = mediaDir + "/" + Path.GetFileName(FileName);
            //
            properties.Add("margin-top : " + VMarginTop.ToString() + "px");
            properties.Add("margin-right: " + HMarginRight.ToString() + "px");
            properties.Add("margin-bottom: " + VMarginBottom.ToString() + "px");
            properties.Add("margin-left: " + HMarginLeft.ToString() + "px");
            //
            properties.Add("padding : " + Padding.ToString() + "px");
            //
            properties.Add("color : " + Utility.GetHTMLColor(FKColor));
            properties.Add("background-color : " + Utility.GetHTMLColor(BKColor));
            //
            properties.Add("background-image : url('../" + img + "')");
            properties.Add("background-repeat: " + Repeat);
            //
            properties.Add("background-attachment: " + Attachment);

            //
            properties.Add("background-position: " + Position);
            //
            if (BackgroundSize.ToLower() == "length")
            {
                properties.Add("background-size: " + Width.ToString() + "px " + Height.ToString() + "px");
            }
            else if (BackgroundSize.ToLower() == "percentage")
            {
                properties.Add("background-size: " + Width.ToString() + "% " + Height.ToString() + "%");
            }
            else
            {
                properties.Add("background-size: " + BackgroundSize);
            }
            return properties;
        }
        public object Clone()
        {
            // MemberwiseClone copies the BgData reference, so the clone shares the image byte
            // array, while Font is rebuilt through the QmakeFont copy constructor so font edits on
            // the clone do not reach the original.
            var i = (QmakeBackground)MemberwiseClone();
            i.Font = new QmakeFont(Font);
            return i;
        }
    }
}
