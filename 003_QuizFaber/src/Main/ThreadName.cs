namespace QuizFaber
{
    /// <summary>
    /// Operazioni della finestra principale eseguite in un thread (BackgroundWorker).
    /// </summary>
    public enum ThreadName
    {
        OPENING,
        SAVING,
        IMPORT,
        EXPORT,
        CREATE_HTML,
        CHECK_UPDATE,
        DOWNLOAD,
        OPEN_DB,
        CLOSE_DB,
        IMPORT_DB,
        IMPORT_OLD_DB,
        EXPORT_DB,
        CONNECT_TO_WEB_SERVER,
        CONNECT_TO_LOCAL_WEB_SERVER,
        READ_RESULTS,
        PUBLISH,
        TH_WEB_CLIENT,
    }
}
