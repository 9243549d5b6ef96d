/*
 * Describes one item for the HTML head of generated pages: a file name, its content text and an
 * HtmlHeadTagType kind. The defaults are empty strings and NONE, and Clone returns a member-wise
 * copy.
 */
using System;
using System.Windows.Forms;

using QuizFaber.Utils;

namespace QuizFaber.Questions
{
    //--------------------------------------------
    // CustomMeta
    /// Classe relativa a un html meta tag
    //--------------------------------------------
    public class CustomHeadTag: System.ICloneable
    {
        // variables
        private string fileName;
        private string content;
        /// <summary>
        /// NONE until a kind is assigned.
        /// </summary>
        private HtmlHeadTagType contentType;


        //--------------------------------------------
        // costruttore della classe
        // params:
        //--------------------------------------------
        public CustomHeadTag()
        {
            fileName = "";
            content = "";
            contentType = HtmlHeadTagType.NONE;
        }


        //--------------------------------------------
        // funzioni
        //--------------------------------------------
        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        public string Content
        {
            get { return content; }
            set { content = value; }
        }

        public HtmlHeadTagType ContentType
        {
            get { return contentType; }
            set { contentType = value; }
        }

        public object Clone()
        {
            // Copies all three fields; the strings are immutable and the kind is a value type, so
            // the copy is independent.
            return MemberwiseClone();
        }
    }
}
