/*
 * Extracts the visible text of an HTML document, read from a file path or from a string. It walks
 * the HtmlAgilityPack node tree depth-first and writes decoded text to a StringWriter. Script,
 * style and object elements are removed before their parent's children are visited, a paragraph
 * starts a new line, and other elements only pass their content through.
 */
using HtmlAgilityPack;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace QuizFaber.Common.Utils
{
    public class HtmlToText
    {
        public HtmlToText()
        {
        }

        public string Convert(string path)
        {
            HtmlDocument doc = new HtmlDocument();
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
            // Removes the nodes from the parsed document itself, so their subtrees are never
            // visited.
            node.Descendants().
            Where(n => n.Name == "script" || n.Name == "style" || n.Name == "object").ToList().
                ForEach(n => n.Remove());

            foreach (HtmlNode subnode in node.ChildNodes)
            {
                ConvertTo(subnode, outText);
            }            
        }

        private void ConvertTo(HtmlNode node, TextWriter outText)
        {
            switch (node.NodeType)
            {
                case HtmlNodeType.Document:
                    ConvertContentTo(node, outText);
                    break;

                case HtmlNodeType.Text:
                    // script and style must not be output
                    string parentName = node.ParentNode.Name;
                    // Guards against text whose script or style parent is still in the tree.
                    if ((parentName == "script") || (parentName == "style"))
                        break;

                    string html = ((HtmlTextNode)node).Text;

                    // is it in fact a special closing node output as text?
                    if (HtmlNode.IsOverlappedClosingElement(html))
                        break;

                    // check the text is meaningful and not a bunch of whitespaces
                    if (html.Trim().Length > 0)
                    {
                        // Text is written untrimmed with entities decoded, so a &amp; b gives a &
                        // b. Whitespace-only nodes are dropped, so two inline elements separated
                        // only by a space produce words that run together.
                        outText.Write(HtmlEntity.DeEntitize(html));
                    }
                    break;

                case HtmlNodeType.Element:
                    switch (node.Name)
                    {
                        // Only p adds a separator; other block elements add none, so their text
                        // joins the text around it.
                        case "p":
                            // treat paragraphs as line breaks
                            outText.Write("\n");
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
