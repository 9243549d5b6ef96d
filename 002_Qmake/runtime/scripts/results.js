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
}
