/*
 * Describes one browser entry: display name, executable path, extra command-line parameters and a
 * command string. The default constructor sets all four to empty strings.
 */
using System;

namespace QuizFaber
{
    public class BrowserItem : ICloneable
    {
        public string Name { get; set; }
        public string Path { get; set; }
        public string Params { get; set; }
        public string Command { get; set; }
        
        public BrowserItem()
        {
            Name = "";
            Path = "";
            Params = "";
            Command = "";
        }
        public BrowserItem(string browserName, string browserPath, string browserParams, string browserCommand)
        {
            Name = browserName;
            Path = browserPath;
            Params = browserParams;
            Command = browserCommand;
        }
        public object Clone()
        {
            // A shallow MemberwiseClone is enough here because the four members are immutable
            // strings.
            return MemberwiseClone();
        }
    }
}
