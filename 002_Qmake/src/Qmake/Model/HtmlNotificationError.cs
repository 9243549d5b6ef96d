/*
 * A danger-type alert whose text is a bold label followed by a span with id idMsgName plus
 * questIndex. Each GetHtml call overwrites the stored text before handing off to the base
 * rendering. The span has no content, so HtmlTag renders it self-closing.
 */
using System;
using System.Collections.Generic;

namespace Qmake.Model
{
    public class HtmlNotificationError : HtmlNotification
    {
        public HtmlNotificationError() : 
            base("", TypeOfHtmlNotification.danger)
        {
        }

        public String GetHtml(String label, String idName, String idMsgName, Int32 questIndex)
        {
            HtmlTag strong = new HtmlTag("strong", label);
            HtmlTag span = new HtmlTag("span");
            span.Attributes = new List<HtmlTagAttribute>() {
                new HtmlTagAttribute { Name="id", Value=( idMsgName + (questIndex.ToString()))}
            };

            this.notificationText = strong.GetHtmlTag() + " " + span.GetHtmlTag();
            return base.GetHtml(idName, questIndex);
        }
    }
}
