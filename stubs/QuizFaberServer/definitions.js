// Stand-in for QuizFaber's local results server (the maker's server is not in the repo), written from
// the program's calls (QmakeNodeJS, QmakeLocalServerSettings, QmakeQuizReport) and the quiz runtime's post.
// Definitions shared by the server's files.
module.exports = {
    DB_CONFIG_FILE: 'db.conf',              // QmakeLocalServerSettings.WriteDbConfigFile
    DEBUG_LOG_FILE: 'debug.log',            // QmakeNodeJS.OpenLogFile / ClearLogFile
    RESULTS_LOG_FOLDER: 'results',          // <nome del quiz>.lqz, letto da QmakeQuizResults.ImportLog
    SEND_NODEJS: 'QMAKE_SEND_NODEJS',       // QmakeSavingLevel, scritto dal generatore come nome (saveQuizMode)
    SEND_NODEJS_LOCAL: 'QMAKE_SEND_NODEJS_LOCAL',
    LOG_VERSION: 5,                         // QmakeQuizResults.QMAKE_LOG_VERSION
    LOG_SEPARATOR: '\t',                    // QmakeQuizResults.QMAKE_LOG_SEPARATOR
    MAX_RESULTS: 1000,                      // QmakeSearchResultParams.MAX_NUM_RESULTS
    QMAKE_OPENANS: 3                        // domanda aperta: nel log senza esito e punti
};
