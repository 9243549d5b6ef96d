/*
 * Builds JavaScript source text line by line. JavascriptCodeBlock collects a body with a fixed
 * four-space indent and an optional leading comment, and JavascriptFunction wraps the same body in
 * a named function declaration. Callers append to Body, set HeadRemark if needed, then read the
 * result with GetCodeBlock or GetFunction.
 */
using System;

namespace Qmake.Model
{
    public class JavascriptCodeBlock
    {
        protected const Int32 paddingSpaces = 4;

        public const String CODE_GENERATED_FUNCTION = "Code generated function";

        public String Body { get; set; }
        public String HeadRemark { get; set; }

        public JavascriptCodeBlock()
        {
            this.Body = "";
            this.HeadRemark = "";
        }

        /// <summary>
        /// Flattens text into one line for a double-quoted JavaScript string. Line feeds, carriage
        /// returns and tabs become spaces, and double quotes become single quotes, so say "hi"
        /// becomes say 'hi'. A null text throws.
        /// </summary>
        public static String GetJSStringConstant(String text)
        {
            return text.Replace('\n', ' ').Replace('\t', ' ').Replace('\r', ' ').Replace("\"", "'");
        }

        /// <summary>
        /// Appends one statement: four spaces, the line, a semicolon and a newline. String.Format
        /// runs only when parameters are given, so braces in a line without parameters stay
        /// literal.
        /// </summary>
        public void AddBodyLine(String line, params String[] parameters)
        {
            String padding = " ";
            padding = padding.PadLeft(paddingSpaces, ' ');

            if (parameters.Length > 0)
            {
                Body += padding + String.Format(line, parameters) + ";" + Environment.NewLine;
            }
            else
            {
                Body += padding + line + ";" + Environment.NewLine;
            }
        }

        /// <summary>
        /// Works like AddBodyLine but adds no semicolon, with the same rule on when String.Format
        /// runs.
        /// </summary>
        public void AddBodyRaw(String line, params String[] parameters)
        {
            String padding = " ";
            padding = padding.PadLeft(paddingSpaces, ' ');

            if (parameters.Length > 0)
            {
                Body += padding + String.Format(line, parameters) + Environment.NewLine;
            }
            else
            {
                Body += padding + line + Environment.NewLine;
            }
        }

        /// <summary>
        /// Appends a var declaration of a new Array with one indented item per line, and every
        /// item, the last included, is followed by a comma. Items are written as given, so string
        /// items must already carry their quotes.
        /// </summary>
        public void AddBodyArray(String varName, String[] itemsArray)
        {
            String padding = " ";
            padding = padding.PadLeft(paddingSpaces, ' ');

            Body += String.Format("var {0} = new Array (", varName) + Environment.NewLine;
            foreach (string item in itemsArray)
            {
                Body += padding + item + "," + Environment.NewLine;
            }
            Body += ");" + Environment.NewLine;
        }

        /// <summary>
        /// Returns an empty string whenever Body is empty, even if HeadRemark is set.
        /// </summary>
        public String GetCodeBlock()
        {
            String function = "";
            if (!String.IsNullOrEmpty(this.Body))
            {
                if (!String.IsNullOrEmpty(this.HeadRemark))
                {
                    function += String.Format("/* {0} */", this.HeadRemark) + Environment.NewLine;
                }
                function += Body + Environment.NewLine;
            }
            return function;
        }
    }

    public class JavascriptFunction : JavascriptCodeBlock
    {
        public String Name { get; set; }
        public String ArgumentsList { get; set; }

        public JavascriptFunction(String name, String argumentsList = "")
        {
            this.Name = name;
            this.ArgumentsList = argumentsList;
        }

        public String GetFunction()
        {
            String function = "";
            if (!String.IsNullOrEmpty(this.Body))
            {
                if (!String.IsNullOrEmpty(this.HeadRemark))
                {
                    function += String.Format("/* {0} */", this.HeadRemark) + Environment.NewLine;
                }
                function += String.Format("function {0}({1})", Name, this.ArgumentsList) + Environment.NewLine;
                function += "{" + Environment.NewLine;
                function += Body + Environment.NewLine;
                function += "}" + Environment.NewLine;
            }
            return function;
        }
    }
}
