// Stand-in for Khendys.Controls.ExRichTextBox (the extended RichTextBox of the
// CodeProject library "Khendys.Controls"), which no package registry serves.
// Only the members that the built code and the main window call beyond RichTextBox are here.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Khendys.Controls
{
    /// <summary>
    /// Colours of the RTF colour table (the main window names these two)
    /// </summary>
    public enum RtfColor
    {
        Black,
        White
    }

    public class ExRichTextBox : RichTextBox
    {
        // a picture larger than this is refused (ERR_IMAGE_TOO_BIG: "more than 2 MB")
        private const int MAX_IMAGE_BYTES = 2 * 1024 * 1024;
        // Mono's RichTextBox neither shows nor writes back a \pict: there each picture stands in the text
        // as a character of the Private Use Area, and its \pict group is kept here
        private const char FIRST_MARKER = '\uF000';
        private static readonly bool onMono = Type.GetType("Mono.Runtime") != null;
        private readonly Dictionary<char, string> pictures = new Dictionary<char, string>();
        // Mono reads SelectionFont and SelectionColor with this length, which a selection made with the keyboard
        // or the mouse leaves stale (then they give the character before the selection)
        private static readonly FieldInfo selectionLength = onMono
            ? typeof(TextBoxBase).GetField("selection_length", BindingFlags.NonPublic | BindingFlags.Instance) : null;

        /// <summary>
        /// Highlight (background) colour of the text
        /// </summary>
        public RtfColor HiglightColor { get; set; } = RtfColor.White;

        /// <summary>
        /// Colour of the text
        /// </summary>
        public RtfColor TextColor { get; set; } = RtfColor.Black;

        /// <summary>
        /// The text in RTF, pictures included
        /// </summary>
        public new string Rtf
        {
            get
            {
                string rtf = base.Rtf;
                foreach (KeyValuePair<char, string> pict in pictures)
                {
                    // Mono writes a character over 127 as \' and its code in hex
                    rtf = rtf.Replace(@"\'" + ((int)pict.Key).ToString("X2"), pict.Value);
                }
                return rtf;
            }
            set
            {
                if (!onMono || value == null)
                {
                    base.Rtf = value;
                    return;
                }
                // each \pict group (with its inner groups) becomes a marker, written as \uN?
                pictures.Clear();
                base.Rtf = Regex.Replace(value, @"\{\\pict(?>[^{}]|\{[^{}]*\})*\}", m => @"\u" + (int)NewMarker(m.Value) + "?");
            }
        }

        /// <summary>
        /// Inserts a picture in place of the selection, as a \pict group (PNG data) of the RTF
        /// </summary>
        /// <param name="image">the picture</param>
        /// <returns>false if the picture is too big (more than 2 MB)</returns>
        public bool InsertImage(Image image)
        {
            byte[] png;
            using (MemoryStream stream = new MemoryStream())
            {
                image.Save(stream, ImageFormat.Png);
                png = stream.ToArray();
            }
            if (png.Length > MAX_IMAGE_BYTES)
            {
                return false;
            }
            // size in pixels, and in twips at 96 dpi
            StringBuilder pict = new StringBuilder(@"{\pict\pngblip");
            pict.AppendFormat(@"\picw{0}\pich{1}\picwgoal{2}\pichgoal{3} ", image.Width, image.Height, image.Width * 15, image.Height * 15);
            foreach (byte b in png)
            {
                pict.Append(b.ToString("x2"));
            }
            pict.Append('}');

            if (onMono)
            {
                SelectedText = NewMarker(pict.ToString()).ToString();
            }
            else
            {
                SelectedRtf = @"{\rtf1\ansi " + pict + "}";
            }
            return true;
        }

        /// <summary>
        /// Deletes the selected text (as the Delete key does).
        /// </summary>
        public void Delete()
        {
            if (SelectionLength > 0)
            {
                SelectedText = "";
            }
        }

        protected override void OnSelectionChanged(EventArgs e)
        {
            if (selectionLength != null)
            {
                selectionLength.SetValue(this, SelectionLength);
            }
            base.OnSelectionChanged(e);
        }

        // Windows, double-clicking a media tag [[NAME]] that the first click has selected, selects a word inside the tag and
        // the window selects the tag again; Mono selects the tag with the text around it (no SelectionChanged): here the
        // selection made by the first click stays, as the window's DoubleClick handlers read it
        protected override void OnMouseDown(MouseEventArgs e)
        {
            int start = SelectionStart;
            int length = SelectionLength;
            base.OnMouseDown(e);
            if (onMono && e.Clicks == 2 && length > 0)
            {
                Select(start, length);
            }
        }

        // a new Private Use Area character standing for the picture
        private char NewMarker(string pict)
        {
            char marker = (char)(FIRST_MARKER + pictures.Count);
            pictures[marker] = pict;
            return marker;
        }
    }
}
