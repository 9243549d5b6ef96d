/*
 * {QUIZFABER_NAME} {TEXT_QF_VERSION} - Licence: {TEXT_QF_SCRIPT_LICENCE}
 * Domande e risposte lette dalla pagina (usate dalle funzioni InitQuestionN generate) e conferma delle risposte
 */

function Question(type, weight, numOfAnswers) {
    this.type = type;
    this.weight = weight;
    this.numOfAnswers = numOfAnswers;
    this.answers = [];
    this.isSingleAns = false;
    this.shortTextQuestion = "";
    this.timeToAnswer = 0;
    this.noChoice = false;
}

// choice: scelta dell'utente; valuation: valore giusto (cifrato nella pagina);
// pointsIn / pointsOut: punti se scelta / non scelta; text: testo scritto dall'utente
function Answer(choice, valuation, pointsIn, pointsOut, text) {
    this.choice = choice;
    this.valuation = valuation;
    this.in = pointsIn;
    this.out = pointsOut;
    this.text = text;
    this.shortTextAnswer = "";
    this.shortTextRemark = "";
    this.score = 0;
}

// risposta scelta (1..n) di una domanda a risposta singola, 0 se nessuna
function GetSingleAnswerChoice(questionIndex) {
    var checked = $("input[name='optradio" + questionIndex + "']:checked");
    return checked.length > 0 ? parseInt(checked.val(), 10) : 0;
}

// 1 se la risposta k (0..n-1) e' scelta, altrimenti 0
function GetMultipleAnswerChoice(questionIndex, k) {
    return $("#idCheckbox" + questionIndex + "_" + k).is(":checked") ? 1 : 0;
}

// frase k di una domanda vero/falso: 1 vero, 0 falso, -1 nessuna scelta
function GetBooleanAnswerChoice(questionIndex, k) {
    var checked = $("input[name='optbool" + questionIndex + "_" + k + "']:checked");
    return checked.length > 0 ? parseInt(checked.val(), 10) : -1;
}

// i valori cifrati non si decodificano: la pagina non e' stata generata con questa password
function PrintWrongKeyword(questionIndex) {
    ShowQuestionError(questionIndex, "{LABEL_WRONG_KEYWORD}");
}

function IsQuestionWithoutAnswer(question) {
    return question.noChoice === true || EvaluateQuestion(question).noAnswer;
}

// conferma della risposta ad una domanda (bottone OK, oppure scelta se non c'e' il bottone)
function onOkButtonClick(initQuestionFn, force) {
    var questionIndex = GetQuestionIndexFromFn(initQuestionFn);
    var state = LoadQuizState();
    if (state.results[questionIndex] && !IsQuestionOpenToChanges(state.results[questionIndex]))
        return;
    var question = initQuestionFn();
    if (!force && options.verifyAtLeastOneChoice && IsQuestionWithoutAnswer(question)) {
        ShowQuestionWarning(questionIndex, "{LABEL_NEED_ANSWER}");
        PlaySound("idSoundWarn");
        return;
    }
    var result = EvaluateQuestion(question);
    state.results[questionIndex] = result;
    SaveQuizState(state);
    ShowQuestionResult(questionIndex, result);
    OnQuestionConfirmed(questionIndex);
}

// bottone unico di verifica (tutte le domande nella stessa pagina)
function onVerifyButtonClick(force) {
    var state = LoadQuizState();
    var i, question, missing = false;
    if (!force && options.verifyAtLeastOneChoice) {
        for (i = 0; i < allInitQuestionFunctions.length; i++) {
            question = allInitQuestionFunctions[i]();
            if (!state.results[i] && IsQuestionWithoutAnswer(question)) {
                ShowQuestionWarning(i, "{LABEL_NEED_ANSWER}");
                missing = true;
            }
        }
        if (missing) {
            PlaySound("idSoundWarn");
            return;
        }
    }
    for (i = 0; i < allInitQuestionFunctions.length; i++)
        onOkButtonClick(allInitQuestionFunctions[i], true);
    $("#idVerifyButton").hide();
}

// una domanda gia' confermata si puo' cambiare solo se le opzioni lo permettono
function IsQuestionOpenToChanges(result) {
    if (options.lockRightAns && result.valid === QMAKE_VALIDANS_RIGHT) return false;
    return options.allowChangeChoiceAlways;
}

// abbandono del quiz: si va ai risultati
function onAbandonButtonClick() {
    var state = LoadQuizState();
    state.abandoned = true;
    SaveQuizState(state);
    GoToResults();
}
