/*
 * {QUIZFABER_NAME} {TEXT_QF_VERSION} - Licence: {TEXT_QF_SCRIPT_LICENCE}
 * Domande di abbinamento: per ogni riga un elemento di sinistra ed una lista con gli elementi di destra
 * (liste create dalle funzioni CreateListLeftN / CreateListRightN / CreateListLeftHtmlN generate)
 */

// ordine casuale degli elementi di una lista (usato con new)
function ShuffleMatchingOrder(length) {
    return ShuffleIndexes(length);
}

function GetMatchingOptions(list, order, firstText) {
    var html = firstText === null ? "" : '<option value="">' + HtmlEscape(firstText) + "</option>";
    for (var j = 0; j < order.length; j++) {
        var item = list[order[j]];
        html += '<option value="' + HtmlEscape(item) + '">' + HtmlEscape(item) + "</option>";
    }
    return html;
}

// HTML delle righe: a sinistra la lista (o l'elemento fisso se hideLeftDropdown), a destra la lista da scegliere
function CreateMatchingLists(listLeft, listLeftHtml, listRight, orderLeft, orderRight, idPrefix, textSelect, hideLeftDropdown) {
    var html = '<table class="table matching_table">';
    for (var i = 0; i < listLeft.length; i++) {
        var left;
        if (hideLeftDropdown) {
            var n = orderLeft[i];
            left = '<span id="' + idPrefix + "_L" + i + '" class="matching_left" data-value="' + HtmlEscape(listLeft[n]) + '">' + listLeftHtml[n] + "</span>";
        } else {
            left = '<select id="' + idPrefix + "_L" + i + '" class="form-control matching_left">' + GetMatchingOptions(listLeft, orderLeft, null) + "</select>";
        }
        var right = '<select id="' + idPrefix + "_R" + i + '" class="form-control matching_right">' + GetMatchingOptions(listRight, orderRight, textSelect) + "</select>";
        html += "<tr><td>" + left + '</td><td class="matching_arrow">&rarr;</td><td>' + right + "</td></tr>";
    }
    return html + "</table>";
}

function GetSelectedItemLeft(idPrefix, i) {
    var left = $("#" + idPrefix + "_L" + i);
    return left.is("select") ? left.val() : left.attr("data-value");
}

function GetSelextedItemRight(idPrefix, i) {
    return $("#" + idPrefix + "_R" + i).val() || "";
}

function GetMaxSizeColumn(list) {
    var max = 0;
    for (var i = 0; i < list.length; i++) max = Math.max(max, String(list[i]).length);
    return max;
}

function GetMaxSizeLeftColumn(listLeft) {
    return GetMaxSizeColumn(listLeft);
}

function GetMaxSizeRightColumn(listRight) {
    return GetMaxSizeColumn(listRight);
}

// larghezza delle liste; la colonna di sinistra si puo' bloccare (opzione matchingLockLeftCol)
function ManageMatchingEvents(listLeft, idPrefix, leftWidth, rightWidth, lockLeftColumn) {
    for (var i = 0; i < listLeft.length; i++) {
        $("#" + idPrefix + "_L" + i).filter("select").css("min-width", Math.max(leftWidth, 100) + "px").prop("disabled", lockLeftColumn);
        $("#" + idPrefix + "_R" + i).css("min-width", Math.max(rightWidth, 100) + "px");
    }
}

// riga i: a sinistra l'i-esimo elemento della lista
function SetDefaultLeftColumn(listLeft, idPrefix, hideLeftDropdown) {
    if (hideLeftDropdown) return;
    for (var i = 0; i < listLeft.length; i++) {
        $("#" + idPrefix + "_L" + i).prop("selectedIndex", i);
    }
}
