using System;
using System.Collections.Generic;
using QuizFaber.Model.Layouts;
using QuizFaber.Model.Quiz;

namespace QuizFaber.Model.Questions
{
    /// <summary>
    /// Descrive il tipo di domanda non standard
    /// </summary>
    public class CustomQuestionType : ICloneable
    {
        /// <summary>
        /// Dimensione massima di un'icona associabile al layer
        /// </summary>
        public const int MAX_ICON_SIZE = 10000;     // Dimensione massima di un'icona associabile al layer


        /// <summary>
        /// Nome identificativo del layer
        /// </summary>
        private string name;    // Nome identificativo del layer


        /// <summary>
        /// Descrizione del layer
        /// </summary>
        private string description;			// Descrizione del layer
        

        /// <summary>
        /// Versione del layer
        /// </summary>
        private int version;		// Versione del layer
        

        /// <summary>
        /// Sub-versione del layer
        /// </summary>
        private int subVersion;		// Sub-versione del layer

        
        /// <summary>
        /// Icona da utilizzare all'interno dell'editor Quiz-Faber
        /// </summary>
        private byte[] iconData;  // Icona da utilizzare all'interno dell'editor
        

        /// <summary>
        /// Indica se inserire o meno il bottone di conferma
        /// alla fine di una risposta richiesta o errata
        /// </summary>
        private bool includeConfirmButton;	// Indica se inserire o meno il bottone di conferma
        

        /// <summary>
        /// Indica se la domanda deve valutare complessivamente
        /// come giusta o sbagliata
        /// </summary>
        private bool valuateRightWrong;		// Indica se la domanda deve valutare complessivamente come giusta o sbagliata
        

        /// <summary>
        /// Massimo punteggio ottenibile per la domanda
        /// </summary>
        private int maxScore;		// Massimo punteggio ottenibile per la domanda
        

        /// <summary>
        /// Minimo punteggio ottenibile per la domanda
        /// </summary>
        private int minScore;		// Minimo punteggio ottenibile per la domanda
        

        /// <summary>
        /// Codice javascript della domanda
        /// </summary>
        private string jscriptCode;    // Codice javascript della domanda
        

        /// <summary>
        /// Codice html della domanda
        /// </summary>
        private string htmlCode;   // Codice html della domanda

        
        /// <summary>
        /// Elenco dei tag da inserire all'interno del codice HTML
        /// per recuperare file CSS di personalizzazione
        /// </summary>
        private CustomHeadTags cssItems;

        
        /// <summary>
        /// Elenco dei tag da inserire all'interno del codice HTML
        /// per recuperare file Javascript di personalizzazione
        /// </summary>
        private CustomHeadTags jsItems;

        
        /// <summary>
        /// Elenco dei tag da inserire all'interno del codice HTML per
        /// referenziare multimedia memorizzati all'interno del quiz xml
        /// </summary>
        private CustomHeadTags mmItems;

        
        /// <summary>
        /// Elenco dei parametri che definiscono risposte custom
        /// </summary>
        private List<CustomParameter> parameters;


        #region Utility Methods
        /// <summary>
        /// Costruttore
        /// </summary>
        public CustomQuestionType()
        {
            // A new type starts at version 1.0 with scores from 0 to 1. It shows the confirm
            // button and judges the whole question as right or wrong. iconData stays null until an
            // icon is set.
            name                = "";
            description         = "";
            iconData            = null;
            jscriptCode         = "";
            htmlCode            = "";
            version             = 1;
            subVersion          = 0;
            includeConfirmButton= true;
            valuateRightWrong   = true;
            maxScore            = 1;
            minScore            = 0;

            cssItems            = new CustomHeadTags();
            jsItems             = new CustomHeadTags();
            mmItems             = new CustomHeadTags();
            parameters          = new List<CustomParameter>();
        }


        /// <summary>
        /// Costruttore per il clone
        /// </summary>
        /// <param name="other">Istanza da clonare</param>
        public CustomQuestionType(CustomQuestionType other)
        {
            // Copies every field from other, which must not be null. IconData is assigned by
            // reference, so both instances share the same byte array.
            this.name                = other.Name;
            this.description         = other.Description;
            this.iconData            = other.IconData;
            this.jscriptCode         = other.JScriptCode;
            this.htmlCode            = other.HtmlCode;
            this.version             = other.Version;
            this.subVersion          = other.SubVersion;
            this.includeConfirmButton= other.IncludeConfirmButton;
            this.valuateRightWrong   = other.ValuateRightWrong;
            this.maxScore            = other.MaxScore;
            this.minScore            = other.MinScore;

            // The head tag lists and the parameters are cloned, so adding or editing them on the
            // copy leaves other unchanged.
            this.cssItems            = (CustomHeadTags)other.CssItems.Clone();
            this.jsItems             = (CustomHeadTags)other.JsItems.Clone();
            this.mmItems             = (CustomHeadTags)other.MMItems.Clone();
            this.parameters          = new List<CustomParameter>();
            foreach (CustomParameter param in other.Parameters)
            {
                this.parameters.Add((CustomParameter)param.Clone());
            }
        }


        /// <summary>
        /// Restituisce il nome del tipo utilizzato nell'editor domanda
        /// ai fini della dichiarazione della variabile javascript
        /// </summary>
        /// <param name="typeName">Nome del tipo delle domanda</param>
        /// <returns>Nome da corrispondente come parametro all'interno del codice javascript</returns>
        public static string GetNameAsParameter(string typeName)
        {
            // Example: "My Type!" becomes "My_Type_", then "my_type_", and trimming underscores at
            // both ends gives "my_type". An empty or null name gives "type". A name made only of
            // symbols, such as "!!", ends up as an empty string.
            string str = ConvertToAlphaNum(typeName);
            return str.ToLower().Trim(new char[] {'_'});
        }


        /// <summary>
        /// Converte la stringa eliminando i caratteri non alfanumerici
        /// </summary>
        /// <param name="str">Stringa di origine</param>
        /// <returns>Stringa convertita</returns>
        public static string ConvertToAlphaNum(string str)
        {
            // An empty or null string returns "type". Char.IsLetter and Char.IsNumber accept any
            // Unicode letter or digit, so accented letters are kept. Each Replace swaps every
            // occurrence of a character for '_', which keeps the length unchanged, so a repeated
            // symbol is harmless.
            string newStr = str;

            // Se vuota la ignora
            if (string.IsNullOrEmpty(str))
                return "type";

            // Analizza tutti i caratteri, escludendo i non alfanumerici
            for (int i = 0; i < str.Length; i++)
            {
                char c = str[i];
                if (!Char.IsLetter(c) && !Char.IsNumber(c))
                    newStr = newStr.Replace(c, '_');
            }

            return newStr;
        }


        /// <summary>
        /// Controlla se un dato parametro è correntemente già presente
        /// all'interno della lista dei parametri
        /// </summary>
        /// <param name="name">Nome del parametro da controllare</param>
        /// <returns>
        /// True se il parametro è già presente
        /// </returns>
        public bool ExistParam(string name)
        {
            foreach (CustomParameter param in parameters)
            {
                // Uses an exact, case-sensitive comparison of names.
                if (param.Name.Equals(name))
                    return true;
            }
            return false;
        }


        /// <summary>
        /// Cerca un dato parametro all'interno dell'elenco in base al nome
        /// </summary>
        /// <param name="name">Nome del parametro da cercare</param>
        /// <returns>
        /// Indirizzo in memoria del parametro da cercare, altrimenti null
        /// </returns>
        public CustomParameter FindParam(string name)
        {
            // Returns the live object, not a copy, so changes made through it alter this type's
            // parameter. If names repeat, the first match wins.
            foreach (CustomParameter param in parameters)
            {
                if (param.Name.Equals(name))
                    return param;
            }
            return null;
        }
        #endregion


        #region Properties
        /// <summary>
        /// Nome identificativo del layer
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        
        /// <summary>
        /// Descrizione del layer
        /// </summary>
        public string Description
        {
            get { return description; }
            set { description = value; }
        }
        
        /// <summary>
        /// Versione del layer
        /// </summary>
        public int Version
        {
            get { return version; }
            set { version = value; }
        }
        
        /// <summary>
        /// Sub-versione del layer
        /// </summary>
        public int SubVersion
        {
            get { return subVersion; }
            set { subVersion = value; }
        }

        /// <summary>
        /// Indica se inserire o meno il bottone di conferma
        /// alla fine di una risposta richiesta o errata
        /// </summary>
        public bool IncludeConfirmButton
        {
            get { return includeConfirmButton; } 
            set { includeConfirmButton = value; }
        }
        
        /// <summary>
        /// Indica se la domanda deve valutare complessivamente
        /// come giusta o sbagliata
        /// </summary>
        public bool ValuateRightWrong
        {
            get { return valuateRightWrong; }
            set { valuateRightWrong = value; }
        }
        
        /// <summary>
        /// Massimo punteggio ottenibile per la domanda
        /// </summary>
        public int MaxScore
        {
            get { return maxScore; }
            set { maxScore = value; }
        }
        
        /// <summary>
        /// Minimo punteggio ottenibile per la domanda
        /// </summary>
        public int MinScore
        {
            get { return minScore; }
            set { minScore = value; }
        }

        /// <summary>
        /// Icona da utilizzare all'interno dell'editor
        /// </summary>
        public byte[] IconData
        {
            get { return iconData; }
            set { iconData = value; }
        }
        
        /// <summary>
        /// Codice javascript della domanda
        /// </summary>
        public string JScriptCode
        {
            get { return jscriptCode; }
            set { jscriptCode = value; }
        }
        
        /// <summary>
        /// Codice html della domanda
        /// </summary>
        public string HtmlCode
        {
            get { return htmlCode; }
            set { htmlCode = value; }
        }
        
        /// <summary>
        /// Elenco dei tag da inserire all'interno del codice HTML
        /// per recuperare file CSS di personalizzazione
        /// </summary>
        public CustomHeadTags CssItems
        {
            // The three tag lists are read-only references. They can be edited through the getter,
            // but only the constructors assign them.
            get { return cssItems; }
        }
        
        /// <summary>
        /// Elenco dei tag da inserire all'interno del codice HTML
        /// per recuperare file Javascript di personalizzazione
        /// </summary>
        public CustomHeadTags JsItems
        {
            get { return jsItems; }
        }
          
        /// <summary>
        /// Elenco dei tag da inserire all'interno del codice HTML per
        /// referenziare multimedia memorizzati all'interno del quiz xml
        /// </summary>
        public CustomHeadTags MMItems
        {
            get { return mmItems; }
        }
        
        /// <summary>
        /// Elenco dei parametri che definiscono risposte custom
        /// </summary>
        public List<CustomParameter> Parameters
        {
            // Unlike the tag lists, Parameters can be replaced. The setter stores the given list
            // by reference.
            get { return parameters; }
            set { parameters = value; }
        }
        #endregion


        #region ICloneable Members

        /// <summary>
        ///  Clona la domanda custom, effettuando la clonazione di tutti i tag e dei 
        ///  parametri di programmazione
        /// </summary>
        /// <returns>Domanda clonata</returns>
        public object Clone()
        {
            // Delegates to the copy constructor, so the clone shares IconData but owns its own tag
            // lists and parameters.
            return new CustomQuestionType(this);
        }
        #endregion
    }
}
