/*
 * QuizFaber {TEXT_QF_VERSION} - {TEXT_QF_EMAIL}
 * Licence: {TEXT_QF_SCRIPT_LICENCE}
 */

// pagina iniziale e registrazione: informazioni sul quiz
$(document).ready(function () {
    $("#idNumOfQuestions").text(options.numOfQuestions);
    $("#idMaxTimeRow").toggle(options.maxTime > 0);
    $("#idMaxTime").text(GetTimeString(options.maxTime));
    var profile = { idAuthor: options.author, idArgument: options.argument, idCompany: options.company, idDate: options.date };
    for (var id in profile) {
        $("#" + id).text(profile[id]);
        $("#" + id + "Row").toggle(options.includeProfile && profile[id] !== "");
    }
    $("#idLoginForm").toggle(options.needLogin);
});
