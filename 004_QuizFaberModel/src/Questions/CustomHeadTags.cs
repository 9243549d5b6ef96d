using System;
using System.Collections.Generic;

namespace QuizFaber.Model.Questions
{
    /// <summary>
    /// Elenco dei tag da inserire nella testata (head) delle pagine
    /// che contengono una domanda custom (file CSS, file JS o multimedia)
    /// </summary>
    public class CustomHeadTags : ICloneable
    {
        /// <summary>
        /// I tag dell'elenco
        /// </summary>
        public List<CustomHeadTag> Items { get; set; }

        /// <summary>
        /// Costruttore
        /// </summary>
        public CustomHeadTags()
        {
            this.Items = new List<CustomHeadTag>();
        }

        /// <summary>
        /// Clona l'elenco e ciascuno dei suoi tag
        /// </summary>
        public object Clone()
        {
            CustomHeadTags clone = new CustomHeadTags();
            foreach (CustomHeadTag tag in this.Items)
            {
                clone.Items.Add((CustomHeadTag)tag.Clone());
            }
            return clone;
        }
    }
}
