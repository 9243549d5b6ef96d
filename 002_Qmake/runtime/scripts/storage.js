/*
 * {QUIZFABER_NAME} {TEXT_QF_VERSION} - Licence: {TEXT_QF_SCRIPT_LICENCE}
 * Stato del quiz tra una pagina e l'altra (utente, risposte, tempi, ripetizioni)
 */

function GetStorageKey() {
    return "quizfaber_" + options.quizId + "_" + quizKeyword;
}

function NewQuizState(numOfRetake) {
    return {
        user: { name: "", email: "", fields: [] },
        startTime: 0,
        endTime: 0,
        order: [],           // ordine delle domande (indici), casuale se richiesto
        results: {},         // esito per indice di domanda (vedi EvaluateQuestion)
        numOfRetake: numOfRetake || 0,
        abandoned: false
    };
}

function LoadQuizState() {
    var text = null;
    try {
        text = window.localStorage.getItem(GetStorageKey());
    } catch (e) {
        text = GetCookie(GetStorageKey());
    }
    if (text) {
        try {
            return JSON.parse(text);
        } catch (e) {
            ShowError(e.message);
        }
    }
    return NewQuizState(0);
}

function SaveQuizState(state) {
    var text = JSON.stringify(state);
    try {
        window.localStorage.setItem(GetStorageKey(), text);
    } catch (e) {
        SetCookie(GetStorageKey(), text, 1);
    }
}
