namespace QuizFaber.Properties {
    /// <summary>
    ///   Classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou regénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources_fr {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources_fr() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("QuizFaber.Properties.Resources-fr", typeof(Resources_fr).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string ASK_RESTORE_QUIZ_FILE {
            get {
                return ResourceManager.GetString("ASK_RESTORE_QUIZ_FILE", resourceCulture);
            }
        }
        
        internal static string CB_FILLGAP_CASELLA_VUOTA {
            get {
                return ResourceManager.GetString("CB_FILLGAP_CASELLA_VUOTA", resourceCulture);
            }
        }
        
        internal static string CB_FILLGAP_CON_LISTA {
            get {
                return ResourceManager.GetString("CB_FILLGAP_CON_LISTA", resourceCulture);
            }
        }
        
        internal static string CB_MATCHING_BOTH_TEXT {
            get {
                return ResourceManager.GetString("CB_MATCHING_BOTH_TEXT", resourceCulture);
            }
        }
        
        internal static string CB_MATCHING_TEXT_ON_RIGHT {
            get {
                return ResourceManager.GetString("CB_MATCHING_TEXT_ON_RIGHT", resourceCulture);
            }
        }
        
        internal static string CB_MULTIANS_POINT {
            get {
                return ResourceManager.GetString("CB_MULTIANS_POINT", resourceCulture);
            }
        }
        
        internal static string CB_MULTIANS_SIMPLE {
            get {
                return ResourceManager.GetString("CB_MULTIANS_SIMPLE", resourceCulture);
            }
        }
        
        internal static string CB_TYPE_BOOLEANANS {
            get {
                return ResourceManager.GetString("CB_TYPE_BOOLEANANS", resourceCulture);
            }
        }
        
        internal static string CB_TYPE_CUSTOMQST {
            get {
                return ResourceManager.GetString("CB_TYPE_CUSTOMQST", resourceCulture);
            }
        }
        
        internal static string CB_TYPE_FILLGAP {
            get {
                return ResourceManager.GetString("CB_TYPE_FILLGAP", resourceCulture);
            }
        }
        
        internal static string CB_TYPE_MATCHING {
            get {
                return ResourceManager.GetString("CB_TYPE_MATCHING", resourceCulture);
            }
        }
        
        internal static string CB_TYPE_MULTIANS {
            get {
                return ResourceManager.GetString("CB_TYPE_MULTIANS", resourceCulture);
            }
        }
        
        internal static string CB_TYPE_OPENANS {
            get {
                return ResourceManager.GetString("CB_TYPE_OPENANS", resourceCulture);
            }
        }
        
        internal static string CB_TYPE_SINGLEANS {
            get {
                return ResourceManager.GetString("CB_TYPE_SINGLEANS", resourceCulture);
            }
        }
        
        internal static string CHECKUPD_ERR_DOWNLOAD {
            get {
                return ResourceManager.GetString("CHECKUPD_ERR_DOWNLOAD", resourceCulture);
            }
        }
        
        internal static string CHECKUPD_ERR_UNABLE_CHECK_UPDATE {
            get {
                return ResourceManager.GetString("CHECKUPD_ERR_UNABLE_CHECK_UPDATE", resourceCulture);
            }
        }
        
        internal static string CHECKUPD_MSG_DOWNLOAD_COMPLETED {
            get {
                return ResourceManager.GetString("CHECKUPD_MSG_DOWNLOAD_COMPLETED", resourceCulture);
            }
        }
        
        internal static string CHECKUPD_MSG_NO_UPDATE {
            get {
                return ResourceManager.GetString("CHECKUPD_MSG_NO_UPDATE", resourceCulture);
            }
        }
        
        internal static string CHECKUPD_QUERY_INSTALL {
            get {
                return ResourceManager.GetString("CHECKUPD_QUERY_INSTALL", resourceCulture);
            }
        }
        
        internal static string DLG_ASK_SAVE_QUIZ {
            get {
                return ResourceManager.GetString("DLG_ASK_SAVE_QUIZ", resourceCulture);
            }
        }
        
        internal static string DLG_BACKGROUND_FILE {
            get {
                return ResourceManager.GetString("DLG_BACKGROUND_FILE", resourceCulture);
            }
        }
        
        internal static string DLG_BROWSER_ESISTE_GIA {
            get {
                return ResourceManager.GetString("DLG_BROWSER_ESISTE_GIA", resourceCulture);
            }
        }
        
        internal static string DLG_BROWSER_NON_TROVATO {
            get {
                return ResourceManager.GetString("DLG_BROWSER_NON_TROVATO", resourceCulture);
            }
        }
        
        internal static string DLG_CHOOSE_FILE_EXE {
            get {
                return ResourceManager.GetString("DLG_CHOOSE_FILE_EXE", resourceCulture);
            }
        }
        
        internal static string DLG_CHOOSE_FILENAME {
            get {
                return ResourceManager.GetString("DLG_CHOOSE_FILENAME", resourceCulture);
            }
        }

        internal static string DLG_CHOOSE_FOLDER {
            get {
                return ResourceManager.GetString("DLG_CHOOSE_FOLDER", resourceCulture);
            }
        }

        internal static string DLG_CHOOSE_QUIZ_FOLDER {
            get {
                return ResourceManager.GetString("DLG_CHOOSE_QUIZ_FOLDER", resourceCulture);
            }
        }
        
        internal static string DLG_CONFIRM {
            get {
                return ResourceManager.GetString("DLG_CONFIRM", resourceCulture);
            }
        }
        
        internal static string DLG_CONFIRM_DELETE {
            get {
                return ResourceManager.GetString("DLG_CONFIRM_DELETE", resourceCulture);
            }
        }
        
        internal static string DLG_CREATE_QUIZ_AGAIN {
            get {
                return ResourceManager.GetString("DLG_CREATE_QUIZ_AGAIN", resourceCulture);
            }
        }
        
        internal static string DLG_CREATED_NEW_PASSWORD {
            get {
                return ResourceManager.GetString("DLG_CREATED_NEW_PASSWORD", resourceCulture);
            }
        }
        
        internal static string DLG_CSS_VALIDATE_ERR {
            get {
                return ResourceManager.GetString("DLG_CSS_VALIDATE_ERR", resourceCulture);
            }
        }

        internal static string DLG_CSS_VALIDATE_OK {
            get {
                return ResourceManager.GetString("DLG_CSS_VALIDATE_OK", resourceCulture);
            }
        }
        
        internal static string DLG_CUSTOM_TYPE_EXIST_IN_QUESTIONS {
            get {
                return ResourceManager.GetString("DLG_CUSTOM_TYPE_EXIST_IN_QUESTIONS", resourceCulture);
            }
        }
        
        internal static string DLG_DB_CONFIGURE_SUCCESS {
            get {
                return ResourceManager.GetString("DLG_DB_CONFIGURE_SUCCESS", resourceCulture);
            }
        }
        
        internal static string DLG_DIR_NOT_FOUND {
            get {
                return ResourceManager.GetString("DLG_DIR_NOT_FOUND", resourceCulture);
            }
        }
        
        internal static string DLG_EMAIL_READ_OK {
            get {
                return ResourceManager.GetString("DLG_EMAIL_READ_OK", resourceCulture);
            }
        }
        
        internal static string DLG_EMPTY_FILENAME {
            get {
                return ResourceManager.GetString("DLG_EMPTY_FILENAME", resourceCulture);
            }
        }

        internal static string DLG_ERR_IMAGE_SIZE {
            get {
                return ResourceManager.GetString("DLG_ERR_IMAGE_SIZE", resourceCulture);
            }
        }
        
        internal static string DLG_ERROR {
            get {
                return ResourceManager.GetString("DLG_ERROR", resourceCulture);
            }
        }
        
        internal static string DLG_ERROR_DURING_CLOSING_DB {
            get {
                return ResourceManager.GetString("DLG_ERROR_DURING_CLOSING_DB", resourceCulture);
            }
        }
        
        internal static string DLG_ERROR_DURING_CONNECT_WEB_SERVER {
            get {
                return ResourceManager.GetString("DLG_ERROR_DURING_CONNECT_WEB_SERVER", resourceCulture);
            }
        }
        
        internal static string DLG_ERROR_DURING_CREATING_QUIZ {
            get {
                return ResourceManager.GetString("DLG_ERROR_DURING_CREATING_QUIZ", resourceCulture);
            }
        }
        
        internal static string DLG_ERROR_DURING_DOWNLOAD {
            get {
                return ResourceManager.GetString("DLG_ERROR_DURING_DOWNLOAD", resourceCulture);
            }
        }
        
        internal static string DLG_ERROR_DURING_EXPORTING_QUIZ {
            get {
                return ResourceManager.GetString("DLG_ERROR_DURING_EXPORTING_QUIZ", resourceCulture);
            }
        }
        
        internal static string DLG_ERROR_DURING_IMPORTING_QUIZ {
            get {
                return ResourceManager.GetString("DLG_ERROR_DURING_IMPORTING_QUIZ", resourceCulture);
            }
        }
        
        internal static string DLG_ERROR_DURING_LOADING_QUIZ {
            get {
                return ResourceManager.GetString("DLG_ERROR_DURING_LOADING_QUIZ", resourceCulture);
            }
        }
        
        internal static string DLG_ERROR_DURING_OPENING_DB {
            get {
                return ResourceManager.GetString("DLG_ERROR_DURING_OPENING_DB", resourceCulture);
            }
        }
        
        internal static string DLG_ERROR_DURING_PRINTING_QUIZ {
            get {
                return ResourceManager.GetString("DLG_ERROR_DURING_PRINTING_QUIZ", resourceCulture);
            }
        }
        
        internal static string DLG_ERROR_DURING_PUBLISHING_QUIZ {
            get {
                return ResourceManager.GetString("DLG_ERROR_DURING_PUBLISHING_QUIZ", resourceCulture);
            }
        }
        
        internal static string DLG_ERROR_DURING_SAVING_QUIZ {
            get {
                return ResourceManager.GetString("DLG_ERROR_DURING_SAVING_QUIZ", resourceCulture);
            }
        }
        
        internal static string DLG_EXCEPTION {
            get {
                return ResourceManager.GetString("DLG_EXCEPTION", resourceCulture);
            }
        }
        
        internal static string DLG_EXPORT {
            get {
                return ResourceManager.GetString("DLG_EXPORT", resourceCulture);
            }
        }
        
        internal static string DLG_EXPORT_ALREADY_DONE {
            get {
                return ResourceManager.GetString("DLG_EXPORT_ALREADY_DONE", resourceCulture);
            }
        }
        
        internal static string DLG_EXPORT_ERROR {
            get {
                return ResourceManager.GetString("DLG_EXPORT_ERROR", resourceCulture);
            }
        }
        
        internal static string DLG_EXPORT_ERROR_MOODLE_CONV {
            get {
                return ResourceManager.GetString("DLG_EXPORT_ERROR_MOODLE_CONV", resourceCulture);
            }
        }
        
        internal static string DLG_EXPORT_ERROR_MOODLE_TYPE {
            get {
                return ResourceManager.GetString("DLG_EXPORT_ERROR_MOODLE_TYPE", resourceCulture);
            }
        }
        
        internal static string DLG_EXPORT_OK {
            get {
                return ResourceManager.GetString("DLG_EXPORT_OK", resourceCulture);
            }
        }
        
        internal static string DLG_EXPORT_OK_WITH_DUPLICATE {
            get {
                return ResourceManager.GetString("DLG_EXPORT_OK_WITH_DUPLICATE", resourceCulture);
            }
        }
        
        internal static string DLG_EXPORT_WARNINGS {
            get {
                return ResourceManager.GetString("DLG_EXPORT_WARNINGS", resourceCulture);
            }
        }
        
        internal static string DLG_EXPORTED_NUM_QST {
            get {
                return ResourceManager.GetString("DLG_EXPORTED_NUM_QST", resourceCulture);
            }
        }
        
        internal static string DLG_FAIL_IMPORT_EMAIL {
            get {
                return ResourceManager.GetString("DLG_FAIL_IMPORT_EMAIL", resourceCulture);
            }
        }
        
        internal static string DLG_FILE_ALREADY_EXIST {
            get {
                return ResourceManager.GetString("DLG_FILE_ALREADY_EXIST", resourceCulture);
            }
        }
        
        internal static string DLG_FILE_JS_LIBRARY_ALREADY_EXIST {
            get {
                return ResourceManager.GetString("DLG_FILE_JS_LIBRARY_ALREADY_EXIST", resourceCulture);
            }
        }
        
        internal static string DLG_FILE_JS_LIBRARY_MIGHT_EXIST {
            get {
                return ResourceManager.GetString("DLG_FILE_JS_LIBRARY_MIGHT_EXIST", resourceCulture);
            }
        }
        
        internal static string DLG_FILE_NOT_COPIED {
            get {
                return ResourceManager.GetString("DLG_FILE_NOT_COPIED", resourceCulture);
            }
        }
        
        internal static string DLG_FILE_NOT_COPIED_FROM_TO {
            get {
                return ResourceManager.GetString("DLG_FILE_NOT_COPIED_FROM_TO", resourceCulture);
            }
        }
        
        internal static string DLG_FILE_NOT_FOUND {
            get {
                return ResourceManager.GetString("DLG_FILE_NOT_FOUND", resourceCulture);
            }
        }
        
        internal static string DLG_FILE_NOT_OPENED {
            get {
                return ResourceManager.GetString("DLG_FILE_NOT_OPENED", resourceCulture);
            }
        }
        
        internal static string DLG_FIND {
            get {
                return ResourceManager.GetString("DLG_FIND", resourceCulture);
            }
        }
        
        internal static string DLG_IMG_SIZE_TOO_BIG {
            get {
                return ResourceManager.GetString("DLG_IMG_SIZE_TOO_BIG", resourceCulture);
            }
        }
        
        internal static string DLG_IMPORT {
            get {
                return ResourceManager.GetString("DLG_IMPORT", resourceCulture);
            }
        }
        
        internal static string DLG_IMPORT_ERROR {
            get {
                return ResourceManager.GetString("DLG_IMPORT_ERROR", resourceCulture);
            }
        }
        
        internal static string DLG_IMPORT_OK {
            get {
                return ResourceManager.GetString("DLG_IMPORT_OK", resourceCulture);
            }
        }
        
        internal static string DLG_IMPORTED_NUM_QST {
            get {
                return ResourceManager.GetString("DLG_IMPORTED_NUM_QST", resourceCulture);
            }
        }
        
        internal static string DLG_INFORMATION {
            get {
                return ResourceManager.GetString("DLG_INFORMATION", resourceCulture);
            }
        }
        
        internal static string DLG_INSERT_TEXT_TO_FIND {
            get {
                return ResourceManager.GetString("DLG_INSERT_TEXT_TO_FIND", resourceCulture);
            }
        }
        
        internal static string DLG_JAVASCRIPT_SYNTAX_ERROR {
            get {
                return ResourceManager.GetString("DLG_JAVASCRIPT_SYNTAX_ERROR", resourceCulture);
            }
        }
        
        internal static string DLG_JAVASCRIPT_SYNTAX_OK {
            get {
                return ResourceManager.GetString("DLG_JAVASCRIPT_SYNTAX_OK", resourceCulture);
            }
        }
        
        internal static string DLG_LANGUAGE_FILE_NOT_FOUND {
            get {
                return ResourceManager.GetString("DLG_LANGUAGE_FILE_NOT_FOUND", resourceCulture);
            }
        }
        
        internal static string DLG_LAYOUT_CONFIRM_NEW {
            get {
                return ResourceManager.GetString("DLG_LAYOUT_CONFIRM_NEW", resourceCulture);
            }
        }
        
        internal static string DLG_LAYOUT_CONFIRM_REPLACE {
            get {
                return ResourceManager.GetString("DLG_LAYOUT_CONFIRM_REPLACE", resourceCulture);
            }
        }
        
        internal static string DLG_LAYOUT_CONFIRM_RESTORE_ALL {
            get {
                return ResourceManager.GetString("DLG_LAYOUT_CONFIRM_RESTORE_ALL", resourceCulture);
            }
        }
        
        internal static string DLG_LAYOUT_ERROR_DELETE {
            get {
                return ResourceManager.GetString("DLG_LAYOUT_ERROR_DELETE", resourceCulture);
            }
        }
        
        internal static string DLG_LAYOUT_ERROR_OPENING {
            get {
                return ResourceManager.GetString("DLG_LAYOUT_ERROR_OPENING", resourceCulture);
            }
        }
        
        internal static string DLG_LAYOUT_ERROR_RENAME {
            get {
                return ResourceManager.GetString("DLG_LAYOUT_ERROR_RENAME", resourceCulture);
            }
        }
        
        internal static string DLG_LAYOUT_ERROR_SAVING {
            get {
                return ResourceManager.GetString("DLG_LAYOUT_ERROR_SAVING", resourceCulture);
            }
        }
        
        internal static string DLG_LAYOUT_NAME_ALREADY_EXIST {
            get {
                return ResourceManager.GetString("DLG_LAYOUT_NAME_ALREADY_EXIST", resourceCulture);
            }
        }
        
        internal static string DLG_LAYOUT_OPEN_DONE {
            get {
                return ResourceManager.GetString("DLG_LAYOUT_OPEN_DONE", resourceCulture);
            }
        }
        
        internal static string DLG_LAYOUT_SAVE_DONE {
            get {
                return ResourceManager.GetString("DLG_LAYOUT_SAVE_DONE", resourceCulture);
            }
        }
        
        internal static string DLG_NEED_MAKE_FIRST {
            get {
                return ResourceManager.GetString("DLG_NEED_MAKE_FIRST", resourceCulture);
            }
        }
        
        internal static string DLG_NODEJS_CONFIGURE_SUCCESS {
            get {
                return ResourceManager.GetString("DLG_NODEJS_CONFIGURE_SUCCESS", resourceCulture);
            }
        }
        
        internal static string DLG_NUM_OF_REPLACEMENT {
            get {
                return ResourceManager.GetString("DLG_NUM_OF_REPLACEMENT", resourceCulture);
            }
        }
        
        internal static string DLG_OBJECT_ALREADY_EXIST {
            get {
                return ResourceManager.GetString("DLG_OBJECT_ALREADY_EXIST", resourceCulture);
            }
        }
        
        internal static string DLG_OBJECT_EMBEDDED {
            get {
                return ResourceManager.GetString("DLG_OBJECT_EMBEDDED", resourceCulture);
            }
        }
        
        internal static string DLG_OBJECT_MISSING_NAME_OR_FILE {
            get {
                return ResourceManager.GetString("DLG_OBJECT_MISSING_NAME_OR_FILE", resourceCulture);
            }
        }
        
        internal static string DLG_OBJECT_NEW_NAME_FAIL {
            get {
                return ResourceManager.GetString("DLG_OBJECT_NEW_NAME_FAIL", resourceCulture);
            }
        }
        
        internal static string DLG_OPEN_ATTACHMENT_FILE {
            get {
                return ResourceManager.GetString("DLG_OPEN_ATTACHMENT_FILE", resourceCulture);
            }
        }
        
        internal static string DLG_OPEN_DB {
            get {
                return ResourceManager.GetString("DLG_OPEN_DB", resourceCulture);
            }
        }
        
        internal static string DLG_OPEN_DB_OK {
            get {
                return ResourceManager.GetString("DLG_OPEN_DB_OK", resourceCulture);
            }
        }
        
        internal static string DLG_OPEN_QUIZ {
            get {
                return ResourceManager.GetString("DLG_OPEN_QUIZ", resourceCulture);
            }
        }
        
        internal static string DLG_OPERATION_WAS_CANCELED {
            get {
                return ResourceManager.GetString("DLG_OPERATION_WAS_CANCELED", resourceCulture);
            }
        }
        
        internal static string DLG_PRINT {
            get {
                return ResourceManager.GetString("DLG_PRINT", resourceCulture);
            }
        }
        
        internal static string DLG_PRINT_COMPLETED {
            get {
                return ResourceManager.GetString("DLG_PRINT_COMPLETED", resourceCulture);
            }
        }
        
        internal static string DLG_PRINT_PREVIEW {
            get {
                return ResourceManager.GetString("DLG_PRINT_PREVIEW", resourceCulture);
            }
        }
        
        internal static string DLG_PRINTERS_NOT_FOUND {
            get {
                return ResourceManager.GetString("DLG_PRINTERS_NOT_FOUND", resourceCulture);
            }
        }
        
        internal static string DLG_PUBLISHED_NUM_FILES {
            get {
                return ResourceManager.GetString("DLG_PUBLISHED_NUM_FILES", resourceCulture);
            }
        }
        
        internal static string DLG_QUESTION_REMARK {
            get {
                return ResourceManager.GetString("DLG_QUESTION_REMARK", resourceCulture);
            }
        }
        
        internal static string DLG_QUIZ_CREATE_FAIL {
            get {
                return ResourceManager.GetString("DLG_QUIZ_CREATE_FAIL", resourceCulture);
            }
        }

        internal static string DLG_QUIZ_CREATE_OK {
            get {
                return ResourceManager.GetString("DLG_QUIZ_CREATE_OK", resourceCulture);
            }
        }
        
        internal static string DLG_QUIZ_FILE_OLD_VERSION {
            get {
                return ResourceManager.GetString("DLG_QUIZ_FILE_OLD_VERSION", resourceCulture);
            }
        }
        
        internal static string DLG_REPLACE {
            get {
                return ResourceManager.GetString("DLG_REPLACE", resourceCulture);
            }
        }
        
        internal static string DLG_SAVE_AS {
            get {
                return ResourceManager.GetString("DLG_SAVE_AS", resourceCulture);
            }
        }
        
        internal static string DLG_SAVE_AS_QUIZ {
            get {
                return ResourceManager.GetString("DLG_SAVE_AS_QUIZ", resourceCulture);
            }
        }
        
        internal static string DLG_SAVE_EXPORT_FILE {
            get {
                return ResourceManager.GetString("DLG_SAVE_EXPORT_FILE", resourceCulture);
            }
        }
        
        internal static string DLG_SAVE_HTML_RESULTS {
            get {
                return ResourceManager.GetString("DLG_SAVE_HTML_RESULTS", resourceCulture);
            }
        }
        
        internal static string DLG_SET_QUIZ_LAYOUT {
            get {
                return ResourceManager.GetString("DLG_SET_QUIZ_LAYOUT", resourceCulture);
            }
        }
        
        internal static string DLG_TEXT_NOT_FOUND {
            get {
                return ResourceManager.GetString("DLG_TEXT_NOT_FOUND", resourceCulture);
            }
        }
        
        internal static string DLG_TROVATI_NUOVI_BROSWER {
            get {
                return ResourceManager.GetString("DLG_TROVATI_NUOVI_BROSWER", resourceCulture);
            }
        }
        
        internal static string DLG_WAIT_PROCESS {
            get {
                return ResourceManager.GetString("DLG_WAIT_PROCESS", resourceCulture);
            }
        }
        
        internal static string DLG_WARNING {
            get {
                return ResourceManager.GetString("DLG_WARNING", resourceCulture);
            }
        }
        
        internal static string ERR_AT_LEAST_ONE_INCLUDED {
            get {
                return ResourceManager.GetString("ERR_AT_LEAST_ONE_INCLUDED", resourceCulture);
            }
        }
        
        internal static string ERR_BROWSER_DUPLICATED {
            get {
                return ResourceManager.GetString("ERR_BROWSER_DUPLICATED", resourceCulture);
            }
        }
        
        internal static string ERR_BROWSER_NAME_DUPLICATED {
            get {
                return ResourceManager.GetString("ERR_BROWSER_NAME_DUPLICATED", resourceCulture);
            }
        }
        
        internal static string ERR_BROWSER_NOT_FOUND {
            get {
                return ResourceManager.GetString("ERR_BROWSER_NOT_FOUND", resourceCulture);
            }
        }
        
        internal static string ERR_CATEGORY_ALREADY_EXIST {
            get {
                return ResourceManager.GetString("ERR_CATEGORY_ALREADY_EXIST", resourceCulture);
            }
        }
        
        internal static string ERR_CONVERT_MP3 {
            get {
                return ResourceManager.GetString("ERR_CONVERT_MP3", resourceCulture);
            }
        }
        
        internal static string ERR_CRYPTED_FILE {
            get {
                return ResourceManager.GetString("ERR_CRYPTED_FILE", resourceCulture);
            }
        }
        
        internal static string ERR_CUSTOM_NAME_NOT_FOUND {
            get {
                return ResourceManager.GetString("ERR_CUSTOM_NAME_NOT_FOUND", resourceCulture);
            }
        }
        
        internal static string ERR_DATABASE_NOT_CONFIGURED {
            get {
                return ResourceManager.GetString("ERR_DATABASE_NOT_CONFIGURED", resourceCulture);
            }
        }
        
        internal static string ERR_DATABASE_PATH_INVALID {
            get {
                return ResourceManager.GetString("ERR_DATABASE_PATH_INVALID", resourceCulture);
            }
        }
        
        internal static string ERR_DEFAULT_LAYOUT_NOT_FOUND {
            get {
                return ResourceManager.GetString("ERR_DEFAULT_LAYOUT_NOT_FOUND", resourceCulture);
            }
        }
        
        internal static string ERR_DIR_CREATE {
            get {
                return ResourceManager.GetString("ERR_DIR_CREATE", resourceCulture);
            }
        }
        
        internal static string ERR_EMPTY_FIELD {
            get {
                return ResourceManager.GetString("ERR_EMPTY_FIELD", resourceCulture);
            }
        }
        
        internal static string ERR_EMPTY_PASSWORD {
            get {
                return ResourceManager.GetString("ERR_EMPTY_PASSWORD", resourceCulture);
            }
        }
        
        internal static string ERR_FILE_NOT_OPENED {
            get {
                return ResourceManager.GetString("ERR_FILE_NOT_OPENED", resourceCulture);
            }
        }
        
        internal static string ERR_HTML_NO_MAKE {
            get {
                return ResourceManager.GetString("ERR_HTML_NO_MAKE", resourceCulture);
            }
        }
        
        internal static string ERR_HTML_NO_VALID_NAME {
            get {
                return ResourceManager.GetString("ERR_HTML_NO_VALID_NAME", resourceCulture);
            }
        }
        
        internal static string ERR_HTTPD_NOT_CLOSED {
            get {
                return ResourceManager.GetString("ERR_HTTPD_NOT_CLOSED", resourceCulture);
            }
        }
        
        internal static string ERR_HTTPD_NOT_STARTED {
            get {
                return ResourceManager.GetString("ERR_HTTPD_NOT_STARTED", resourceCulture);
            }
        }
        
        internal static string ERR_HTTPD_NOT_STOPPED {
            get {
                return ResourceManager.GetString("ERR_HTTPD_NOT_STOPPED", resourceCulture);
            }
        }
        
        internal static string ERR_HTTPD_RESULTS_NOT_OPENED {
            get {
                return ResourceManager.GetString("ERR_HTTPD_RESULTS_NOT_OPENED", resourceCulture);
            }
        }
        
        internal static string ERR_HTTPD_UNREACHABLE {
            get {
                return ResourceManager.GetString("ERR_HTTPD_UNREACHABLE", resourceCulture);
            }
        }
        
        internal static string ERR_IMAGE_TOO_BIG {
            get {
                return ResourceManager.GetString("ERR_IMAGE_TOO_BIG", resourceCulture);
            }
        }
        
        internal static string ERR_IMPORT_LOG_FILE {
            get {
                return ResourceManager.GetString("ERR_IMPORT_LOG_FILE", resourceCulture);
            }
        }
        
        internal static string ERR_INVALID_EMAIL {
            get {
                return ResourceManager.GetString("ERR_INVALID_EMAIL", resourceCulture);
            }
        }
        
        internal static string ERR_INVALID_FILENAME {
            get {
                return ResourceManager.GetString("ERR_INVALID_FILENAME", resourceCulture);
            }
        }
        
        internal static string ERR_INVALID_PORT {
            get {
                return ResourceManager.GetString("ERR_INVALID_PORT", resourceCulture);
            }
        }
        
        internal static string ERR_INVALID_URL {
            get {
                return ResourceManager.GetString("ERR_INVALID_URL", resourceCulture);
            }
        }
        
        internal static string ERR_LANGUAGE_NOT_SET {
            get {
                return ResourceManager.GetString("ERR_LANGUAGE_NOT_SET", resourceCulture);
            }
        }
        
        internal static string ERR_MARIADB_NOT_CONFIGURATED {
            get {
                return ResourceManager.GetString("ERR_MARIADB_NOT_CONFIGURATED", resourceCulture);
            }
        }
        
        internal static string ERR_MIN_MAX_VOTO {
            get {
                return ResourceManager.GetString("ERR_MIN_MAX_VOTO", resourceCulture);
            }
        }
        
        internal static string ERR_NO_INTERNET_CONNECTION {
            get {
                return ResourceManager.GetString("ERR_NO_INTERNET_CONNECTION", resourceCulture);
            }
        }
        
        internal static string ERR_NODEJS_NOT_CONFIGURED {
            get {
                return ResourceManager.GetString("ERR_NODEJS_NOT_CONFIGURED", resourceCulture);
            }
        }
        
        internal static string ERR_NODEJS_NOT_INSTALLED {
            get {
                return ResourceManager.GetString("ERR_NODEJS_NOT_INSTALLED", resourceCulture);
            }
        }
        
        internal static string ERR_PARSING_LANG_FILE {
            get {
                return ResourceManager.GetString("ERR_PARSING_LANG_FILE", resourceCulture);
            }
        }
        
        internal static string ERR_PASSWORD_MISMATCH {
            get {
                return ResourceManager.GetString("ERR_PASSWORD_MISMATCH", resourceCulture);
            }
        }
        
        internal static string ERR_PASSWORD_NON_INSERITA_IN_LETTURA {
            get {
                return ResourceManager.GetString("ERR_PASSWORD_NON_INSERITA_IN_LETTURA", resourceCulture);
            }
        }
        
        internal static string ERR_PASSWORD_NON_INSERITA_IN_SCRITTURA {
            get {
                return ResourceManager.GetString("ERR_PASSWORD_NON_INSERITA_IN_SCRITTURA", resourceCulture);
            }
        }
        
        internal static string ERR_PORT_ALREADY_USED {
            get {
                return ResourceManager.GetString("ERR_PORT_ALREADY_USED", resourceCulture);
            }
        }
        
        internal static string ERR_PWD_INVALID_CHAR {
            get {
                return ResourceManager.GetString("ERR_PWD_INVALID_CHAR", resourceCulture);
            }
        }
        
        internal static string ERR_PWD_NULL {
            get {
                return ResourceManager.GetString("ERR_PWD_NULL", resourceCulture);
            }
        }
        
        internal static string ERR_PWD_TOO_SHORT {
            get {
                return ResourceManager.GetString("ERR_PWD_TOO_SHORT", resourceCulture);
            }
        }
        
        internal static string ERR_QMAKE_INTERNAL_ERROR {
            get {
                return ResourceManager.GetString("ERR_QMAKE_INTERNAL_ERROR", resourceCulture);
            }
        }
        
        internal static string ERR_SLIDE_ALREADY_EXIST {
            get {
                return ResourceManager.GetString("ERR_SLIDE_ALREADY_EXIST", resourceCulture);
            }
        }
        
        internal static string ERR_UNKNOWN_QUIZ_FILE_EXTENSION {
            get {
                return ResourceManager.GetString("ERR_UNKNOWN_QUIZ_FILE_EXTENSION", resourceCulture);
            }
        }
        
        internal static string ERR_WRITE_REGISTRY {
            get {
                return ResourceManager.GetString("ERR_WRITE_REGISTRY", resourceCulture);
            }
        }
        
        internal static string EX_PARSE_QZ_ERROR {
            get {
                return ResourceManager.GetString("EX_PARSE_QZ_ERROR", resourceCulture);
            }
        }
        
        internal static string EXP_DURATA_QUIZ {
            get {
                return ResourceManager.GetString("EXP_DURATA_QUIZ", resourceCulture);
            }
        }
        
        internal static string EXP_INTERVALLO_VOTO {
            get {
                return ResourceManager.GetString("EXP_INTERVALLO_VOTO", resourceCulture);
            }
        }
        
        internal static string HINT {
            get {
                return ResourceManager.GetString("HINT", resourceCulture);
            }
        }
        
        internal static string LABEL_AFFERMAZIONE {
            get {
                return ResourceManager.GetString("LABEL_AFFERMAZIONE", resourceCulture);
            }
        }
        
        internal static string Label_AnswerNode {
            get {
                return ResourceManager.GetString("Label_AnswerNode", resourceCulture);
            }
        }
        
        internal static string LABEL_ASSOCIAZIONE_PAROLE {
            get {
                return ResourceManager.GetString("LABEL_ASSOCIAZIONE_PAROLE", resourceCulture);
            }
        }
        
        internal static string LABEL_CATEGORY {
            get {
                return ResourceManager.GetString("LABEL_CATEGORY", resourceCulture);
            }
        }
        
        internal static string LABEL_CUSTOM_QUESTION {
            get {
                return ResourceManager.GetString("LABEL_CUSTOM_QUESTION", resourceCulture);
            }
        }
        
        internal static string LABEL_DOMANDA {
            get {
                return ResourceManager.GetString("LABEL_DOMANDA", resourceCulture);
            }
        }
        
        internal static string LABEL_DONATION_FOR_QF {
            get {
                return ResourceManager.GetString("LABEL_DONATION_FOR_QF", resourceCulture);
            }
        }
        
        internal static string LABEL_FINE {
            get {
                return ResourceManager.GetString("LABEL_FINE", resourceCulture);
            }
        }
        
        internal static string LABEL_FRASE_PAROLE_OMESSE {
            get {
                return ResourceManager.GetString("LABEL_FRASE_PAROLE_OMESSE", resourceCulture);
            }
        }
        
        internal static string LABEL_LICENCE {
            get {
                return ResourceManager.GetString("LABEL_LICENCE", resourceCulture);
            }
        }
        
        internal static string LABEL_MONO_VERSION {
            get {
                return ResourceManager.GetString("LABEL_MONO_VERSION", resourceCulture);
            }
        }
        
        internal static string LABEL_NAME {
            get {
                return ResourceManager.GetString("LABEL_NAME", resourceCulture);
            }
        }
        
        internal static string LABEL_NONAME {
            get {
                return ResourceManager.GetString("LABEL_NONAME", resourceCulture);
            }
        }
        
        internal static string LABEL_PRECEDENTE {
            get {
                return ResourceManager.GetString("LABEL_PRECEDENTE", resourceCulture);
            }
        }
        
        internal static string Label_QuestionNode {
            get {
                return ResourceManager.GetString("Label_QuestionNode", resourceCulture);
            }
        }
        
        internal static string LABEL_RD_VERSION {
            get {
                return ResourceManager.GetString("LABEL_RD_VERSION", resourceCulture);
            }
        }
        
        internal static string LABEL_RISPOSTA {
            get {
                return ResourceManager.GetString("LABEL_RISPOSTA", resourceCulture);
            }
        }
        
        internal static string LABEL_RISPOSTA_APERTA {
            get {
                return ResourceManager.GetString("LABEL_RISPOSTA_APERTA", resourceCulture);
            }
        }
        
        internal static string LABEL_SUCCESSIVO {
            get {
                return ResourceManager.GetString("LABEL_SUCCESSIVO", resourceCulture);
            }
        }
        
        internal static string LABEL_WEIGHT {
            get {
                return ResourceManager.GetString("LABEL_WEIGHT", resourceCulture);
            }
        }
        
        internal static string LABEL_WRONG {
            get {
                return ResourceManager.GetString("LABEL_WRONG", resourceCulture);
            }
        }
        
        internal static string MSG_MAX_CHARACTERS {
            get {
                return ResourceManager.GetString("MSG_MAX_CHARACTERS", resourceCulture);
            }
        }
        
        internal static string MSG_QZ_HEADER_UNKNOWN {
            get {
                return ResourceManager.GetString("MSG_QZ_HEADER_UNKNOWN", resourceCulture);
            }
        }
        
        internal static string MSG_QZ_OLD_VERS {
            get {
                return ResourceManager.GetString("MSG_QZ_OLD_VERS", resourceCulture);
            }
        }
        
        internal static string NEW_LAYOUT {
            get {
                return ResourceManager.GetString("NEW_LAYOUT", resourceCulture);
            }
        }
        
        internal static string REMARK {
            get {
                return ResourceManager.GetString("REMARK", resourceCulture);
            }
        }
        
        internal static string STATUS_CHECK_NEW_VERSION {
            get {
                return ResourceManager.GetString("STATUS_CHECK_NEW_VERSION", resourceCulture);
            }
        }
        
        internal static string STATUS_CLOSE_DB_QUIZ {
            get {
                return ResourceManager.GetString("STATUS_CLOSE_DB_QUIZ", resourceCulture);
            }
        }
        
        internal static string STATUS_CLOSE_QUIZ {
            get {
                return ResourceManager.GetString("STATUS_CLOSE_QUIZ", resourceCulture);
            }
        }
        
        internal static string STATUS_CONNECTING_WEB_SERVER {
            get {
                return ResourceManager.GetString("STATUS_CONNECTING_WEB_SERVER", resourceCulture);
            }
        }
        
        internal static string STATUS_CREATE_HTML {
            get {
                return ResourceManager.GetString("STATUS_CREATE_HTML", resourceCulture);
            }
        }
        
        internal static string STATUS_CREATE_NEW_QUIZ {
            get {
                return ResourceManager.GetString("STATUS_CREATE_NEW_QUIZ", resourceCulture);
            }
        }
        
        internal static string STATUS_DB_SERVICE_RUNNING {
            get {
                return ResourceManager.GetString("STATUS_DB_SERVICE_RUNNING", resourceCulture);
            }
        }
        
        internal static string STATUS_DB_SERVICE_STOPPED {
            get {
                return ResourceManager.GetString("STATUS_DB_SERVICE_STOPPED", resourceCulture);
            }
        }
        
        internal static string STATUS_DOWNLOADING {
            get {
                return ResourceManager.GetString("STATUS_DOWNLOADING", resourceCulture);
            }
        }
        
        internal static string STATUS_EXPORT_QUIZ {
            get {
                return ResourceManager.GetString("STATUS_EXPORT_QUIZ", resourceCulture);
            }
        }
        
        internal static string STATUS_HTTPD_SERVER_RUNNING {
            get {
                return ResourceManager.GetString("STATUS_HTTPD_SERVER_RUNNING", resourceCulture);
            }
        }
        
        internal static string STATUS_HTTPD_SERVER_STOPPED {
            get {
                return ResourceManager.GetString("STATUS_HTTPD_SERVER_STOPPED", resourceCulture);
            }
        }
        
        internal static string STATUS_IMPORT_QUIZ {
            get {
                return ResourceManager.GetString("STATUS_IMPORT_QUIZ", resourceCulture);
            }
        }
        
        internal static string STATUS_LOAD_QUIZ {
            get {
                return ResourceManager.GetString("STATUS_LOAD_QUIZ", resourceCulture);
            }
        }
        
        internal static string STATUS_OPEN_DB_QUIZ {
            get {
                return ResourceManager.GetString("STATUS_OPEN_DB_QUIZ", resourceCulture);
            }
        }
        
        internal static string STATUS_PUBLISH_HTML {
            get {
                return ResourceManager.GetString("STATUS_PUBLISH_HTML", resourceCulture);
            }
        }
        
        internal static string STATUS_SAVE_QUIZ {
            get {
                return ResourceManager.GetString("STATUS_SAVE_QUIZ", resourceCulture);
            }
        }
        
        internal static string STR_COPYING {
            get {
                return ResourceManager.GetString("STR_COPYING", resourceCulture);
            }
        }
        
        internal static string TEXT_AFTER_QUEST {
            get {
                return ResourceManager.GetString("TEXT_AFTER_QUEST", resourceCulture);
            }
        }
        
        internal static string TEXT_BEFORE_QUEST {
            get {
                return ResourceManager.GetString("TEXT_BEFORE_QUEST", resourceCulture);
            }
        }
        
        internal static string TITLE {
            get {
                return ResourceManager.GetString("TITLE", resourceCulture);
            }
        }
        
        internal static string TITLE_COMMENTO_FINALE {
            get {
                return ResourceManager.GetString("TITLE_COMMENTO_FINALE", resourceCulture);
            }
        }
        
        internal static string TITLE_EPILOGUE {
            get {
                return ResourceManager.GetString("TITLE_EPILOGUE", resourceCulture);
            }
        }
        
        internal static string TITLE_INTRODUCTION {
            get {
                return ResourceManager.GetString("TITLE_INTRODUCTION", resourceCulture);
            }
        }

        internal static string TITLE_STILE_DOCUMENTO {
            get {
                return ResourceManager.GetString("TITLE_STILE_DOCUMENTO", resourceCulture);
            }
        }

        internal static string Tooltip_btnAnsImage {
            get {
                return ResourceManager.GetString("Tooltip_btnAnsImage", resourceCulture);
            }
        }
        
        internal static string Tooltip_btnAnsMedia {
            get {
                return ResourceManager.GetString("Tooltip_btnAnsMedia", resourceCulture);
            }
        }
        
        internal static string Tooltip_btnAnsProperty {
            get {
                return ResourceManager.GetString("Tooltip_btnAnsProperty", resourceCulture);
            }
        }
        
        internal static string Tooltip_btnQstImage {
            get {
                return ResourceManager.GetString("Tooltip_btnQstImage", resourceCulture);
            }
        }
        
        internal static string Tooltip_btnQstMedia {
            get {
                return ResourceManager.GetString("Tooltip_btnQstMedia", resourceCulture);
            }
        }
        
        internal static string Tooltip_btnQuestProperty {
            get {
                return ResourceManager.GetString("Tooltip_btnQuestProperty", resourceCulture);
            }
        }
        
        internal static string TOOLTIP_INSERT_IMAGE {
            get {
                return ResourceManager.GetString("TOOLTIP_INSERT_IMAGE", resourceCulture);
            }
        }
        
        internal static string Tooltip_pbExcluded {
            get {
                return ResourceManager.GetString("Tooltip_pbExcluded", resourceCulture);
            }
        }
        
        internal static string TOOLTIP_QST_BOOLEANANS {
            get {
                return ResourceManager.GetString("TOOLTIP_QST_BOOLEANANS", resourceCulture);
            }
        }
        
        internal static string TOOLTIP_QST_CUSTOM {
            get {
                return ResourceManager.GetString("TOOLTIP_QST_CUSTOM", resourceCulture);
            }
        }
        
        internal static string TOOLTIP_QST_FILLGAPS {
            get {
                return ResourceManager.GetString("TOOLTIP_QST_FILLGAPS", resourceCulture);
            }
        }
        
        internal static string TOOLTIP_QST_MATCHING {
            get {
                return ResourceManager.GetString("TOOLTIP_QST_MATCHING", resourceCulture);
            }
        }
        
        internal static string TOOLTIP_QST_MULTIANS {
            get {
                return ResourceManager.GetString("TOOLTIP_QST_MULTIANS", resourceCulture);
            }
        }
        
        internal static string TOOLTIP_QST_OPENANS {
            get {
                return ResourceManager.GetString("TOOLTIP_QST_OPENANS", resourceCulture);
            }
        }
        
        internal static string TOOLTIP_QST_SINGLEANS {
            get {
                return ResourceManager.GetString("TOOLTIP_QST_SINGLEANS", resourceCulture);
            }
        }

        internal static string TXT_COPYRIGHT {
            get {
                return ResourceManager.GetString("TXT_COPYRIGHT", resourceCulture);
            }
        }
        
        internal static string UNTITLED {
            get {
                return ResourceManager.GetString("UNTITLED", resourceCulture);
            }
        }
        
        internal static string WARN_ALL_QUESTIONS_EXCLUDED {
            get {
                return ResourceManager.GetString("WARN_ALL_QUESTIONS_EXCLUDED", resourceCulture);
            }
        }
        
        internal static string WARN_CLEAR_HISTORY_WITH_NO_FRAME {
            get {
                return ResourceManager.GetString("WARN_CLEAR_HISTORY_WITH_NO_FRAME", resourceCulture);
            }
        }
        
        internal static string WARN_DELETING_CORRECT_ANS {
            get {
                return ResourceManager.GetString("WARN_DELETING_CORRECT_ANS", resourceCulture);
            }
        }
        
        internal static string WARN_FILLGAP_ANSWER_EMPTY {
            get {
                return ResourceManager.GetString("WARN_FILLGAP_ANSWER_EMPTY", resourceCulture);
            }
        }
        
        internal static string WARN_FILLGAP_ANSWER_MISMATCH_BRACKET {
            get {
                return ResourceManager.GetString("WARN_FILLGAP_ANSWER_MISMATCH_BRACKET", resourceCulture);
            }
        }
        
        internal static string WARN_IMPORT_LOG_FILE {
            get {
                return ResourceManager.GetString("WARN_IMPORT_LOG_FILE", resourceCulture);
            }
        }
        
        internal static string WARN_INCOMPATIBLE_REGISTRATION_WITHOUT_NODEJS {
            get {
                return ResourceManager.GetString("WARN_INCOMPATIBLE_REGISTRATION_WITHOUT_NODEJS", resourceCulture);
            }
        }
        
        internal static string WARN_LOCK_RIGHT_ANS_TIMED_QUESTIONS {
            get {
                return ResourceManager.GetString("WARN_LOCK_RIGHT_ANS_TIMED_QUESTIONS", resourceCulture);
            }
        }
        
        internal static string WARN_NO_RELOAD_QUIZ {
            get {
                return ResourceManager.GetString("WARN_NO_RELOAD_QUIZ", resourceCulture);
            }
        }
        
        internal static string WARN_ONLY_ONE_CORRECT_ANSWER {
            get {
                return ResourceManager.GetString("WARN_ONLY_ONE_CORRECT_ANSWER", resourceCulture);
            }
        }
        
        internal static string WARN_QUEST_WITH_NO_ANS {
            get {
                return ResourceManager.GetString("WARN_QUEST_WITH_NO_ANS", resourceCulture);
            }
        }
        
        internal static string WARN_TEXT_ANS_EMPTY {
            get {
                return ResourceManager.GetString("WARN_TEXT_ANS_EMPTY", resourceCulture);
            }
        }
        
        internal static string WARN_TEXT_QUEST_EMPTY {
            get {
                return ResourceManager.GetString("WARN_TEXT_QUEST_EMPTY", resourceCulture);
            }
        }
        
        internal static string WARN_TIME_QUESTION_WITH_LOCK_RIGHT_ANS {
            get {
                return ResourceManager.GetString("WARN_TIME_QUESTION_WITH_LOCK_RIGHT_ANS", resourceCulture);
            }
        }
        
        internal static string WARN_TITLE_EMPTY {
            get {
                return ResourceManager.GetString("WARN_TITLE_EMPTY", resourceCulture);
            }
        }
        
        internal static string WARN_WITHOUT_CORRECT_ANSWER {
            get {
                return ResourceManager.GetString("WARN_WITHOUT_CORRECT_ANSWER", resourceCulture);
            }
        }
    }
}
