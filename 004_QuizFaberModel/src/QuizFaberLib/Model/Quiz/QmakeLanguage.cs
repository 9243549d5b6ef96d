/*
 * Stores a named language with a code and a key-to-text table, and looks up localized strings from
 * it.
 */
using System;
using System.Collections.Generic;

namespace QuizFaber.Model.Quiz
{
    public class QmakeLanguage : ICloneable
    {
        public string Name { get; set; }
        public string Code { get; set; }

        public Dictionary<string, string> Table { get; set; }

        public QmakeLanguage()
        {
            Name = "";
            Code = "";
            Table = new Dictionary<string, string>();
        }

        /// <summary>
        /// Returns "[text not found]" when the key is missing, so callers always get a printable
        /// string and never an exception.
        /// </summary>
        public string GetLocalizedString(string key)
        {
            if (Table.ContainsKey(key))
            {
                return Table[key];
            }

            return @"[text not found]";
        }

        public object Clone()
        {
            // The table is copied into a new dictionary, so adding or changing entries in the
            // clone leaves the original's table untouched.
            QmakeLanguage objClone = (QmakeLanguage) MemberwiseClone();
            objClone.Table = new Dictionary<string, string>(Table);

            return objClone;
        }
    }
}
