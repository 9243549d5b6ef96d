/*
 * A name/value pair for a custom parameter on an answer. Both parts default to empty strings, and
 * Clone returns a member-wise copy.
 */
using System;

namespace QuizFaber.Questions
{
    //--------------------------------------------
    // CustomAnswerItem
    // coppia nome/valore di un parametro personalizzato
    //--------------------------------------------
    public class CustomAnswerItem : System.ICloneable
    {
        // variables
        private string paramName;
        private string paramValue;

        //--------------------------------------------
        // costruttore della classe
        // params:
        //--------------------------------------------
        public CustomAnswerItem()
        {
            // Defaults are empty strings, not null.
            paramName = "";
            paramValue = "";
        }

        //--------------------------------------------
        // costruttore della classe
        // params:
        //--------------------------------------------
        public CustomAnswerItem(string paramName, string paramValue)
        {
            // Stored as given, so null values are kept as null.
            this.paramName = paramName;
            this.paramValue = paramValue;
        }

        //--------------------------------------------
        // funzioni
        //--------------------------------------------
        public string ParamName
        {
            get { return paramName; }
            set { paramName = value; }
        }

        //--------------------------------------------
        public string ParamValue
        {
            get { return paramValue; }
            set { paramValue = value; }
        }

        //--------------------------------------------
        public object Clone()
        {
            // A shallow copy is fully independent here because both fields are immutable strings.
            object item = MemberwiseClone();
            return item;
        }
    }
}
