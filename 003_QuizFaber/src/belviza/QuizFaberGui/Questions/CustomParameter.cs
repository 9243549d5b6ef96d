/*
 * Describes a custom parameter: a name, a value type, a default value and an encryption flag.
 * Static helpers map types to and from the names "TEXT", "INTEGER" and "REAL", with STRING paired
 * with "TEXT". GetTestDefValue supplies a usable default when none is stored.
 */
using System;

namespace QuizFaber.Questions
{
    //--------------------------------------------
    // CustomParameter
    // classe relativa a un parametro personalizzato
    //--------------------------------------------
    public class CustomParameter : System.ICloneable
    {
        // variables
        private string name;
        private bool isEncrypt;
        private CustomParameterType type;
        private string defValue;

        //--------------------------------------------
        // costruttore della classe
        // params:
        //--------------------------------------------
        public CustomParameter()
        {
            name = "";
            isEncrypt = false;
            // UNDEFINED until a type is set.
            type = CustomParameterType.UNDEFINED;
            defValue = "";
        }

        //--------------------------------------------
        // costruttore della classe
        // params:
        //--------------------------------------------
        public CustomParameter(string name, CustomParameterType type, string defValue, bool isEncrypt)
        {
            this.name = name;
            this.isEncrypt = isEncrypt;
            this.type = type;
            this.defValue = defValue;
        }

        //--------------------------------------------
        // funzioni
        //--------------------------------------------
        public string Name
        {
            get { return name; }
            set { name = value; }
        }


        //--------------------------------------------
        public bool IsEncrypt
        {
            get { return isEncrypt; }
            set { isEncrypt = value; }
        }

        //--------------------------------------------
        public CustomParameterType Type
        {
            get { return type; }
            set { type = value; }
        }

        //--------------------------------------------
        public string DefValue
        {
            get { return defValue; }
            set { defValue = value; }
        }


        // get type by name
        //--------------------------------------------
        public static CustomParameterType GetTypeFromName(string name)
        {
            // The comparison is exact and case-sensitive, so "text" maps to UNDEFINED, and a null
            // name throws NullReferenceException.
            if (name.Equals("TEXT"))
                return CustomParameterType.STRING;
            else if (name.Equals("INTEGER"))
                return CustomParameterType.INTEGER;
            else if (name.Equals("REAL"))
                return CustomParameterType.REAL;

            return CustomParameterType.UNDEFINED;
        }


        // get nmae by type
        //--------------------------------------------
        public static string GetNameFromType(CustomParameterType type)
        {
            // Any type other than these three maps to "UNDEFINED", which GetTypeFromName turns
            // back into UNDEFINED.
            if (type == CustomParameterType.STRING)
                return "TEXT";
            else if (type == CustomParameterType.INTEGER)
                return "INTEGER";
            else if (type == CustomParameterType.REAL)
                return "REAL";
            
            return "UNDEFINED";
        }


		public string GetTestDefValue()
		{
			string defV = defValue;
			// A non-empty stored default always wins. Otherwise numeric types get "0" and all
			// others get "". For example, INTEGER with "" gives "0", and INTEGER with "5" gives
			// "5".
			if (String.IsNullOrEmpty(defV))
			{
				if (type == CustomParameterType.STRING)
					defV = "";
				else if(type == CustomParameterType.INTEGER || type == CustomParameterType.REAL)
					defV = "0";
				else
					defV = "";
				
			}

			return defV;
		}



        //--------------------------------------------
        public object Clone()
        {
            // Builds the copy through the full constructor, giving the same four field values as
            // the original.
            CustomParameter param = new CustomParameter(name, type, defValue, isEncrypt);
            return param;
        }

    }
}
