/*
 * Renders a hidden, dismissible alert box whose color class comes from the notification type and
 * whose text is set by the constructor or by a subclass.
 */
using System;
using System.Collections.Generic;

namespace Qmake.Model
{
    public class HtmlNotification
    {
        protected String notificationText;
        protected TypeOfHtmlNotification type;
        
        public HtmlNotification(String notificationText, TypeOfHtmlNotification type)
        {
            this.notificationText = notificationText;
            this.type = type;
        }

        /// <summary>
        /// The id is idName followed by questIndex, so "warn" and 2 give "warn2". The class uses
        /// the enum member name: danger yields "alert alert-danger alert-dismissible fade in". The
        /// div starts with display:none and holds a close anchor ahead of the text.
        /// </summary>
        public String GetHtml(String idName, Int32 questIndex)
        {
            String classType = "alert-" + Enum.GetName(typeof(TypeOfHtmlNotification), this.type);            
            String classValue = "alert " + classType + " alert-dismissible fade in";
            
            HtmlTag div = new HtmlTag("div");
            div.Attributes = new List<HtmlTagAttribute>() {
                new HtmlTagAttribute { Name="id", Value= (idName + (questIndex.ToString()))},
                new HtmlTagAttribute { Name="class", Value=classValue},
                new HtmlTagAttribute { Name="style", Value="display:none"}
            };

            HtmlTag a = new HtmlTag("a");
            a.InnerHtml = "&times;";
            a.Attributes = new List<HtmlTagAttribute>() {
                new HtmlTagAttribute { Name="class", Value="close"},
                new HtmlTagAttribute { Name="data-dismiss", Value="alert"},
                new HtmlTagAttribute { Name="aria-label", Value="close"}
            };

            div.InnerHtml = a.GetHtmlTag() + " " + this.notificationText;
            return div.GetHtmlTag();
        }
    }
}
