using System;

namespace QuizFaber.Model.Questions
{
    /// <summary>
    /// Classe che designa un parametro di programmazione di una domanda personalizzata
    /// </summary>
    public class CustomParameter : ICloneable
    {
        /// <summary>
        /// Nome del parametro
        /// </summary>
        private string name;


        /// <summary>
        /// Indica se ai fini dell'esportazione questa proprietà deve
        /// essere criptata
        /// </summary>
        private bool isEncrypt;


        /// <summary>
        /// Tipo di dato selezionato per il parametro
        /// </summary>
        private CustomParameterType type;


        /// <summary>
        /// Valore di default selezionato per il parametro
        /// </summary>
        private string defValue;


        #region Utility Methods
        /// <summary>
        /// Costruttore
        /// </summary>
        public CustomParameter()
        {
            name      = "";
            isEncrypt = false;
            type      = CustomParameterType.UNDEFINED;
            defValue  = "";
        }


        /// <summary>
        /// Costruttore sovraccaricato
        /// </summary>
        /// <param name="name">Nome della proprietà</param>
        /// <param name="type">Tipo della proprietà</param>
        /// <param name="defValue">Valore di default</param>
        /// <param name="isEncrypt">Indica se la proprietà è criptata all'esportazione</param>
        public CustomParameter(string name, CustomParameterType type, string defValue, bool isEncrypt)
        {
            this.name      = name;           
            this.isEncrypt = isEncrypt;
            this.type      = type;
            this.defValue  = defValue;
        }


        /// <summary>
        /// Restituisce il tipo di parametro in base al nome passato
        /// </summary>
        /// <param name="name">Nome del tipo</param>
        /// <returns>Enumerativo del tipo</returns>
        public static CustomParameterType GetTypeFromName(string name)
        {
            // Uses an exact, case-sensitive match. "TEXT" maps to STRING, while "text" or any
            // other name gives UNDEFINED. A null name throws, because Equals is called on it.
            if (name.Equals("TEXT"))
                return CustomParameterType.STRING;
            
            if (name.Equals("INTEGER"))
                return CustomParameterType.INTEGER;

            if (name.Equals("REAL"))
                return CustomParameterType.REAL;

            return CustomParameterType.UNDEFINED;
        }


        /// <summary>
        /// Restituisce il nome del tipo in base all'enumerativo
        /// </summary>
        /// <param name="type">Enumerativo</param>
        /// <returns>Nome del tipo</returns>
        public static string GetNameFromType(CustomParameterType type)
        {
            // This is the reverse of GetTypeFromName. UNDEFINED and any unlisted value return
            // "UNDEFINED", which maps back to UNDEFINED, so every listed type survives a round
            // trip.
            switch(type)
            {
                case CustomParameterType.STRING:
                    return "TEXT";

                case CustomParameterType.INTEGER:
                    return "INTEGER";

                case CustomParameterType.REAL:
                    return "REAL";
            }

            return "UNDEFINED";
        }


        /// <summary>
        /// Restituisce il valore di default di test per un singolo oggetto
        /// parametro
        /// </summary>
        /// <returns>Valore di test per il parametro</returns>
        public string GetTestDefValue()
        {
            // The local copy shadows the field, so the stored default is never changed. A
            // non-empty default is returned as is, without checking it against the type.
            string defValue = this.defValue;

            if (string.IsNullOrEmpty(defValue))
            {
                if (this.type == CustomParameterType.STRING)
                    defValue = "";
                else
                {
                    // An empty default for INTEGER or REAL becomes "0", so the test value is still
                    // a valid number. STRING and UNDEFINED fall back to an empty string.
                    if (this.type == CustomParameterType.INTEGER ||
                        this.type == CustomParameterType.REAL)
                        defValue = "0";
                    else
                        defValue = "";
                }
            }
            return defValue;
        }


        /// <summary>
        /// Esegue un clone di questo oggetto
        /// </summary>
        /// <returns>Riferimento oggetto clonato</returns>
        public object Clone()
        {
            // Creates a new instance with the same four fields. All of them are strings, a bool or
            // an enum, so the copy is independent.
            return new CustomParameter(this.name, 
                                       this.type, 
                                       this.defValue,
                                       this.isEncrypt);
        }
        #endregion


        #region Properties
        /// <summary>
        /// Nome del parametro
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        
        /// <summary>
        /// Indica se ai fini dell'esportazione questa proprietà deve
        /// essere criptata
        /// </summary>
        public bool IsEncrypt
        {
            get { return isEncrypt; }
            set { isEncrypt = value; }
        }
        
        /// <summary>
        /// Tipo di dato selezionato per il parametro
        /// </summary>
        public CustomParameterType Type 
        {
            get { return type; }
            set { type = value; }
        }
        
        /// <summary>
        /// Valore di default selezionato per il parametro
        /// </summary>
        public string DefValue 
        {
            get { return defValue; }
            set { defValue = value; }
        }
        #endregion
    }
}
