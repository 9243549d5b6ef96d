/*
 * {QUIZFABER_NAME} {TEXT_QF_VERSION} - Licence: {TEXT_QF_SCRIPT_LICENCE}
 * Pagina dei risultati: voto, valutazione, dettaglio delle risposte, ripetizione del quiz
 */

function CountResults(results) {
    var counts = { right: 0, wrong: 0, partial: 0, notValuated: 0, notAnswered: 0 };
    for (var i = 0; i < options.numOfQuestions; i++) {
        var r = results[i];
        if (!r || r.noAnswer) counts.notAnswered++;
        if (!r) continue;
        if (r.valid === QMAKE_VALIDANS_RIGHT) counts.right++;
        else if (r.valid === QMAKE_VALIDANS_PARTIAL) counts.partial++;
        else if (r.valid === QMAKE_VALIDANS_NOT_VALUATED) counts.notValuated++;
        else if (!r.noAnswer) counts.wrong++;
    }
    return counts;
}

function GetResultIcon(result) {
    var icons = {};
    icons[QMAKE_VALIDANS_RIGHT] = "correct.png";
    icons[QMAKE_VALIDANS_WRONG] = "wrong.png";
    icons[QMAKE_VALIDANS_PARTIAL] = "square.png";
    icons[QMAKE_VALIDANS_NOT_VALUATED] = "blank.png";
    return '<img src="../images/' + (result ? icons[result.valid] : "blank.png") + '" class="result_icon">';
}

// testo delle risposte date
function GetAnswerText(result) {
    var texts = [];
    for (var k = 0; k < result.answers.length; k++) {
        var a = result.answers[k];
        if (result.type === QMAKE_MULTIANS || result.type === QMAKE_MULTIANS_WITH_POINT) {
            if (a.selected) texts.push(a.text);
        } else if (result.type === QMAKE_BOOLEAN) {
            texts.push(a.text + ": " + (a.selected === 1 ? "{LABEL_TRUE}" : a.selected === 0 ? "{LABEL_FALSE}" : "-"));
        } else {
            texts.push(a.text);
        }
    }
    return texts.join("; ");
}

function GetRemarkText(result) {
    var texts = [];
    for (var k = 0; k < result.answers.length; k++) {
        if (result.answers[k].selected === true && result.answers[k].remark) texts.push(result.answers[k].remark);
    }
    return texts.join("; ");
}

function GetResultsTable(state) {
    var html = '<table class="table table-striped" id="idResultsTable"><thead><tr><th>#</th>';
    if (options.reportFullQst) html += "<th>{LABEL_QUESTION}</th>";
    html += "<th>{LABEL_WEIGHT}</th>";
    if (options.reportFullAns) html += "<th>{LABEL_YOUR_CHOICE}</th>";
    html += "<th>{LABEL_VALUATION}</th>";
    if (options.reportFullRem) html += "<th>{LABEL_REMARK}</th>";
    html += "</tr></thead><tbody>";
    var order = GetQuestionsOrder(state);
    for (var n = 0; n < order.length; n++) {
        var i = order[n];
        var r = state.results[i];
        html += '<tr id="idResultRow' + i + '"><td>' + (n + 1) + "</td>";
        if (options.reportFullQst) html += "<td>" + (r ? r.shortTextQuestion : "") + "</td>";
        html += "<td>" + options.questionsWeight[i] + "</td>";
        if (options.reportFullAns) html += "<td>" + (r ? HtmlEscape(GetAnswerText(r)) : "{LABEL_NOT_ANSWERED}") + "</td>";
        if (options.reportNotation === QMAKE_REPNOT_PT && r && r.valid !== QMAKE_VALIDANS_NOT_VALUATED)
            html += '<td class="result_points">' + RoundTo(r.score, 2) + " / " + RoundTo(r.maxScore, 2) + "</td>";
        else
            html += "<td>" + GetResultIcon(r) + "</td>";
        if (options.reportFullRem) html += "<td>" + (r ? HtmlEscape(GetRemarkText(r)) : "") + "</td>";
        html += "</tr>";
    }
    return html + "</tbody></table>";
}

function CanRetakeQuiz(state, mark) {
    if (!options.allowRetakeQuiz) return false;
    if (options.maxNumRetake > 0 && state.numOfRetake >= options.maxNumRetake) return false;
    if (options.warnNeedRetake) return mark < options.upperMarkForRetake;
    return true;
}

function ShowResults() {
    var state = LoadQuizState();
    if (!state.endTime) state.endTime = Date.now();
    var sums = ComputeSums(state.results, options.questionsWeight);
    var mark = ComputeFinalMark(sums.sommatoria, sums.sommaPesi);
    var counts = CountResults(state.results);
    state.mark = mark;
    SaveQuizState(state);

    $("#idUserName").text(state.user.name);
    $("#idUserRow").toggle(state.user.name !== "");
    $("#idNumOfQuestions").text(options.numOfQuestions);
    $("#idCorrectAnswers").text(counts.right);
    $("#idWrongAnswers").text(counts.wrong);
    $("#idPartialAnswers").text(counts.partial);
    $("#idNotAnswered").text(counts.notAnswered);
    $("#idNotValuated").text(counts.notValuated);
    $("#idTimeElapsed").text(GetTimeString(GetElapsedSeconds(state)));

    var markText = mark + " / " + options.maxMark;
    if (options.reportMarkPercentage) markText += " (" + GetMarkPercentage(mark) + "%)";
    $("#idMark").text(markText);

    var type = GetTypeOfSubstitution(mark);
    var remark = GetRemFromMark(mark);
    var showDetails = options.reportFull;
    if (!options.needValuateQuiz || (state.abandoned && !options.valuateAfterAbandon)) {
        $("#idMarkRow").hide();
        $("#idRemark").html(state.abandoned ? "{LABEL_QUIZ_ABANDONED}" : msgForNoValuate).show();
    } else if (type === QMAKE_VALUATION_NEAR_TO_MARK) {
        $("#idRemark").html(remark).show();
    } else if (type === QMAKE_VALUATION_REPLACE_MARK) {
        $("#idMarkRow").hide();
        $("#idRemark").html(remark).show();
    } else if (type === QMAKE_VALUATION_REPLACE_RESULTS) {
        $("#idRemark").html(remark).show();
        showDetails = false;
    } else if (type === QMAKE_CREATE_A_LINK) {
        $("#idRemark").html('<a href="' + HtmlEscape(GetLinkFromMark(mark)) + '">{LABEL_VALUATION}</a>').show();
    }
    if (showDetails) $("#idResultsDetails").html(GetResultsTable(state)).show();

    if (CanRetakeQuiz(state, mark)) {
        $("#idRetakeButton").show();
        $("#idRetakeMsg").toggle(options.warnNeedRetake);
    }
    $("#idPrintButton").toggle(options.showPrintButton);
    SendResults(state, mark, counts);
}

// "yyyy-MM-dd HH:mm:ss" (ora locale)
function GetDateTimeString(date) {
    var pad = function (n) { return (n < 10 ? "0" : "") + n; };
    return date.getFullYear() + "-" + pad(date.getMonth() + 1) + "-" + pad(date.getDate()) + " " +
        pad(date.getHours()) + ":" + pad(date.getMinutes()) + ":" + pad(date.getSeconds());
}

// esito di una domanda come lo legge il programma (QmakeQuizResultItem): scelte e risposte giuste separate da " ; "
function GetResultItem(result, i) {
    var item = { QuestNum: i + 1, TypeOfQuest: 0, ShortTextQuestion: "", SelectedAnswers: "", CorrectedAnswers: "",
        Weight: options.questionsWeight[i], Valid: 0, Score: 0, MinScore: 0, MaxScore: 0, Points: 0 };
    if (!result) return item;
    var choice = result.type === QMAKE_MULTIANS || result.type === QMAKE_MULTIANS_WITH_POINT;
    var join = function (fn) { return result.answers.map(fn).join(" ; "); };
    item.SelectedAnswers = join(function (a) {
        return choice ? (a.selected ? 1 : 0) : result.type === QMAKE_BOOLEAN ? (a.selected === -1 ? "" : a.selected) : a.text;
    });
    item.CorrectedAnswers = join(function (a) { return choice ? (a.right ? 1 : 0) : a.right === undefined ? "" : a.right; });
    return Object.assign(item, { TypeOfQuest: result.type, ShortTextQuestion: result.shortTextQuestion, Weight: result.weight,
        Valid: result.noAnswer ? 0 : result.valid, Score: result.score, MinScore: result.minScore, MaxScore: result.maxScore, Points: result.score });
}

// il risultato inviato al server (i nomi di QmakeQuizResults) con la pagina dei risultati per i dettagli
function GetResultToSend(state, mark, counts) {
    var answers = [], points = 0;
    for (var i = 0; i < options.numOfQuestions; i++) {
        answers.push(GetResultItem(state.results[i], i));
        points += answers[i].Points;
    }
    var info = [state.user.email].concat((state.user.fields || []).map(function (f) { return f.label + " " + f.value; }));
    return {
        SaveMode: options.saveQuizMode, Answers: answers,
        Header: { Name: quizTitle, Title: quizDescription, Author: options.author, Argument: options.argument,
            Duration: options.maxTime, NumOfQuestions: options.numOfQuestions },
        UserName: state.user.name, UserLogin: options.needLogin ? state.user.name : "", UserInfo: info.filter(Boolean).join("; "),
        DateCompleted: GetDateTimeString(new Date(state.endTime)), ElapsedTime: GetElapsedSeconds(state),
        HighestMark: options.maxMark, LowestMark: options.minMark, FinalMark: mark, FinalPoints: RoundTo(points, 2),
        NumCorrectAnswers: counts.right, NumWrongAnswers: counts.wrong, NumNotValutated: counts.notValuated,
        NumNotAnswered: counts.notAnswered, NumOfRetake: state.numOfRetake,
        Revision: { Report: $("#resultPanelId").prop("outerHTML"), Charset: document.characterSet, Language: document.documentElement.lang }
    };
}

// invio al server dei risultati (livelli di salvataggio QMAKE_SEND_NODEJS e QMAKE_SEND_NODEJS_LOCAL), una volta
// per quiz svolto; se il server non risponde la pagina lo dice e l'invio si ripete alla prossima apertura
function SendResults(state, mark, counts) {
    if (!options.needSaveQuiz || state.resultSent ||
        (options.saveQuizMode !== "QMAKE_SEND_NODEJS" && options.saveQuizMode !== "QMAKE_SEND_NODEJS_LOCAL")) return;
    state.resultSent = true;
    SaveQuizState(state);
    var failed = function () {
        var s = LoadQuizState();
        s.resultSent = false;
        SaveQuizState(s);
        $("#idSendError").show();
    };
    fetch(options.saveQuizUrl.replace(/\/$/, "") + "/saveresult", {
        method: "POST", headers: { "Content-Type": "application/json" }, body: JSON.stringify(GetResultToSend(state, mark, counts))
    }).then(function (response) { if (!response.ok) failed(); }, failed);
}
