/*
 * Turns HTML, read from a file path or given as a string, into plain text by walking the
 * HtmlAgilityPack node tree. Convert and ConvertHtml both parse into an HtmlDocument and then pass
 * its root node to ConvertTo. ConvertTo and ConvertContentTo call each other recursively and write
 * every piece of output to the same TextWriter.
 */
using System;
using System.Text;
using System.IO;
using HtmlAgilityPack;

namespace QuizFaber.Utils
{
    /*
     * Example usage
     * var htmlText = new HtmlToText();
        var myExampleText = htmlText.Convert("my/html/text.html");
        Console.WriteLine(myExampleText);
     */
    public class HtmlToText
    {
        public HtmlToText()
        {
        }

        public string Convert(string path)
        {
            HtmlDocument doc = new HtmlDocument();
            // The whole file is parsed before any text is written.
            doc.Load(path);

            StringWriter sw = new StringWriter();
            ConvertTo(doc.DocumentNode, sw);
            sw.Flush();
            return sw.ToString();
        }

        public string ConvertHtml(string html)
        {
            HtmlDocument doc = new HtmlDocument();
            doc.LoadHtml(html);

            StringWriter sw = new StringWriter();
            ConvertTo(doc.DocumentNode, sw);
            sw.Flush();
            return sw.ToString();
        }

        private void ConvertContentTo(HtmlNode node, TextWriter outText)
        {
            // Children are visited in document order, so the text comes out in the same order as
            // in the source.
            foreach(HtmlNode subnode in node.ChildNodes)
            {
                ConvertTo(subnode, outText);
            }
        }

        public void ConvertTo(HtmlNode node, TextWriter outText)
        {
            string html;
            switch(node.NodeType)
            {
                case HtmlNodeType.Comment:
                    // don't output comments
                    break;

                case HtmlNodeType.Document:
                    ConvertContentTo(node, outText);
                    break;

                case HtmlNodeType.Text:
                    // script and style must not be output
                    string parentName = node.ParentNode.Name;
                    // Only the direct parent is checked, so this covers text that sits directly
                    // inside script or style.
                    if ((parentName == "script") || (parentName == "style"))
                        break;

                    // get text
                    html = ((HtmlTextNode)node).Text;

                    // is it in fact a special closing node output as text?
                    if (HtmlNode.IsOverlappedClosingElement(html))
                        break;

                    // check the text is meaningful and not a bunch of empty whitespaces
                    if (html.Trim().Length > 0)
                    {
                        // The untrimmed text is written, so surrounding spaces stay: " a &amp; b "
                        // becomes " a & b ".
                        outText.Write(HtmlEntity.DeEntitize(html));
                    }
                    break;

                case HtmlNodeType.Element:
                    switch(node.Name)
                    {
                        // The line break is written before the paragraph's content, so
                        // "<p>a</p><p>b</p>" gives "\r\na\r\nb". No other element adds a break.
                        case "p":
                            // treat paragraphs as crlf
                            outText.Write("\r\n");
                            break;
                    }

                    if (node.HasChildNodes)
                    {
                        ConvertContentTo(node, outText);
                    }
                    break;
            }
        }
    }
}
