/*
 * QuizFaber {TEXT_QF_VERSION} - {TEXT_QF_EMAIL}
 * Licence: {TEXT_QF_SCRIPT_LICENCE}
 */

$(document).ready(function () {
    var state = LoadQuizState();
    $("#idFinalMarkRow").toggle(options.needValuateQuiz && typeof state.mark === "number" && !(state.abandoned && !options.valuateAfterAbandon));
    $("#idFinalMark").text(state.mark + " / " + options.maxMark);
    var link = $("#idLinkBack");
    if (options.showLinkButton && link.attr("href")) {
        if (link.attr("data-new-tab") === "true") link.attr("target", "_blank");
        link.show();
    }
    $("#idPrintButton").toggle(options.showPrintButton);
    if (options.askPrintAtTheEnd && window.confirm("{LABEL_ASK_PRINT}")) window.print();
});
