/*
 * Holds application-wide settings as public static fields: product name and version strings,
 * contact and web locations, resource, language and culture names, and a few switches. The fields
 * are not const or readonly, so any code can reassign them at run time, and the exporters read the
 * name and version when they stamp generated workbooks and PDFs.
 */
namespace QuizFaber.Common
{  
    public static class Constants
    {
        public static string QUIZFABER_NAME = "QuizFaber";
        public static string QUIZFABER_NAME_SPEC = "";
        /// <summary>
        /// The Excel document properties get this value. ExportPDF.ChangeMetadata combines it with
        /// QUIZFABER_NAME and QUIZFABER_SUBVERSION to build the PDF Creator entry.
        /// </summary>
        public static string QUIZFABER_VERSION = "4.0";
        public static string QUIZFABER_SUBVERSION = "build 20";
        public static string QUIZFABER_SHORT_VERSION = "4.0.20";
        public static string QUIZFABER_VERSIONCODE = "004000020";
        public static string PAYPAL_EMAIL = "payments@vendor.example";
        public static string QUIZFABER_EMAIL = "info@product.example";
        public static string QUIZFABER_WEBSITE = "http://www.product.example";
        public static string QUIZFABER_LICENCE = "Freeware";
        public static string QUIZFABER_FACEBOOK = "http://www.facebook.com/example-product";
        public static string QUIZFABER_YOUTUBE = "http://www.youtube.com/user/example-product";
        public static string QUIZFABER_WEB_DOCS = "https://docs.product.example";
        public static string QUIZFABER_GDRIVE_SPREADSHEET_URL = "https://docs.google.com/spreadsheets/d/SPREADSHEET_ID/edit?usp=sharing";
        public static string QUIZFABER_RESOURCES = "QuizFaber.Properties.Resources";        
        public static string QUIZFABER_LANGUAGE = "fra";
        public static string QUIZFABER_CULTURE = "fr";
        public static bool QUIZFABER_RD_VERS = false;
        public static string QUIZFABER_NET_VERS = "4.7.2";
        public static bool QUIZFABER_LOG_ENABLED = false;
        public static string QUIZFABER_SCRIPT_LICENCE = "GNU General Public License v3.0";
    }
}
