/*
 * {QUIZFABER_NAME} {TEXT_QF_VERSION} - Licence: {TEXT_QF_SCRIPT_LICENCE}
 * Immagini delle domande ingrandite in primo piano (clic sull'immagine, clic per chiudere)
 */

function ShowLightbox(src) {
    var box = document.getElementById("idLightbox");
    if (!box) {
        box = document.createElement("div");
        box.id = "idLightbox";
        box.className = "lightbox";
        box.onclick = function () { box.style.display = "none"; };
        box.appendChild(document.createElement("img"));
        document.body.appendChild(box);
    }
    box.firstChild.src = src;
    box.style.display = "block";
}

document.addEventListener("click", function (event) {
    var target = event.target;
    if (target && target.tagName === "IMG" && target.closest && target.closest(".panel-body") && !target.closest("#idLightbox") && !target.classList.contains("hint_icon")) {
        ShowLightbox(target.src);
    }
});
