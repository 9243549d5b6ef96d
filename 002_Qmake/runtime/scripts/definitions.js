/*
 * {QUIZFABER_NAME} {TEXT_QF_VERSION} - {QUIZFABER_WEBSITE} - {TEXT_QF_EMAIL}
 * Licence: {TEXT_QF_SCRIPT_LICENCE}
 *
 * Definizioni del quiz: costanti (nomi QMAKE_* come gli enum del programma) e opzioni
 * scritte dal generatore al posto dei segnaposto.
 */

// Tipi di domanda (QuestionType)
var QMAKE_HIDDENQST = 0;
var QMAKE_MULTIANS = 1;
var QMAKE_BOOLEAN = 2;
var QMAKE_OPENANS = 3;
var QMAKE_FILLGAP = 4;
var QMAKE_MATCHING = 5;
var QMAKE_CUSTOMQST = 6;
var QMAKE_MULTIANS_WITH_POINT = 101;     // scelta con punteggi (ChoiceAnswerType QMAKE_ANS_TYPE_PT)

// Esito di una domanda (QmakeAnswer)
var QMAKE_VALIDANS_RIGHT = 1;
var QMAKE_VALIDANS_WRONG = -1;
var QMAKE_VALIDANS_NOT_VALUATED = 2;
var QMAKE_VALIDANS_PARTIAL = 3;

// Valutazione del voto (QmakeValuationType)
var QMAKE_NO_VALUATION = 0;
var QMAKE_VALUATION_NEAR_TO_MARK = 1;
var QMAKE_VALUATION_REPLACE_MARK = 2;
var QMAKE_VALUATION_REPLACE_RESULTS = 3;
var QMAKE_CREATE_A_LINK = 4;

// Funzione per il calcolo del voto (QmakeComputeMarkFunctionType)
var QMAKE_COMPUTE_MARK_BASIC = 0;
var QMAKE_COMPUTE_MARK_PRECISE = 1;
var QMAKE_COMPUTE_MARK_CUSTOM = 2;

// Notazione del report (QmakeReportNotationType)
var QMAKE_REPNOT_PT = 1;
var QMAKE_REPNOT_SIMPLE = 2;

var quizTitle = "{TEXT_QUIZ_TITLE}";
var quizDescription = "{TEXT_QUIZ_DESCRIPTION}";
var textSelect = "{LABEL_SELECT}";

var options = {
    quizId: "{QUIZ_ID}",
    numOfQuestions: {QUIZ_NUM_OF_QUESTIONS},
    questionsWeight: {QUIZ_NOT_VALUATED_QST_ARRAY},
    maxTime: {QUIZ_MAX_TIME},
    maxMark: {QUIZ_MAX_MARK},
    minMark: {QUIZ_MIN_MARK},
    roundMark: {QUIZ_ROUND_MARK},
    computeMarkFnType: {QUIZ_COMPUTE_MARK_FN_TYPE},
    questSlide: {QUIZ_QUEST_SLIDE},
    silentAns: {QUIZ_SILENT_ANS},
    allowAbandon: {QUIZ_ALLOW_ABANDON},
    valuateAfterAbandon: {QUIZ_VALUATE_AFTER_ABANDON},
    verifyAtLeastOneChoice: {QUIZ_VERIFY_AT_LEAST_ONE_CHOICE},
    radioChoiceInsteadOkButton: {QUIZ_RADIO_CHOICE_INSTEAD_OK_BUTTON},
    matchingLockLeftCol: {QUIZ_MATCHING_LOCK_LEFT_COL},
    needValuateQuiz: {QUIZ_NEED_VALUATE_QUIZ},
    reportFull: {QUIZ_REPORT_FULL},
    reportFullQst: {QUIZ_REPORT_FULL_QST},
    reportFullAns: {QUIZ_REPORT_FULL_ANS},
    reportFullRem: {QUIZ_REPORT_FULL_REM},
    reportMarkPercentage: {QUIZ_REPORT_MARK_PERCENTAGE},
    reportNotation: {QUIZ_REPORT_NOTATION},
    reportNumColumns: {QUIZ_REPORT_NUM_COLUMNS},
    reviewQuizAtTheEnd: {QUIZ_REVIEW_QUIZ_AT_THE_END},
    allowRetakeQuiz: {QUIZ_ALLOW_RETAKE_QUIZ},
    maxNumRetake: {QUIZ_MAX_NUM_RETAKE},
    upperMarkForRetake: {QUIZ_UPPER_MARK_FOR_RETAKE},
    warnNeedRetake: {QUIZ_WARN_NEED_RETAKE},
    showPrintButton: {QUIZ_SHOW_PRINT_BUTTON},
    showLinkButton: {QUIZ_SHOW_LINK_BUTTON},
    askPrintAtTheEnd: {QUIZ_ASK_PRINT_AT_THE_END},
    questRandom: {QUIZ_QUEST_RANDOM},
    allowChangeChoiceAlways: {QUIZ_ALLOW_CHANGE_CHOICE_ALWAYS},
    lockRightAns: {QUIZ_LOCK_RIGHT_ANS},
    uniqueOkButton: {QUIZ_UNIQUE_OK_BUTTON},
    uniqueOkButtonPos: "{QUIZ_UNIQUE_OK_BUTTON_POS}",
    hideTitleBar: {QUIZ_HIDE_TITLEBAR},
    hideStatusBar: {QUIZ_HIDE_STATUSBAR},
    isAnonymous: {QUIZ_IS_ANONYMOUS},
    needLogin: {QUIZ_NEED_LOGIN},
    includeProfile: {QUIZ_INCLUDE_PROFILE},
    author: "{QUIZ_AUTHOR}",
    argument: "{QUIZ_ARGUMENT}",
    company: "{QUIZ_COMPANY}",
    date: "{QUIZ_DATE}",
    playSounds: {QUIZ_PLAY_SOUNDS},
    needSaveQuiz: {QUIZ_NEED_SAVE_QUIZ},
    saveQuizMode: "{QUIZ_SAVE_QUIZ_MODE}",
    saveQuizUrl: "{QUIZ_SAVE_QUIZ_URL}",
    hasIntroText: {QUIZ_HAS_INTRO_TEXT},
    hasEpilogueText: {QUIZ_HAS_EPI_TEXT}
};

// messaggio finale quando il quiz non viene valutato (HTML)
var msgForNoValuate = `{QUIZ_MSG_FOR_NO_VALUATE}`;

// Librerie: link esterni (CDN) oppure copie interne (percorsi relativi alla cartella del quiz)
var quizLibraries = {
    css: ["{LIBRARY_BOOTSTRAP_CSS}"],
    js: ["{LIBRARY_JQUERY}", "{LIBRARY_BOOTSTRAP_JS}"]
};

(function () {
    if (typeof document === "undefined" || !document.currentScript)
        return;
    // cartella del quiz: quella che contiene scripts/definitions.js
    var root = document.currentScript.src.replace(/scripts\/definitions\.js([?#].*)?$/, "");
    function url(lib) {
        return /^(https?:)?\/\//.test(lib) ? lib : root + lib;
    }
    quizLibraries.css.forEach(function (lib) {
        document.write('<link rel="stylesheet" href="' + url(lib) + '">');
    });
    quizLibraries.js.forEach(function (lib) {
        document.write('<script src="' + url(lib) + '"><\/script>');
    });
})();
