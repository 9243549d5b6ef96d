/*
 * Opens pages of the help manual by topic. OpenHelp maps a TopicId to an HTML file in a folder
 * built from three constants (documentation root, version and language). It logs the topic and the
 * chosen path, then hands the path to ProcessHelper.OpenDocument and returns its result. Topic
 * member names double as page file names, so the enum and the manual's pages must stay in step.
 */
using System.IO;
using QuizFaber.Common;
using QuizFaber.Common.Processes;
using QuizFaber.Common.Utils;

namespace QuizFaber.Utils.Help
{
    public class QmakeHelp
    {
        /// <summary>
        /// Every member except IDH_INDEX is used verbatim as a page file name. For example,
        /// IDH_SLIDES opens pages/IDH_SLIDES.html, so renaming a member changes the page it opens.
        /// Numeric values are implicit and follow declaration order from 0.
        /// </summary>
        public enum TopicId
        {
            /// <summary>
            /// Handled separately: it opens index.html at the manual root rather than a file in
            /// pages.
            /// </summary>
            IDH_INDEX = 0,

            IDH_INTRO,
            IDH_BEGIN,
            IDH_LICENZA,
            IDH_WHAT_NEWS,
            IDH_CHECK_UPDATE,
            IDH_CONTACT_ME,
            IDH_THANKS,

            IDH_TYPE_OF_QUEST,
            IDH_PESO,
            IDH_COMPUTE_MARK,

            IDH_NEW_QUIZ,
            IDH_INS_QUIZ,
            IDH_CHOOSE_QUESTION_TYPE,
            IDH_INS_OBJ,
            IDH_OBJ_PROPERTY,
            IDH_MANAGE_MM_LIST,
            IDH_INS_MATH,
            IDH_LOC_PROP,
            IDH_SAVE,
            IDH_BACKUP_QUIZ,
            IDH_ENCRYPT_QUIZ,

            IDH_RUN,

            IDH_IE,
            IDH_PAGE_STYLE,
            IDH_STYLE_MANAGER,
            IDH_REM,
            IDH_PROPERTIES_INTRO,
            IDH_PROPERTIES_MAIN,
            IDH_PROPERTIES_MARK_REM,
            IDH_PROPERTIES_IN_FIELDS,
            IDH_PROPERTIES_FRONTSHEET,
            IDH_PROPERTIES_SHOW_QST,
            IDH_PROPERTIES_SOUNDS,
            IDH_PROPERTIES_SAVE_RESULTS,
            IDH_PROPERTIES_FINAL_REPORT,
            IDH_PROPERTIES_FINAL_ACTION,
            IDH_VIEW_QST,

            IDH_MANAGER,
            IDH_INCL_EXCL,
            IDH_IMPORT,
            IDH_IMPORT_DB,
            IDH_EXPORT_QUIZ,
            IDH_SETTINGS,
            IDH_PRINT,

            IDH_FILE,
            IDH_MODIFICA,
            IDH_DOCUMENT,
            IDH_QUIZ,
            IDH_STRUMENTI,
            IDH_HELP_MENU,
            IDH_FAQ_GENERAL,

            IDH_FILLGAP,

            IDH_TRANSLATE,
            IDH_FIND_REPLACE,

            IDH_GOOGLE_DOC_INTRO,
            IDH_GOOGLE_DRIVE,
            IDH_GOOGLE_SPREADSHEET_AS_LOGRESULTS,
            IDH_GOOGLE_VIEW_RESULTS,

            IDH_VIEW_RESULTS,

            IDH_NODEJS_INSTALLATION,
            IDH_NODEJS_INSTALLATION_LINUX,
            IDH_NODEJS_QF_CONFIG,
            IDH_NODEJS_MANAGE,
            IDH_NODEJS_RESULTS,
            IDH_NODEJS_DEPLOY,

            IDH_MOODLE_IMPORT_EXPORT,
            IDH_CUSTOM_INTRO,
            IDH_CUSTOM_CONCEPTS,
            IDH_CUSTOM_HOW_TO,
            IDH_CUSTOM_NEW_QUESTION,

            IDH_LOC_PROP_ANS,
            IDH_CATEGORIES_TREE,
            IDH_FILTER_QUESTIONS,
            IDH_FILTER_CATEGORIES,

            IDH_LANG_CUSTOMIZE,
            IDH_DEPLOY_QUIZ_FTP,
            IDH_SLIDES,
            IDH_DATABASE_MENU,
            IDH_DATABASE_INTRO,
            IDH_DATABASE_CONNECT,
            IDH_DATABASE_MANAGER,
            IDH_MOODLE_EXPORT,
            IDH_MOODLE_IMPORT,
            IDH_DATABASE_IMPORT,
            IDH_DATABASE_EXPORT,
            IDH_SQL_SCRIPT_MYSQL,
            IDH_SQL_SCRIPT_MSSQL,
            IDH_SQL_SCRIPT_ORACLE,
            IDH_DATABASE_IMPORT_OLD_ACCESS,
            IDH_DATABASE_QUIZ_ID
        };

        public static bool OpenHelp(TopicId topicID)
        {
            string path;
            // Path.Combine nests the three constants as folders: root, then version, then
            // language.
            string manualDir = Path.Combine(Constants.QUIZFABER_WEB_DOCS, Constants.QUIZFABER_VERSION, Constants.QUIZFABER_LANGUAGE);

            LOGS.WriteLine("Open topic, ID =  " + topicID.ToString());

            if (topicID == TopicId.IDH_INDEX)
                path = Path.Combine(manualDir, "index.html");
            else
            {
                // For a value not declared in TopicId, such as a cast integer, GetName returns
                // null, and the path becomes "pages/.html".
                string topicName = System.Enum.GetName(typeof(TopicId), topicID);
                path = Path.Combine(manualDir, "pages", topicName + ".html");
            }

            LOGS.WriteLine("Open help file : " + path);
            return ProcessHelper.OpenDocument(path);
        }
    } // QmakeHelp class
}
