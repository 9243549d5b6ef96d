using System;

namespace QuizFaber.Model.Questions
{
    /// <summary>
    /// Classe che identifica un insieme di file da inserire
    /// in modo automatico nei tag di intestazione della domanda custom
    /// </summary>
    public class CustomHeadTag : ICloneable
    {
        /// <summary>
        /// Nome del file da inserire in testata (può coincidere)
        /// con la proprietà Content. Serve solo per distinguere gli oggetti
        /// in lista nella maschera di editing
        /// </summary>
        private string fileName;


        /// <summary>
        /// Contenuto da inserire in testata 
        /// </summary>
        private string content;


        /// <summary>
        /// Identificativo del tipo di contenuto da inserire in testata.
        /// Se Content non rappresenta un file, il contenuto è codice 
        /// CSS (enumerativo==CSS_ON_HEAD) o JS (enumerativo==JS_ON_HEAD)
        /// In tutti gli altri casi <see cref="Content"/> è il moniker/chiave multimediale.
        /// </summary>
        private HtmlHeadTagType contentType;


        #region Utility Methods
        /// <summary>
        /// Costruttore
        /// </summary>
        public CustomHeadTag()
        {
            fileName    = "";
            content     = "";
            // A new tag has an empty file name, empty content and type NONE.
            contentType = HtmlHeadTagType.NONE;
        }


        /// <summary>
        /// Esegue il clone di questo tag
        /// </summary>
        public object Clone()
        {
            // All fields are strings or an enum value, so a memberwise copy is independent of the
            // original.
            return this.MemberwiseClone();
        }
        #endregion


        #region Properties
        /// <summary>
        /// Nome del file da inserire in testata (può coincidere)
        /// con la proprietà Content. Serve solo per distinguere gli oggetti
        /// in lista nella maschera di editing
        /// </summary>
        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        /// <summary>
        /// Contenuto da inserire in testata 
        /// </summary>
        public string Content
        {
            get { return content; }
            set { content = value; }
        }

        /// <summary>
        /// Identificativo del tipo di contenuto da inserire in testata.
        /// Se Content non rappresenta un file, il contenuto è codice 
        /// CSS (enumerativo==CSS_ON_HEAD) o JS (enumerativo==JS_ON_HEAD).
        /// In tutti gli altri casi Content è il moniker/chiave multimediale.
        /// </summary>
        public HtmlHeadTagType ContentType
        {
            get { return contentType; }
            set { contentType = value; }
        }
        #endregion
    }
}
