/*
 * {QUIZFABER_NAME} {TEXT_QF_VERSION} - Licence: {TEXT_QF_SCRIPT_LICENCE}
 * Messaggi ed aspetto delle domande dopo la conferma
 */

function PlaySound(id) {
    var audio = document.getElementById(id);
    if (options.playSounds && audio && audio.play) {
        audio.currentTime = 0;
        var playing = audio.play();
        if (playing && playing.catch) playing.catch(function () { });
    }
}

function ShowQuestionWarning(questionIndex, message) {
    $("#idWarningMsg" + questionIndex).html(message);
    $("#divWarning" + questionIndex).show();
}

function ShowQuestionError(questionIndex, message) {
    $("#idErrorMsg" + questionIndex).html(message);
    $("#divError" + questionIndex).show();
}

// esito della domanda (se le risposte non sono silenziose), commenti, blocco delle risposte
function ShowQuestionResult(questionIndex, result) {
    var panel = $("#idPanel" + (questionIndex + 1));
    $("#divWarning" + questionIndex).hide();
    if (!options.silentAns) {
        var divs = {};
        divs[QMAKE_VALIDANS_RIGHT] = "#divSuccess";
        divs[QMAKE_VALIDANS_WRONG] = "#divFail";
        divs[QMAKE_VALIDANS_PARTIAL] = "#divPartiallyCorrect";
        divs[QMAKE_VALIDANS_NOT_VALUATED] = "#divInfo";
        $("#divSuccess" + questionIndex + ", #divFail" + questionIndex + ", #divPartiallyCorrect" + questionIndex + ", #divInfo" + questionIndex).hide();
        $(divs[result.valid] + questionIndex).show();
        $("#divQuestionFeedback" + questionIndex).show();
        for (var k = 0; k < result.answers.length; k++) {
            if (result.answers[k].selected === true) $("#idFeedbackAns" + questionIndex + "_" + k).show();
        }
        PlaySound(result.valid === QMAKE_VALIDANS_RIGHT ? "idSoundOk" : "idSoundErr");
    }
    if (!IsQuestionOpenToChanges(result)) {
        panel.find(".panel-body").find("input, select, textarea, button").prop("disabled", true);
        panel.addClass("question-confirmed");
    }
}
