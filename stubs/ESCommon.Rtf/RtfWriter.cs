// Stand-in for ESCommon.Rtf (RTF document writer), which no package registry serves.
// Written from the calls in 001_Common/src/Common/Export/ExportRTF.cs: only what they use.

using System.IO;
using System.Text;

namespace ESCommon.Rtf
{
    /// <summary>
    /// Writes an <see cref="RtfDocument"/> as RTF 1.x text. The output is 7-bit ASCII:
    /// \ { } are escaped and every non-ASCII character is written as \uN? (UTF-16 code unit).
    /// </summary>
    public class RtfWriter
    {
        private const string DEFAULT_FONT = "Times New Roman";

        public void Write(TextWriter writer, RtfDocument document)
        {
            writer.Write(@"{\rtf1\ansi\ansicpg1252\deff0\uc1");
            writer.Write("\r\n");

            // tabella dei font (almeno un font: \f0 e' quello predefinito)
            writer.Write(@"{\fonttbl");
            if (document.FontTable.Count == 0)
            {
                writer.Write(@"{\f0\fnil " + Escape(DEFAULT_FONT) + ";}");
            }
            for (int i = 0; i < document.FontTable.Count; i++)
            {
                string name = document.FontTable[i] != null ? document.FontTable[i].Name : null;
                writer.Write(@"{\f" + i + @"\fnil " + Escape(string.IsNullOrEmpty(name) ? DEFAULT_FONT : name) + ";}");
            }
            writer.Write("}\r\n");

            foreach (RtfFormattedParagraph paragraph in document.Contents)
            {
                if (paragraph != null)
                    WriteParagraph(writer, paragraph);
            }

            writer.Write("}\r\n");
            writer.Flush();
        }

        private static void WriteParagraph(TextWriter writer, RtfFormattedParagraph paragraph)
        {
            int halfPoints = paragraph.Formatting.FontSize * 2;
            if (halfPoints < 2)
                halfPoints = 2;
            string align = paragraph.Formatting.Align == RtfTextAlign.Center ? @"\qc" : @"\ql";

            writer.Write(@"\pard\plain" + align + @"\f0\fs" + halfPoints + " ");

            // il paragrafo si chiude con \par, se non finisce gia' con un'interruzione
            bool open = paragraph.Items.Count == 0;
            foreach (RtfFormattedText item in paragraph.Items)
            {
                if (item == null)
                {
                    writer.Write(@"\par" + "\r\n");
                    open = false;
                    continue;
                }

                open = true;
                RtfCharacterFormatting f = item.Formatting;
                if (f == RtfCharacterFormatting.Regular)
                {
                    writer.Write(Escape(item.Text));
                }
                else
                {
                    writer.Write("{");
                    if ((f & RtfCharacterFormatting.Bold) != 0)
                        writer.Write(@"\b");
                    if ((f & RtfCharacterFormatting.Italic) != 0)
                        writer.Write(@"\i");
                    writer.Write(" " + Escape(item.Text) + "}");
                }
            }
            if (open)
                writer.Write(@"\par" + "\r\n");
        }

        /// <summary>
        /// Text to RTF: escapes \ { }, writes line breaks as \line and tabs as \tab,
        /// non-ASCII characters as \uN? (N signed 16-bit, '?' the fallback for old readers).
        /// </summary>
        private static string Escape(string text)
        {
            if (string.IsNullOrEmpty(text))
                return "";

            StringBuilder sb = new StringBuilder(text.Length);
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                switch (c)
                {
                    case '\\':
                        sb.Append(@"\\");
                        break;
                    case '{':
                        sb.Append(@"\{");
                        break;
                    case '}':
                        sb.Append(@"\}");
                        break;
                    case '\t':
                        sb.Append(@"\tab ");
                        break;
                    case '\r':
                        if (i + 1 < text.Length && text[i + 1] == '\n')
                            i++;
                        sb.Append(@"\line ");
                        break;
                    case '\n':
                        sb.Append(@"\line ");
                        break;
                    default:
                        if (c >= 0x20 && c < 0x80)
                            sb.Append(c);
                        else if (c >= 0x80)
                            sb.Append(@"\u").Append((int)(short)c).Append('?');
                        // altri caratteri di controllo: scartati
                        break;
                }
            }
            return sb.ToString();
        }
    }
}
