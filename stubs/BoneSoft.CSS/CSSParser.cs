// Stand-in for BoneSoft.CSS.CSSParser (BoneSoft CSS parser), which no package registry serves.
// A small parser of CSS rule sets: comments are dropped, at-rules (@import ...; @media {...})
// are skipped whole, each "selectors { declarations }" becomes a RuleSet. Unbalanced braces,
// a rule without selector, a declaration without ':' or without value are reported in Errors.
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace BoneSoft.CSS
{
    /// <summary>
    /// ParseText walks the text with one position, finding the next '{' and '}' from it and moving
    /// past each rule, at-rule or stray '}' it handles, so one bad rule does not stop the rest.
    /// Each call replaces the document and the error list that the two properties return. Error
    /// offsets count characters in the text after comments are replaced by single spaces. A rule
    /// set with no valid selector is left out of the document. A block holding a nested '{' is
    /// reported and skipped up to its matching brace.
    /// </summary>
    public class CSSParser
    {
        private CSSDocument doc = new CSSDocument();
        private List<string> errors = new List<string>();

        public CSSDocument CSSDocument
        {
            get { return doc; }
        }

        public List<string> Errors
        {
            get { return errors; }
        }

        public CSSDocument ParseText(string content)
        {
            doc = new CSSDocument();
            errors = new List<string>();

            string css = Regex.Replace(content ?? "", @"/\*.*?\*/", " ", RegexOptions.Singleline);
            int pos = 0;
            while (pos < css.Length)
            {
                int open = css.IndexOf('{', pos);
                int close = css.IndexOf('}', pos);
                string prelude = (open < 0 ? css.Substring(pos) : css.Substring(pos, open - pos)).Trim();

                if (close >= 0 && (open < 0 || close < open))
                {
                    errors.Add("Unexpected '}' at " + close);
                    pos = close + 1;
                    continue;
                }

                if (prelude.StartsWith("@"))
                {
                    int semi = css.IndexOf(';', pos);
                    if (semi >= 0 && (open < 0 || semi < open))
                    {
                        pos = semi + 1;
                        continue;
                    }
                    if (open < 0)
                    {
                        errors.Add("Unterminated at-rule: " + prelude);
                        break;
                    }
                    int end = MatchingBrace(css, open);
                    if (end < 0)
                    {
                        errors.Add("Missing '}' after " + prelude);
                        break;
                    }
                    pos = end + 1;
                    continue;
                }

                if (open < 0)
                {
                    if (prelude.Length > 0) errors.Add("Missing '{' after " + prelude);
                    break;
                }

                int blockEnd = css.IndexOf('}', open + 1);
                int nested = css.IndexOf('{', open + 1);
                if (blockEnd < 0)
                {
                    errors.Add("Missing '}' after " + prelude);
                    break;
                }
                if (nested >= 0 && nested < blockEnd)
                {
                    errors.Add("Unexpected '{' at " + nested);
                    blockEnd = MatchingBrace(css, open);
                    if (blockEnd < 0) break;
                    pos = blockEnd + 1;
                    continue;
                }

                RuleSet ruleSet = new RuleSet();
                foreach (string sel in SplitOutside(prelude, ','))
                {
                    string s = Regex.Replace(sel.Trim(), @"\s+", " ");
                    if (s.Length == 0)
                    {
                        errors.Add("Empty selector in '" + prelude + "'");
                        continue;
                    }
                    ruleSet.Selectors.Add(new Selector(s));
                }
                if (prelude.Length == 0)
                {
                    errors.Add("Rule without selector at " + open);
                }

                string block = css.Substring(open + 1, blockEnd - open - 1);
                foreach (string decl in SplitOutside(block, ';'))
                {
                    string d = decl.Trim();
                    if (d.Length == 0) continue;
                    int colon = d.IndexOf(':');
                    if (colon <= 0 || d.Substring(colon + 1).Trim().Length == 0)
                    {
                        errors.Add("Invalid declaration '" + d + "' in '" + prelude + "'");
                        continue;
                    }
                    ruleSet.Declarations.Add(d.Substring(0, colon).Trim() + ": " + d.Substring(colon + 1).Trim());
                }

                if (ruleSet.Selectors.Count > 0) doc.RuleSets.Add(ruleSet);
                pos = blockEnd + 1;
            }

            return doc;
        }

        private static int MatchingBrace(string css, int open)
        {
            int depth = 0;
            for (int i = open; i < css.Length; i++)
            {
                if (css[i] == '{') depth++;
                else if (css[i] == '}')
                {
                    depth--;
                    if (depth == 0) return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Splits at the separator where it stands outside (), [] and quotes.
        /// </summary>
        private static List<string> SplitOutside(string text, char separator)
        {
            List<string> list = new List<string>();
            StringBuilder curr = new StringBuilder();
            int depth = 0;
            char quote = '\0';
            foreach (char c in text)
            {
                if (quote != '\0')
                {
                    if (c == quote) quote = '\0';
                }
                else if (c == '"' || c == '\'') quote = c;
                else if (c == '(' || c == '[') depth++;
                else if (c == ')' || c == ']') depth--;

                if (c == separator && depth == 0 && quote == '\0')
                {
                    list.Add(curr.ToString());
                    curr.Clear();
                }
                else
                {
                    curr.Append(c);
                }
            }
            list.Add(curr.ToString());
            return list;
        }
    }
}
