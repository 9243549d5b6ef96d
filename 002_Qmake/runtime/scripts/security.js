/*
 * {QUIZFABER_NAME} {TEXT_QF_VERSION} - Licence: {TEXT_QF_SCRIPT_LICENCE}
 * Decifratura dei valori scritti dal generatore (QmakeHtmlBase.EncryptString / GetDecodeNumberJsCall):
 * XXTEA, chiave = primi 16 byte UTF-8 della password, testo UTF-8 + parola finale con la lunghezza, base64
 * (lo stesso formato di QuizFaber.Common.Security.XXTea).
 */

var quizKeyword = "{TEXT_QUIZ_KEYWORD}";

var XXTEA_DELTA = 0x9E3779B9;

function Utf8Bytes(text) {
    return Array.from(new TextEncoder().encode(text));
}

function BytesToWords(bytes) {
    var words = new Array((bytes.length + 3) >> 2).fill(0);
    for (var i = 0; i < bytes.length; i++) {
        words[i >> 2] = (words[i >> 2] | (bytes[i] << ((i & 3) << 3))) >>> 0;
    }
    return words;
}

function XXTeaKey(password) {
    var key = Utf8Bytes(password || "").slice(0, 16);
    while (key.length < 16) key.push(0);
    return BytesToWords(key);
}

function XXTeaMX(sum, y, z, p, e, k) {
    return (((z >>> 5) ^ (y << 2)) + ((y >>> 3) ^ (z << 4))) ^ ((sum ^ y) + (k[(p & 3) ^ e] ^ z));
}

function XXTeaDecryptWords(v, k) {
    var n = v.length;
    if (n < 2) return v;
    var rounds = 6 + Math.floor(52 / n);
    var sum = (rounds * XXTEA_DELTA) >>> 0;
    var y = v[0], z, e, p;
    do {
        e = (sum >>> 2) & 3;
        for (p = n - 1; p > 0; p--) {
            z = v[p - 1];
            y = v[p] = (v[p] - XXTeaMX(sum, y, z, p, e, k)) >>> 0;
        }
        z = v[n - 1];
        y = v[0] = (v[0] - XXTeaMX(sum, y, z, 0, e, k)) >>> 0;
        sum = (sum - XXTEA_DELTA) >>> 0;
    } while (--rounds > 0);
    return v;
}

// testo cifrato (base64) -> testo; "" se non valido (per esempio password errata)
function XXTeaDecrypt(cipherBase64, password) {
    if (!cipherBase64) return "";
    var bin;
    try {
        bin = atob(cipherBase64);
    } catch (e) {
        return "";
    }
    if (bin.length < 8 || (bin.length & 3) !== 0) return "";
    var bytes = [];
    for (var i = 0; i < bin.length; i++) bytes.push(bin.charCodeAt(i));
    var v = XXTeaDecryptWords(BytesToWords(bytes), XXTeaKey(password));
    var n = (v.length - 1) * 4;
    var m = v[v.length - 1];
    if (m < Math.max(n - 3, 0) || m > n) return "";
    var plain = new Uint8Array(m);
    for (var j = 0; j < m; j++) plain[j] = (v[j >> 2] >>> ((j & 3) << 3)) & 0xFF;
    try {
        return new TextDecoder("utf-8", { fatal: true }).decode(plain);
    } catch (e) {
        return "";
    }
}

// testo cifrato con la password del quiz
function DecodeString(cipher) {
    return XXTeaDecrypt(cipher, quizKeyword);
}

// numero cifrato: un carattere casuale seguito da (valore + controllo); -2 se non valido o fuori da [min, max]
function DecodeNumber(cipher, control, min, max) {
    var plain = DecodeString(cipher);
    if (plain.length < 2) return -2;
    var value = parseInt(plain.substring(1), 10) - control;
    if (isNaN(value) || value < min || value > max) return -2;
    return value;
}
