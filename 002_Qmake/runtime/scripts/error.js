/*
 * {QUIZFABER_NAME} {TEXT_QF_VERSION} - Licence: {TEXT_QF_SCRIPT_LICENCE}
 * Errori del quiz: mostrati in cima alla pagina
 */

function ShowError(message) {
    var box = document.getElementById("idErrorBox");
    if (box) {
        box.style.display = "block";
        box.appendChild(document.createTextNode("{LABEL_ERROR} " + message + " "));
    }
    if (window.console) console.error(message);
}

window.onerror = function (message, source, line) {
    ShowError(message + " (" + (source || "").split("/").pop() + ":" + line + ")");
    return false;
};
