/*
 * Data objects for the slides attached to a question. A Slide holds its name, text, position
 * before or after the question, optional external HTML and speech files, a timeout, an optional
 * size and a SlideDoc; a SlideDoc pairs a link name with a document file name. Both classes are
 * cloneable, and a cloned Slide gets its own SlideDoc, so changes to the copy's document do not
 * show in the original.
 */
using System;

using QuizFaber.Common;
using QuizFaber.Common.Utils;
using QuizFaber.Model.Layouts;

namespace QuizFaber.Model.Questions
{
    [Serializable]
    public class SlideDoc : ICloneable
    {
        private string linkName;
        private string docFileName;

        public SlideDoc()
        {
            // Both names start as empty strings rather than null.
            linkName = "";
            docFileName = "";
        }
        public string LinkName
        {
            get { return linkName; }
            set { linkName = value; }
        }
        public string DocFileName
        {
            get { return docFileName; }
            set { docFileName = value; }
        }

        #region ICloneable Members

        public object Clone()
        {
            // Both fields are strings, so a shallow copy is enough.
            return this.MemberwiseClone();
        }

        #endregion
    }
    [Serializable]
    public class Slide : ICloneable
    {
        private string name;
        private string text;
        private bool beforeQst;
        private QmakeTextFormat textFormat;
        private bool isExternal;
        private string htmlFileName;
        private string speechFileName;
        private int timeout;
        private SlideDoc doc;
        private bool useDimension;
        private int width;
        private int height;

        /// <summary>
        /// Defaults: shown before the question, RTF text, not external, a timeout of 0, an empty
        /// document and no explicit size.
        /// </summary>
        public Slide()
        {
            name = "";
            text = "";
            beforeQst = true;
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
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public string Text
        {
            get { return text; }
            set { text = value; }
        }
        public QmakeTextFormat TextFormat
        {
            set { textFormat = value; }
            get { return textFormat; }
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
        public string HtmlFileName
        {
            get { return htmlFileName; }
            set { htmlFileName = value; }
        }
        public string SpeechFileName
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
            // MemberwiseClone alone would share the SlideDoc instance, so cloning it keeps the two
            // slides' documents apart. The other fields are strings and value types.
            object cloned = this.MemberwiseClone();
            ((Slide)cloned).Doc = (SlideDoc)this.Doc.Clone();

            return cloned;
        }

        #endregion
    }
}
