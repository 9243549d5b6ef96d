/*
 * Writes quiz results into an HTML page or a PDF file. Both save methods build the page through
 * GetHtmlResult, which fills the results template and copies images and stylesheets into the
 * destination folder. SavePDF first writes an intermediate HTML file, then runs the wkhtmltopdf
 * converter on it, recording the intermediate and copied files in tempFilenameList. Any exception
 * is caught and stored in the inherited error fields, and the method returns false.
 */
using QuizFaber.Common.Processes;
using QuizFaber.Common.Utils;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Web;

namespace Qmake
{
    public class ReportGenerator : BaseGenerator
    {
        private const string TEMPLATE_NAME = "results_offline_template.html";
        /// <summary>
        /// Collects the intermediate HTML file and the copied image and css files from each SavePDF
        /// call; it grows across calls on the same instance.
        /// </summary>
        List<string> tempFilenameList;


        public ReportGenerator()
        {
            tempFilenameList = new List<string>();
        }

        /// <summary>
        /// Returns true only once the file is written; with an empty urlPath the page points at
        /// images and main.css by plain relative names beside the written file.
        /// </summary>
        public bool SaveHTML(string exePath, string report, string charset, string language, string destinationPath, string destinationFileName)
        {
            bool result = false;
            _errMsg = null;
            _errDescr = null;

            try
            {
                LOGS.WriteLine("Start saving quiz results in HTML ..");
                string full_body = GetHtmlResult(exePath, report, charset, language, destinationPath);

                string full_path = Path.Combine(destinationPath, destinationFileName);

                File.WriteAllText(full_path, full_body, Encoding.Default);
                result = true;
            }
            catch (Exception ex)
            {
                _errMsg = ex.Message;
                _errDescr = ex.ToString();
            }

            LOGS.WriteLine("End saving quiz results in HTML");

            return result;
        }

        public bool SavePDF(string exePath, string body, string charset, string language, string destinationPath, string destinationFileName, bool anonymize = false)
        {
            bool result = false;
            _errMsg = null;
            _errDescr = null;

            try
            {
                LOGS.WriteLine("Start saving quiz results in PDF ..");

                // Aggiusto il percorso per la pdf
                string urlPath = destinationPath.Substring(Path.GetPathRoot(destinationPath).Length);
                if(urlPath.StartsWith("\\") || urlPath.StartsWith("/"))
                    urlPath.Substring(1);
                urlPath = "file:///" + urlPath;

                // Calcolo l'html
                string full_body = GetHtmlResult(exePath, body, charset, language, destinationPath, urlPath, true, anonymize);

                // Salvo l'html 
                string htmlFilePath = Path.Combine(destinationPath, destinationFileName + ".html");
                File.WriteAllText(htmlFilePath, full_body, Encoding.Default);
                // The intermediate HTML is kept in the list because the PDF, not this file, is the
                // output.
                tempFilenameList.Add(htmlFilePath);

                // Converto in pdf
                string pdfFilePath = Path.Combine(destinationPath, destinationFileName);                
                // The converter bundled under the executable's folder is preferred; on Unix, if it
                // is absent, the name alone is used so the system's wkhtmltopdf is found.
                string htmltopdfPath = Path.Combine(exePath, "wkhtmltox", "bin", "wkhtmltopdf.exe");
                // Linux: wkhtmltopdf of the system (Debian package wkhtmltopdf)
                if (!File.Exists(htmltopdfPath) && Environment.OSVersion.Platform == PlatformID.Unix)
                    htmltopdfPath = "wkhtmltopdf";
                string htmltopdfparams = String.Format("--enable-local-file-access --encoding '{0}' \"{1}\" \"{2}\"", charset, htmlFilePath, pdfFilePath);
                // Success comes from the converter run, so the method can return false with no
                // exception recorded.
                result = ProcessHelper.RunExecutable(htmltopdfPath, htmltopdfparams, destinationPath, true, true, true);
            }
            catch (Exception ex)
            {
                _errMsg = ex.Message;
                _errDescr = ex.ToString();
            }

            LOGS.WriteLine("End saving quiz results in PDF");

            return result;
        }

        private string GetHtmlResult(string exePath, string body, string charset, string language, string destinationPath, string urlPath = "", bool saveTempFiles = false, bool anonymize = false)
        {
            // Prendo il template
            string template_path = Path.Combine(Path.Combine(exePath, TEMPLATE_DIR), TEMPLATE_NAME);
            // The CDN placeholders are resolved first, and unknown tokens are left to the later
            // replacements.
            string html_template = Utility.MultipleReplace(File.ReadAllText(template_path), externalLinkDict, "");

            // salvo results
            string full_body = html_template.Replace("{BODY}", body);
            full_body = full_body.Replace("{HTML_CHARSET}", charset);
            full_body = full_body.Replace("{HTML_LANG}", language);

            // Only an anonymized report gets the extra stylesheet; otherwise the placeholder is
            // removed so no literal token stays in the page.
            if(anonymize)
                full_body = full_body.Replace("{LINK_LIBRARY_ANONYMOUS_CSS}", "<link rel='stylesheet' href='anonymous.css'>");
            else
                full_body = full_body.Replace("{LINK_LIBRARY_ANONYMOUS_CSS}", "");

            // unescape quotes
            full_body = full_body.Replace("\\\"", "\"");

            // Copio le immagini
            List<string> fileNames;
            // Every file in the executable's images folder is copied next to the output, and
            // fileNames receives the copied names.
            Utility.CopyAllFilesFromFolder(Path.Combine(exePath, "images"), destinationPath, out fileNames);
            if(saveTempFiles)
                tempFilenameList.AddRange(fileNames);
            // Template references to "../images/" are pointed at the copies; with an empty
            // urlPath, src="../images/a.png" becomes src="a.png".
            full_body = full_body.Replace("src=\"../images/", "src=\"" + urlPath);

            // Copio i css
            Utility.CopyAllFilesFromFolder(Path.Combine(exePath, CSS_DIR), destinationPath, out fileNames);
            if (saveTempFiles)
                tempFilenameList.AddRange(fileNames);
            // Without a urlPath, main.css already resolves relative to the written file, so it is
            // rewritten only for the PDF path.
            if (!String.IsNullOrEmpty(urlPath))
                full_body = full_body.Replace("main.css", urlPath + "main.css");

            return full_body;
        }
    }
}
