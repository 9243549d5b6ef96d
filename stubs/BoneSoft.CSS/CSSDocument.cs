// Stand-in for BoneSoft.CSS.CSSDocument (BoneSoft CSS parser), which no package registry serves.
using System.Collections.Generic;
using System.Text;

namespace BoneSoft.CSS
{
    /// <summary>
    /// A parsed style sheet: its rule sets, in the order they were written.
    /// </summary>
    public class CSSDocument
    {
        private List<RuleSet> ruleSets = new List<RuleSet>();

        public List<RuleSet> RuleSets
        {
            get { return ruleSets; }
            set { ruleSets = value; }
        }

        public override string ToString()
        {
            StringBuilder txt = new StringBuilder();
            foreach (RuleSet rs in ruleSets)
            {
                txt.Append(rs.ToString()).Append("\r\n");
            }
            return txt.ToString();
        }
    }
}
