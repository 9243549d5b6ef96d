/*
 * {QUIZFABER_NAME} {TEXT_QF_VERSION} - Licence: {TEXT_QF_SCRIPT_LICENCE}
 * Cookie (usati dallo storage quando localStorage non c'e')
 */

function SetCookie(name, value, days) {
    var expires = "";
    if (days) {
        var date = new Date();
        date.setTime(date.getTime() + days * 24 * 60 * 60 * 1000);
        expires = "; expires=" + date.toUTCString();
    }
    document.cookie = name + "=" + encodeURIComponent(value) + expires + "; path=/";
}

function GetCookie(name) {
    var parts = document.cookie ? document.cookie.split("; ") : [];
    for (var i = 0; i < parts.length; i++) {
        var eq = parts[i].indexOf("=");
        if (parts[i].substring(0, eq) === name)
            return decodeURIComponent(parts[i].substring(eq + 1));
    }
    return null;
}

function DeleteCookie(name) {
    SetCookie(name, "", -1);
}
