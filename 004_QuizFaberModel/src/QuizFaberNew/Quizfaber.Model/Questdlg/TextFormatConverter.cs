/*
 * Converts one text between plain text, RTF and HTML, given the format the text is in now and an
 * optional layout format whose font and colours style any RTF it produces. Each getter returns the
 * text unchanged when the source and target formats match, and an empty string when the source
 * format is none of the three. Otherwise it converts through Utility or HtmlToText. Conversion
 * from HTML to RTF passes through plain text, so HTML markup is not carried over.
 */
using QuizFaber.Common;
using QuizFaber.Common.Utils;
using QuizFaber.Model.Layouts;

namespace QuizFaber.Model.Questions
{
    public class TextFormatConverter
    {
        string text;
        QmakeTextFormat textFormat;
        QmakeStrFormat layoutFormat;

        public TextFormatConverter(string text, QmakeTextFormat format)
        {
            this.text = text;
            this.textFormat = format;
            // With no layout format, RTF is produced with the utility's default styling.
            this.layoutFormat = null;
        }

        public TextFormatConverter(string text, QmakeTextFormat format, QmakeStrFormat layoutFormat)
        {
            this.text = text;
            this.textFormat = format;
            this.layoutFormat = layoutFormat;
        }

        public string GetPlainText()
        {
            string strValue = "";

            if (textFormat == QmakeTextFormat.QMAKE_TXT_RTF)
                strValue = Utility.RtfToTextBasic(this.text);
            else if (textFormat == QmakeTextFormat.QMAKE_TXT_HTML)
            {
                HtmlToText htt = new HtmlToText();
                // HtmlToText reduces the markup to its text.
                strValue = htt.ConvertHtml(text);
            }
            else if (textFormat == QmakeTextFormat.QMAKE_TXT_TEXT)
                strValue = this.text;
            return strValue;
        }

        public string GetRTF()
        {
            string strValue = "";

            if (textFormat == QmakeTextFormat.QMAKE_TXT_RTF)
            {
                strValue = text;
            }
            else if (textFormat == QmakeTextFormat.QMAKE_TXT_HTML)
            {
                // The markup is dropped first, and the remaining text is then wrapped as RTF.
                HtmlToText htt = new HtmlToText();
                string plainText = htt.ConvertHtml(text);
                // The layout format supplies the font and the foreground and background colours
                // for the generated RTF.
                if(layoutFormat != null)
                    strValue = Utility.TextToRtfBasic(plainText, layoutFormat.GetWindowsFont(), layoutFormat.GetFkColor(), layoutFormat.GetBkColor());
                else
                    strValue = Utility.TextToRtfBasic(plainText);
            }
            else if (textFormat == QmakeTextFormat.QMAKE_TXT_TEXT)
            {
                if(layoutFormat != null)
                    strValue = Utility.TextToRtfBasic(text, layoutFormat.GetWindowsFont(), layoutFormat.GetFkColor(), layoutFormat.GetBkColor());
                else
                    strValue = Utility.TextToRtfBasic(text);
            }
                
            return strValue;
        }

        public string GetHTML()
        {
            string strValue = "";

            if (textFormat == QmakeTextFormat.QMAKE_TXT_RTF)
            {
                // The result arrives through the out parameter, which replaces the initial empty
                // value.
                Utility.RtfToHTML(this.text, out strValue);
            }
            else if (textFormat == QmakeTextFormat.QMAKE_TXT_HTML)
            {
                strValue = text;
            }
            else if (textFormat == QmakeTextFormat.QMAKE_TXT_TEXT)
            {
                Utility.TextToHTML(this.text, out strValue);
            }

            return strValue;
        }
    }
}
