// Stand-in for BoneSoft.CSS.RuleSet and BoneSoft.CSS.Selector (BoneSoft CSS parser),
// which no package registry serves.
using System.Collections.Generic;
using System.Text;

namespace BoneSoft.CSS
{
    /// <summary>
    /// A rule set: one or more selectors and their declarations ("a, b { color: red; }").
    /// </summary>
    public class RuleSet
    {
        private List<Selector> selectors = new List<Selector>();
        private List<string> declarations = new List<string>();

        public List<Selector> Selectors
        {
            get { return selectors; }
            set { selectors = value; }
        }

        /// <summary>
        /// The declarations as written, "property: value", without the closing ';'.
        /// </summary>
        public List<string> Declarations
        {
            get { return declarations; }
            set { declarations = value; }
        }

        public override string ToString()
        {
            StringBuilder txt = new StringBuilder();
            for (int i = 0; i < selectors.Count; i++)
            {
                if (i > 0) txt.Append(", ");
                txt.Append(selectors[i].ToString());
            }
            txt.Append(" {\r\n");
            foreach (string decl in declarations)
            {
                txt.Append("\t").Append(decl).Append(";\r\n");
            }
            txt.Append("}");
            return txt.ToString();
        }
    }

    /// <summary>
    /// One selector of a rule set ("h1 > .title"), with its whitespace normalised.
    /// </summary>
    public class Selector
    {
        private string text;

        public Selector(string text)
        {
            this.text = text;
        }

        public override string ToString()
        {
            return text;
        }
    }
}
