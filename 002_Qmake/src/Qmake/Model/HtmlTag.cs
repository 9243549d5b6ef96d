/*
 * A small model for building HTML markup as strings. HtmlTagAttribute holds one name/value pair,
 * and HtmlTag combines a tag name, inner HTML and attributes into a single element string.
 */
using System;
using System.Collections.Generic;

namespace Qmake.Model
{
    public class HtmlTagAttribute
    {
        public String Name { get; set; }
        public String Value { get; set; }

        public HtmlTagAttribute() { }
    }
    public class HtmlTag
    {
        public String Name { get; set; }
        public String InnerHtml { get; set; }
        public List<HtmlTagAttribute> Attributes { get; set; }

        public HtmlTag(String name, String innerHtml = null)
        {
            this.Name = name;
            this.InnerHtml = innerHtml;
            this.Attributes = new List<HtmlTagAttribute>();
        }

        /// <summary>
        /// Uses an opening and closing pair when InnerHtml is non-empty or the name is textarea,
        /// label or div in any letter case, so those three come out as pairs even when empty. Any
        /// other empty tag is self-closing. Example: a div with id "a" and no content gives &lt;div
        /// id="a" &gt;&lt;/div&gt;, and a bare br gives &lt;br/&gt;.
        /// </summary>
        public String GetHtmlTag()
        {
            String tag;
            String attributes = GetHtmlAttributes();
            
            if (!String.IsNullOrEmpty(this.InnerHtml) || this.Name.ToLower() == "textarea" || this.Name.ToLower() == "label" || this.Name.ToLower() == "div")
            {
                if (!String.IsNullOrEmpty(attributes))
                {
                    tag = "<" + Name + " " + attributes + ">" + this.InnerHtml + "</" + Name + ">";
                }
                else
                {
                    tag = "<" + Name + ">" + this.InnerHtml + "</" + Name + ">";
                }
            }
            else
            {
                if (!String.IsNullOrEmpty(attributes))
                {
                    tag = "<" + Name + " " + attributes + "/>";
                }
                else
                {
                    tag = "<" + Name + "/>";
                }
            }
            return tag;
        }

        /// <summary>
        /// Each attribute is written as name="value" followed by a space, with values inserted as
        /// given. An empty list gives an empty string, which selects the forms without attributes.
        /// </summary>
        private String GetHtmlAttributes()
        {
            String result = "";
            foreach (HtmlTagAttribute item in this.Attributes)
            {
                result += item.Name + "=\"" + item.Value + "\" ";
            }
            return result;
        }
    }
}
