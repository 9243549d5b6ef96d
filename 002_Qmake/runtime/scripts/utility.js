/*
 * {QUIZFABER_NAME} {TEXT_QF_VERSION} - Licence: {TEXT_QF_SCRIPT_LICENCE}
 * Funzioni di utilita'
 */

// testo sicuro dentro HTML (contenuto ed attributi)
function HtmlEscape(text) {
    return String(text === undefined || text === null ? "" : text)
        .replace(/&/g, "&amp;").replace(/</g, "&lt;").replace(/>/g, "&gt;")
        .replace(/"/g, "&quot;").replace(/'/g, "&#39;");
}

// arrotonda a "decimals" cifre decimali
function RoundTo(value, decimals) {
    var f = Math.pow(10, decimals);
    return Math.round(value * f) / f;
}

// permutazione casuale degli indici 0..n-1
function ShuffleIndexes(n) {
    var order = [];
    var i, j, tmp;
    for (i = 0; i < n; i++) order.push(i);
    for (i = n - 1; i > 0; i--) {
        j = Math.floor(Math.random() * (i + 1));
        tmp = order[i]; order[i] = order[j]; order[j] = tmp;
    }
    return order;
}

// "hh:mm:ss" (o "mm:ss") da secondi
function GetTimeString(seconds) {
    seconds = Math.max(0, Math.floor(seconds));
    var h = Math.floor(seconds / 3600);
    var m = Math.floor((seconds % 3600) / 60);
    var s = seconds % 60;
    var mm = (m < 10 ? "0" : "") + m;
    var ss = (s < 10 ? "0" : "") + s;
    return (h > 0 ? h + ":" : "") + mm + ":" + ss;
}

// indice (0..n-1) della domanda da una funzione InitQuestionN
function GetQuestionIndexFromFn(initQuestionFn) {
    return parseInt(initQuestionFn.name.replace("InitQuestion", ""), 10) - 1;
}
