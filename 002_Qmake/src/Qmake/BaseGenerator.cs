/*
 * Base class for generators that holds their shared state: an error message and description pair
 * with a derived HasError flag, output folder names, and two lookup tables that map library keys
 * to references. HasError is recomputed on every read from the two error strings, so a subclass
 * signals failure just by setting either one. The six plain keys in the external table have the
 * same names as the six keys in the internal table, whose values are local paths under CSS_DIR or
 * JS_DIR.
 */
using System;
using System.Collections.Generic;

namespace Qmake
{
    public class BaseGenerator
    {
        /// <summary>
        /// Both error strings start null, so a new generator reports HasError as false.
        /// </summary>
        public BaseGenerator()
        {
            _errMsg = null;
            _errDescr = null;
        }

        /// <summary>
        /// The internal table builds its paths from these folder names when each instance is
        /// created, so renaming a folder changes every local path that uses it; with JS_DIR as
        /// "scripts", LIBRARY_JQUERY resolves to "scripts/jquery.min.js".
        /// </summary>
        public const string CSS_DIR = "styles";
        public const string JS_DIR = "scripts";
        public const string MEDIA_DIR = "media";
        public const string TEMPLATE_DIR = "pages";

        public bool HasError
        {
            // Null and empty count the same here: with ErrorMessage "" and ErrorDescription null
            // this is false, and it becomes true once either string holds any text.
            get { return !String.IsNullOrEmpty(_errDescr) || !String.IsNullOrEmpty(_errMsg); }
        }

        public string ErrorMessage
        {
            get { return _errMsg; }
            // Clearing one string resets HasError only when the other string is also null or
            // empty.
            set { _errMsg = value; }
        }

        public string ErrorDescription
        {
            get { return _errDescr; }
            set { _errDescr = value; }
        }

        protected string _errMsg;   // Mensagem de erro do gerador
        protected string _errDescr; // Descrição do erro do gerador

        /// <summary>
        /// The plain keys map to bare addresses, while the brace-wrapped keys map to complete
        /// script or link tags, so a value from one group cannot be used in place of one from the
        /// other.
        /// </summary>
        protected Dictionary<string, string> externalLinkDict =     new Dictionary<string, string>() {
                    { "LIBRARY_BOOTSTRAP_CSS" , "https://maxcdn.bootstrapcdn.com/bootstrap/3.4.1/css/bootstrap.min.css" },
                    { "LIBRARY_JQUERY" , "https://ajax.googleapis.com/ajax/libs/jquery/3.5.1/jquery.min.js" },
                    { "LIBRARY_BOOTSTRAP_JS" , "https://maxcdn.bootstrapcdn.com/bootstrap/3.4.1/js/bootstrap.min.js" },
                    { "LIBRARY_CRYPTO_JS" , "https://cdnjs.cloudflare.com/ajax/libs/crypto-js/3.1.9-1/core.js" },
                    { "LIBRARY_MD5_JS" , "https://cdnjs.cloudflare.com/ajax/libs/crypto-js/3.1.9-1/md5.js" },
                    { "LIBRARY_FONT_AWESOME_CSS" , "https://cdnjs.cloudflare.com/ajax/libs/font-awesome/4.7.0/css/font-awesome.min.css" },
            // tag completi per i template dei report (ReportGenerator, chiavi con le graffe)
            {"{LINK_LIBRARY_JQUERY}","<script src=\"https://code.jquery.com/jquery-3.3.1.min.js\" integrity=\"sha256-FgpCb/KJQlLNfOu91ta32o/NMZxltwRo8QtmkMRdAu8=\" crossorigin=\"anonymous\"></script>" },
            {"{LINK_LIBRARY_CHARTJS_STYLE}","<link href=\"https://cdnjs.cloudflare.com/ajax/libs/Chart.js/2.9.3/Chart.min.css\" rel=\"stylesheet\" type=\"text/css\"/>" },
            {"{LINK_LIBRARY_CHARTJS_SCRIPT}","<script src=\"https://cdnjs.cloudflare.com/ajax/libs/Chart.js/2.7.3/Chart.min.js\"></script>" },
            {"{LINK_LIBRARY_BOOTSTRAP_STYLE}","<link href=\"https://maxcdn.bootstrapcdn.com/bootstrap/3.3.7/css/bootstrap.min.css\" rel=\"stylesheet\"><link href=\"https://stackpath.bootstrapcdn.com/bootstrap/4.5.0/css/bootstrap.min.css\" rel=\"stylesheet\">" },
            {"{LINK_LIBRARY_BOOTSTRAP_SCRIPT}","<script src=\"https://cdnjs.cloudflare.com/ajax/libs/popper.js/1.16.0/umd/popper.min.js\"></script><script src=\"https://cdnjs.cloudflare.com/ajax/libs/twitter-bootstrap/4.4.0/js/bootstrap.min.js\"></script>" }
        };

        // Links internos baseados em CSS_DIR/JS_DIR

        protected Dictionary<string, string> internalLinkDict = new Dictionary<string, string>() {
                    { "LIBRARY_BOOTSTRAP_CSS" , $"{CSS_DIR}/bootstrap.min.css" },
                    { "LIBRARY_JQUERY" , $"{JS_DIR}/jquery.min.js" },
                    { "LIBRARY_BOOTSTRAP_JS" , $"{JS_DIR}/bootstrap.min.js" },
                    { "LIBRARY_CRYPTO_JS" , $"{JS_DIR}/core.js" },
                    { "LIBRARY_MD5_JS" , $"{JS_DIR}/md5.js" },
                    { "LIBRARY_FONT_AWESOME_CSS" , $"{CSS_DIR}/font-awesome.min.css" },
        };
    }
}
