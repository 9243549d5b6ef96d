/*
 * Holds a pair of HTML fragments, one left and one right.
 */
namespace Qmake.Engine.Questions
{
    public class HtmlPairNames
    {
        public string LeftHtml { get; set; }
        public string RightHtml { get; set; }
    }
}
