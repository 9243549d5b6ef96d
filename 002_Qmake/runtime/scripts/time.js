/*
 * {QUIZFABER_NAME} {TEXT_QF_VERSION} - Licence: {TEXT_QF_SCRIPT_LICENCE}
 * Tempo del quiz e delle domande
 */

var quizTimer = null;
var questionTimer = null;

function GetElapsedSeconds(state) {
    if (!state.startTime) return 0;
    return Math.round(((state.endTime || Date.now()) - state.startTime) / 1000);
}

// tempo massimo del quiz (options.maxTime secondi, 0 = nessun limite): alla scadenza si va ai risultati
function StartQuizTimer(state) {
    if (options.maxTime <= 0) return;
    $("#idTimerBox").show();
    var update = function () {
        var remaining = options.maxTime - GetElapsedSeconds(LoadQuizState());
        $("#idTimer").text(GetTimeString(remaining));
        if (remaining <= 0) {
            clearInterval(quizTimer);
            OnQuizTimeout();
        }
    };
    update();
    quizTimer = setInterval(update, 1000);
}

function OnQuizTimeout() {
    PlaySound("idSoundWarn");
    if (!options.questSlide && typeof allInitQuestionFunctions !== "undefined") {
        var state = LoadQuizState();
        for (var i = 0; i < allInitQuestionFunctions.length; i++) {
            if (!state.results[i]) onOkButtonClick(allInitQuestionFunctions[i], true);
        }
    }
    GoToResults();
}

// tempo per rispondere ad una domanda (millisecondi): alla scadenza la risposta viene confermata
function StartQuestionTimer(milliseconds, initQuestionFn) {
    questionTimer = setTimeout(function () {
        onOkButtonClick(initQuestionFn, true);
    }, milliseconds);
}
