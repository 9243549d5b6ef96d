/*
 * {QUIZFABER_NAME} {TEXT_QF_VERSION} - Licence: {TEXT_QF_SCRIPT_LICENCE}
 * Navigazione tra le pagine del quiz
 * (index.html e registration.html nella cartella del quiz, le altre pagine in pages/)
 */

function GetQuestionPageName(questionIndex) {
    var num = String(questionIndex + 1);
    while (num.length < 5) num = "0" + num;
    return "page_" + num + ".html";
}

// ordine delle domande (casuale se richiesto), deciso all'inizio del quiz
function GetQuestionsOrder(state) {
    if (!state.order || state.order.length !== options.numOfQuestions) {
        state.order = [];
        if (options.questRandom) {
            state.order = ShuffleIndexes(options.numOfQuestions);
        } else {
            for (var i = 0; i < options.numOfQuestions; i++) state.order.push(i);
        }
    }
    return state.order;
}

// prima pagina delle domande; pagesPrefix = "pages/" dalla cartella del quiz, "" da pages/
function GetFirstPage(state, pagesPrefix) {
    if (!options.questSlide) return pagesPrefix + "page.html";
    return pagesPrefix + GetQuestionPageName(GetQuestionsOrder(state)[0]);
}

// inizio (o ripetizione) del quiz: risposte azzerate, utente tenuto
function StartQuiz(pagesPrefix, user, numOfRetake) {
    var state = NewQuizState(numOfRetake);
    if (user) state.user = user;
    state.startTime = Date.now();
    GetQuestionsOrder(state);
    SaveQuizState(state);
    window.location.href = GetFirstPage(state, pagesPrefix);
}

function RetakeQuiz() {
    var old = LoadQuizState();
    StartQuiz("", old.user, (old.numOfRetake || 0) + 1);
}

function IsFirstQuestion(state, questionIndex) {
    return GetQuestionsOrder(state)[0] === questionIndex;
}

function IsLastQuestion(state, questionIndex) {
    var order = GetQuestionsOrder(state);
    return order[order.length - 1] === questionIndex;
}

function GoToNextQuestion(questionIndex) {
    var state = LoadQuizState();
    var order = GetQuestionsOrder(state);
    var pos = order.indexOf(questionIndex);
    if (pos >= 0 && pos < order.length - 1)
        window.location.href = GetQuestionPageName(order[pos + 1]);
    else
        GoToResults();
}

function GoToResults() {
    var state = LoadQuizState();
    if (!state.endTime) {
        state.endTime = Date.now();
        SaveQuizState(state);
    }
    window.location.href = "results.html";
}

function GoToFinal() {
    window.location.href = "final.html";
}

function AreAllQuestionsConfirmed(state) {
    for (var i = 0; i < options.numOfQuestions; i++) {
        if (!state.results[i]) return false;
    }
    return true;
}

// dopo la conferma di una domanda: avanti (una domanda per pagina) o risultati (tutte nella pagina)
function OnQuestionConfirmed(questionIndex) {
    var state = LoadQuizState();
    if (options.questSlide) {
        $("#idNextButton").show();
        if (IsLastQuestion(state, questionIndex)) $("#idEpilogue").toggle(options.hasEpilogueText);
    } else if (AreAllQuestionsConfirmed(state)) {
        $("#idVerifyButton").hide();
        $("#idResultsButton").show();
        $("#idEpilogue").toggle(options.hasEpilogueText);
    }
}

// all'apertura di una pagina di domande
function InitPage(questionIndex, questionTime) {
    var state = LoadQuizState();
    if (!state.startTime) {
        state.startTime = Date.now();
        SaveQuizState(state);
    }
    $("#idAbandonButton").toggle(options.allowAbandon);
    $("#idNumOfQuestions").text(options.numOfQuestions);
    if (options.questSlide) {
        $("#idIntro").toggle(options.hasIntroText && IsFirstQuestion(state, questionIndex));
        $("#idQuestionNumber").text(GetQuestionsOrder(state).indexOf(questionIndex) + 1);
        if (IsLastQuestion(state, questionIndex)) $("#idNextButton").text("{LABEL_GO_TO_RESULTS}");
        var initFn = window["InitQuestion" + (questionIndex + 1)];
        if (state.results[questionIndex]) {
            ShowQuestionResult(questionIndex, state.results[questionIndex]);
            OnQuestionConfirmed(questionIndex);
        } else if (questionTime > 0) {
            StartQuestionTimer(questionTime, initFn);
        }
    } else {
        $("#idIntro").toggle(options.hasIntroText);
        if (options.uniqueOkButton) {
            var button = $("#idVerifyButton").detach();
            if (options.uniqueOkButtonPos === "TOP") $("#idVerifyTop").append(button); else $("#idVerifyBottom").append(button);
            button.show();
        }
        for (var i = 0; i < options.numOfQuestions; i++) {
            if (state.results[i]) ShowQuestionResult(i, state.results[i]);
        }
        OnQuestionConfirmed(-1);
    }
    StartQuizTimer(state);
    if ($.fn.tooltip) $('[data-toggle="tooltip"]').tooltip();
}
