/*
 * QuizFaber {TEXT_QF_VERSION} - {TEXT_QF_EMAIL}
 * Licence: {TEXT_QF_SCRIPT_LICENCE}
 */

// indice della domanda della pagina (0 se tutte le domande sono nella stessa pagina) e tempo per rispondere (ms)
var questionIndex = {QUIZ_QUESTION_INDEX};
var questionTime = {QUIZ_QUESTION_TIME};

{QUIZ_CODE_GENERATED_DEFINITIONS}
{QUIZ_CODE_GENERATED_FUNCTIONS}
{QUIZ_CODE_GENERATED_INITQUESTION}
$(document).ready(function () {
{QUIZ_CODE_GENERATED_ON_LOAD}
    InitPage(questionIndex, questionTime);
});
