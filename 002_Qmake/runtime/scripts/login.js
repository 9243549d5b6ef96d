/*
 * {QUIZFABER_NAME} {TEXT_QF_VERSION} - Licence: {TEXT_QF_SCRIPT_LICENCE}
 * Pagina iniziale: avvio del quiz, accesso (utente iscritto), registrazione (nome, email, altri campi)
 */

// bottone di avvio della pagina iniziale
function OnStartButtonClick() {
    if (options.needLogin) {
        var user = $.trim($("#idLoginUser").val());
        if (user === "") {
            $("#idLoginMsg").text("{LABEL_NEED_LOGIN}").show();
            return;
        }
        StartQuiz("pages/", { name: user, email: "", fields: [] }, 0);
    } else if (!options.isAnonymous) {
        window.location.href = "registration.html";
    } else {
        StartQuiz("pages/", null, 0);
    }
}

// modulo di registrazione: i campi obbligatori devono essere compilati
function OnRegistrationSubmit() {
    var user = { name: $.trim($("#idName").val()), email: $.trim($("#idEmail").val()), fields: [] };
    var missing = user.name === "";
    var num = parseInt($("#numOtherRegistrationFields").val() || "0", 10);
    for (var i = 1; i <= num; i++) {
        var value = $.trim($("#otherField" + i).val());
        if (value === "" && $("#isMandatoryOtherField" + i).val() === "true") missing = true;
        user.fields.push({ label: $("label[for='otherField" + i + "']").text(), value: value, identity: $("#isIdentityOtherField" + i).val() === "true" });
    }
    if (missing) {
        $("#idRegistrationMsg").show();
        return false;
    }
    StartQuiz("pages/", user, 0);
    return false;
}
