/*
 * Shared base for the report generators: it holds the template and stylesheet folder names, the
 * last error's message and detail, and a table that maps template placeholders to HTML tags
 * loading the jQuery, Chart.js, Bootstrap and Popper libraries from CDNs.
 */
using System.Collections.Generic;

namespace Qmake
{
    public class BaseGenerator
    {
        /// <summary>
        /// Both folder names are combined with the executable's folder by subclasses to locate the
        /// page template and the stylesheets to copy.
        /// </summary>
        protected readonly string TEMPLATE_DIR = "template";
        protected readonly string CSS_DIR = "css";

        /// <summary>
        /// Subclasses reset both fields to null at the start of each save and, on failure, fill
        /// them from the caught exception's Message and ToString.
        /// </summary>
        protected string _errMsg = null;
        protected string _errDescr = null;

        /// <summary>
        /// Each key is a placeholder token in the template; ReportGenerator passes this table with
        /// the template text to Utility.MultipleReplace.
        /// </summary>
        protected Dictionary<string, string> externalLinkDict = new Dictionary<string, string>()
        {
            {"{LINK_LIBRARY_JQUERY}","<script src=\"https://code.jquery.com/jquery-3.3.1.min.js\" integrity=\"sha256-FgpCb/KJQlLNfOu91ta32o/NMZxltwRo8QtmkMRdAu8=\" crossorigin=\"anonymous\"></script>" },
            {"{LINK_LIBRARY_CHARTJS_STYLE}","<link href=\"https://cdnjs.cloudflare.com/ajax/libs/Chart.js/2.9.3/Chart.min.css\" rel=\"stylesheet\" type=\"text/css\"/>" },
            {"{LINK_LIBRARY_CHARTJS_SCRIPT}","<script src=\"https://cdnjs.cloudflare.com/ajax/libs/Chart.js/2.7.3/Chart.min.js\"></script>" },
            {"{LINK_LIBRARY_BOOSTRAP_STYLE}","<link href=\"https://maxcdn.bootstrapcdn.com/bootstrap/3.3.7/css/bootstrap.min.css\" rel=\"stylesheet\"><link href=\"https://stackpath.bootstrapcdn.com/bootstrap/4.5.0/css/bootstrap.min.css\" rel=\"stylesheet\">" },
            {"{LINK_LIBRARY_BOOSTRAP_SCRIPT}","<script src=\"https://cdnjs.cloudflare.com/ajax/libs/popper.js/1.16.0/umd/popper.min.js\"></script><script src=\"https://cdnjs.cloudflare.com/ajax/libs/twitter-bootstrap/4.4.0/js/bootstrap.min.js\"></script>" }
        };
    }
}
