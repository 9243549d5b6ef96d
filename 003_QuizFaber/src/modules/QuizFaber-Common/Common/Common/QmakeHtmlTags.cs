/*
 * Defines a description attribute whose text comes from a resource table, and an object holding
 * HTML layout values: size, spacing, alignment, alt text, clear and extra parameters. Each
 * property of that object carries the attribute. Anything that reads DescriptionAttribute, such as
 * a property grid, therefore shows the looked-up text instead of a fixed string.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Drawing.Design;

namespace QuizFaber
{
    [AttributeUsage(AttributeTargets.All)]
    class LocalizedDescriptionAttribute : DescriptionAttribute
    {
        /// <summary>
        /// The key is looked up once, when the attribute is constructed, in the resource manager
        /// exposed by GUI.DLG, using the current UI culture. A key missing from the resources
        /// yields null.
        /// </summary>
        static string Localize(string key)
        {
            return GUI.DLG.ResourceManager.GetString(key);
        }

        public LocalizedDescriptionAttribute(string key)
            : base(Localize(key))
        { }
    }

    public class QmakeHtmlTags : ICloneable
    {
        int hTag;
        int wTag;
        int hSpace;
        int vSpace;
        string paramsList;
        string align;
        string alt;
        string clear;

        /// <summary>
        /// Starts with zero sizes and spacing, empty strings and a clear value of "none".
        /// </summary>
        public QmakeHtmlTags()
        {
            wTag = 0;
            hTag = 0;
            hSpace = 0;
            vSpace = 0;
            paramsList = "";
            align = "";
            alt = "";
            clear = "none";
        }

        [LocalizedDescription("LABEL_HTMLTAG_WIDTH")]
        public int Width
        {
            get { return wTag; }
            set { wTag = value; }
        }

        [LocalizedDescription("LABEL_HTMLTAG_HEIGHT")]
        public int Height
        {
            get { return hTag; }
            set { hTag = value; }
        }

        [LocalizedDescription("LABEL_HTMLTAG_HSPACE")]
        public int HSpace
        {
            get { return hSpace; }
            set { hSpace = value; }
        }

        [LocalizedDescription("LABEL_HTMLTAG_VSPACE")]
        public int VSpace
        {
            get { return vSpace; }
            set { vSpace = value; }
        }

        [LocalizedDescription("LABEL_HTMLTAG_ALIGN")]
        public string Align
        {
            get { return align; }
            set { align = value; }
        }

        [LocalizedDescription("LABEL_HTMLTAG_ALT")]
        public string Alt
        {
            get { return alt; }
            set { alt = value; }
        }

        [LocalizedDescription("LABEL_HTMLTAG_CLEAR")]
        public string Clear
        {
            get { return clear; }
            set { clear = value; }
        }

        [LocalizedDescription("LABEL_HTMLTAG_OTHERSPARAMS")]
        public string OthersParams
        {
            get { return paramsList; }
            set { paramsList = value; }
        }

        /// <summary>
        /// A memberwise copy is independent here, because every field is an int or an immutable
        /// string.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
