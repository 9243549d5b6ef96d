/*
 * Holds the data for custom question types and slides, plus a converter that turns text between
 * plain, RTF and HTML formats. CustomQuestionType carries a type's name, version, scoring
 * settings, script and markup, three groups of head tags and a list of parameters. Its Clone goes
 * through the copy constructor, which clones the tag groups and each parameter but shares the icon
 * byte array with the source. Slide owns a SlideDoc, and Slide.Clone gives the copy its own cloned
 * doc. TextFormatConverter takes a text with its declared format and hands it back in the
 * requested one, returning it unchanged when the formats match.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using QuizFaber.Utils;
using QuizFaber.Argons;
using QuizFaber.Layout;

namespace QuizFaber.Questions
{
    public class CustomQuestionType : ICloneable
    {
        public const int MAX_ICON_SIZE = 10000;
        private String name;
        private String description;
        private int version;
        private int subVersion;
        private byte[] iconData;
        private bool includeConfirmButton;
        private bool valuateRightWrong;
        private int maxScore, minScore;
        private String jscriptCode;
        private String htmlCode;
        private CustomHeadTags cssItems;
        private CustomHeadTags jsItems;
        private CustomHeadTags mmItems;
        private List<CustomParameter> parameters;

        /// <summary>
        /// Defaults are version 1.0, the confirm button on, right/wrong scoring on and a score
        /// range of 0 to 1. Strings start empty rather than null and there is no icon. The tag
        /// groups and parameter list start empty, so callers can add to them at once.
        /// </summary>
        public CustomQuestionType()
        {
            name = "";
            description = "";
            iconData = null;
            jscriptCode = "";
            htmlCode = "";
            version = 1;
            subVersion = 0;
            includeConfirmButton = true;
            valuateRightWrong = true;
            maxScore = 1;
            minScore = 0;
            cssItems = new CustomHeadTags();
            jsItems = new CustomHeadTags();
            mmItems = new CustomHeadTags();
            parameters = new List<CustomParameter>();
        }

        /// <summary>
        /// Strings and the icon array are copied by reference. That is harmless for the immutable
        /// strings, but writing into the array's bytes changes both objects. The three tag groups
        /// get their own Clone() copies. `other` and its Parameters list must not be null, or this
        /// constructor throws.
        /// </summary>
        public CustomQuestionType(CustomQuestionType other)
        {
            name = other.Name;
            description = other.Description;
            iconData = other.IconData;
            jscriptCode = other.JScriptCode;
            htmlCode = other.HtmlCode;
            version = other.Version;
            subVersion = other.SubVersion;
            includeConfirmButton = other.IncludeConfirmButton;
            valuateRightWrong = other.ValuateRightWrong;
            maxScore = other.MaxScore;
            minScore = other.MinScore;

            cssItems = (CustomHeadTags)other.CssItems.Clone();
            jsItems = (CustomHeadTags)other.JsItems.Clone();
            mmItems = (CustomHeadTags)other.MMItems.Clone();

            // A new list is built, so adding or removing parameters on the copy leaves the
            // source's list untouched, and each element is cloned as well.
            parameters = new List<CustomParameter>();
            foreach (CustomParameter par in other.Parameters)
            {
                parameters.Add((CustomParameter)par.Clone());
            }
        }

        /// <summary>
        /// Example: "My Type!" becomes "My_Type_", then "my_type_" after lowercasing, then
        /// "my_type" once the edge underscores are trimmed. A null or empty name gives "type". A
        /// name made only of symbols, such as "??", ends as an empty string.
        /// </summary>
        public static string GetNameAsParameter(string typeName)
        {
            return ConvertToAlphaNum(typeName).ToLower().Trim('_');
        }

        /// <summary>
        /// Every character that is neither a letter nor a digit becomes '_', so the length never
        /// changes. Char.IsLetter also accepts non-ASCII letters, so an accented letter is kept.
        /// </summary>
        public static string ConvertToAlphaNum(string str)
        {
            string value = str;
            if (String.IsNullOrEmpty(str))
            {
                return "type";
            }
            // The loop scans the original `str` but edits `value`. A character seen again after it
            // has already been replaced finds nothing left to swap.
            for (int i = 0; i < str.Length; i++)
            {
                char ch = str[i];
                if (!Char.IsLetter(ch) && !Char.IsNumber(ch))
                {
                    // Replace swaps every occurrence of `ch` at once, not only the one at position
                    // i.
                    value = value.Replace(ch, '_');
                }
            }
            return value;
        }

        /// <summary>
        /// Runs a linear, case-sensitive ordinal comparison on Name. The result matches
        /// `FindParam(name) != null`.
        /// </summary>
        public bool ExistParam(string name)
        {
            foreach (CustomParameter param in parameters)
            {
                if (param.Name.Equals(name))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// With duplicate names the first match in list order wins. The method returns null when
        /// nothing matches.
        /// </summary>
        public CustomParameter FindParam(string name)
        {
            foreach (CustomParameter param in parameters)
            {
                if (param.Name.Equals(name))
                    return param;
            }
            return null;
        }

        public String Name
        {
            get { return name; }
            set { name = value; }
        }

        public String Description
        {
            get { return description; }
            set { description = value; }
        }

        public int Version
        {
            get { return version; }
            set { version = value; }
        }

        public int SubVersion
        {
            get { return subVersion; }
            set { subVersion = value; }
        }

        public bool IncludeConfirmButton
        {
            get { return includeConfirmButton; }
            set { includeConfirmButton = value; }
        }

        public bool ValuateRightWrong
        {
            get { return valuateRightWrong; }
            set { valuateRightWrong = value; }
        }

        public int MaxScore
        {
            get { return maxScore; }
            set { maxScore = value; }
        }

        public int MinScore
        {
            get { return minScore; }
            set { minScore = value; }
        }

        public byte[] IconData
        {
            get { return iconData; }
            set { iconData = value; }
        }

        public String JScriptCode
        {
            get { return jscriptCode; }
            set { jscriptCode = value; }
        }

        public String HtmlCode
        {
            get { return htmlCode; }
            set { htmlCode = value; }
        }

        /// <summary>
        /// The three tag groups are read-only references fixed per object, so callers edit their
        /// contents through these getters rather than replacing them.
        /// </summary>
        public CustomHeadTags CssItems
        {
            get { return cssItems; }
        }

        public CustomHeadTags JsItems
        {
            get { return jsItems; }
        }

        public CustomHeadTags MMItems
        {
            get { return mmItems; }
        }

        /// <summary>
        /// Assigning a new list replaces it wholesale, and ExistParam and FindParam then search the
        /// new list.
        /// </summary>
        public List<CustomParameter> Parameters
        {
            get { return parameters; }
            set { parameters = value; }
        }

        #region ICloneable Members

        /// <summary>
        /// Delegates to the copy constructor, so a clone has the same copying depth: cloned tags
        /// and parameters, and a shared icon array.
        /// </summary>
        public object Clone()
        {
            CustomQuestionType cqt = new CustomQuestionType(this);
            return cqt;
        }

        #endregion
    }

    public class SlideDoc : ICloneable
    {

        String linkName;
        String docFileName;

        public SlideDoc()
        {
            linkName = "";
            docFileName = "";
        }

        public String LinkName
        {
            get { return linkName; }
            set { linkName = value; }
        }

        public String DocFileName
        {
            get { return docFileName; }
            set { docFileName = value; }
        }

        #region ICloneable Members

        /// <summary>
        /// A memberwise copy is fully independent here, because the only fields are immutable
        /// strings.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }

        #endregion
    }


    public class Slide : ICloneable
    {
        String name;
        String text;
        bool beforeQst;
        QmakeTextFormat textFormat;
        bool isExternal;
        String htmlFileName;
        String speechFileName;
        int timeout;
        SlideDoc doc;
        bool useDimension;
        int width;
        int height;

        /// <summary>
        /// A new slide holds RTF text, is placed before the question, has a timeout of 0, is not
        /// external and owns its own empty SlideDoc.
        /// </summary>
        public Slide()
        {
            this.name = "";
            this.text = "";
            this.beforeQst = true;
            textFormat = QmakeTextFormat.QMAKE_TXT_RTF;
            isExternal = false;
            htmlFileName = "";
            speechFileName = "";
            timeout = 0;
            doc = new SlideDoc();
            useDimension = false;
            width = 0;
            height = 0;
        }

        public String Name
        {
            get { return name; }
            set { name = value; }
        }

        public String Text
        {
            get { return text; }
            set { text = value; }
        }

        public QmakeTextFormat TextFormat
        {
            get { return textFormat; }
            set { textFormat = value; }
        }

        public bool BeforeQuest
        {
            get { return beforeQst; }
            set { beforeQst = value; }
        }

        public bool IsExternal
        {
            get { return isExternal; }
            set { isExternal = value; }
        }

        public String HtmlFileName
        {
            get { return htmlFileName; }
            set { htmlFileName = value; }
        }

        public String SpeechFileName
        {
            get { return speechFileName; }
            set { speechFileName = value; }
        }

        public int Timeout
        {
            get { return timeout; }
            set { timeout = value; }
        }

        public SlideDoc Doc
        {
            get { return doc; }
            set { doc = value; }
        }

        public bool UseDimension
        {
            get { return useDimension; }
            set { useDimension = value; }
        }

        public int Width
        {
            get { return width; }
            set { width = value; }
        }

        public int Height
        {
            get { return height; }
            set { height = value; }
        }

        #region ICloneable Members

        public object Clone()
        {
            // MemberwiseClone copies the Doc reference, so the next statement swaps in a cloned
            // SlideDoc. Without it, editing the copy's doc would also change the original's. Doc
            // must not be null here.
            object obj = MemberwiseClone();
            ((Slide)obj).Doc = (SlideDoc)Doc.Clone();
            return obj;
        }

        #endregion
    }

    /// <summary>
    /// For a format value other than the three handled, every getter returns an empty string.
    /// </summary>
    public class TextFormatConverter
    {
        String text;
        QmakeTextFormat textFormat;
        /// <summary>
        /// Only GetRTF reads this. When it is null, no font or colours are passed and
        /// TextToRtfBasic's own defaults apply.
        /// </summary>
        QmakeStrFormat layoutFormat = null;

        public TextFormatConverter(String text, QmakeTextFormat format)
        {
            this.text = text;
            this.textFormat = format;
            this.layoutFormat = null;
        }

        public TextFormatConverter(String text, QmakeTextFormat format, QmakeStrFormat layoutFormat)
        {
            this.text = text;
            this.textFormat = format;
            this.layoutFormat = layoutFormat;
        }

        /// <summary>
        /// RTF is stripped by Utility.RtfToTextBasic, HTML by HtmlToText, and plain text is
        /// returned as given.
        /// </summary>
        public String GetPlainText()
        {
            string iText = "";
            // Converted to another format
            if (textFormat == QmakeTextFormat.QMAKE_TXT_RTF)
            {
                iText = Utility.RtfToTextBasic(text);
            }
            else if (textFormat == QmakeTextFormat.QMAKE_TXT_HTML)
            {
                HtmlToText conv = new HtmlToText();
                iText = conv.ConvertHtml(text);
            }
            else if (textFormat == QmakeTextFormat.QMAKE_TXT_PLAIN)
            {
                iText = text;
            }
            return iText;
        }

        /// <summary>
        /// HTML is first flattened to plain text, so its markup formatting is lost before the text
        /// is wrapped as RTF. Plain text goes straight to the wrapper. The layout format supplies
        /// the font and the foreground and background colours. An RTF source is returned unchanged
        /// and the layout format is ignored.
        /// </summary>
        public String GetRTF()
        {
            string iText = "";
            // Converted to another format
            if (textFormat == QmakeTextFormat.QMAKE_TXT_RTF)
            {
                iText = text;
            }
            else if (textFormat == QmakeTextFormat.QMAKE_TXT_HTML)
            {
                HtmlToText conv = new HtmlToText();
                string t = conv.ConvertHtml(text);
                if (layoutFormat != null)
                {
                    iText = Utility.TextToRtfBasic(t, layoutFormat.GetWindowsFont(), layoutFormat.GetFkColor(), layoutFormat.GetBkColor());
                }
                else
                {
                    iText = Utility.TextToRtfBasic(t);
                }
            }
            else if (textFormat == QmakeTextFormat.QMAKE_TXT_PLAIN)
            {
                if (layoutFormat != null)
                {
                    iText = Utility.TextToRtfBasic(text, layoutFormat.GetWindowsFont(), layoutFormat.GetFkColor(), layoutFormat.GetBkColor());
                }
                else
                {
                    iText = Utility.TextToRtfBasic(text);
                }
            }
            return iText;
        }

        /// <summary>
        /// RTF and plain text are converted by Utility methods that write the result through an out
        /// parameter, and HTML passes through as is.
        /// </summary>
        public String GetHTML()
        {
            string iText = "";
            // Converted to another format
            if (textFormat == QmakeTextFormat.QMAKE_TXT_RTF)
            {
                Utility.RtfToHTML(text, out iText);
            }
            else if (textFormat == QmakeTextFormat.QMAKE_TXT_HTML)
            {
                iText = text;
            }
            else if (textFormat == QmakeTextFormat.QMAKE_TXT_PLAIN)
            {
                Utility.TextToHTML(text, out iText);
            }
            return iText;
        }
    }
}
