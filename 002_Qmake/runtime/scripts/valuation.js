/*
 * {QUIZFABER_NAME} {TEXT_QF_VERSION} - Licence: {TEXT_QF_SCRIPT_LICENCE}
 * Valutazione delle domande e calcolo del voto finale
 */

// variabili usate dalle funzioni di calcolo del voto (anche da quella personalizzata)
var voto, votoReal, minvoto, maxvoto, roundvoto;

// testo di una risposta: spazi ai lati e doppi ignorati, maiuscole = minuscole
function NormalizeAnswerText(text) {
    return String(text === undefined || text === null ? "" : text).trim().replace(/\s+/g, " ").toLowerCase();
}

// una parola del gap e' giusta se e' una di quelle ammesse
function IsRightGap(choice, valuation) {
    var typed = NormalizeAnswerText(choice);
    if (typed === "") return false;
    for (var i = 0; i < valuation.length; i++) {
        if (NormalizeAnswerText(valuation[i]) === typed) return true;
    }
    return false;
}

// abbinamento giusto: l'elemento di destra scelto e' tra quelli associati all'elemento di sinistra
function IsRightMatching(choice, valuation) {
    return choice[1] !== "" && valuation.indexOf(choice[1]) >= 0;
}

// esito da punteggio: tutto giusto, tutto sbagliato o in parte
function GetValidFromScore(score, minScore, maxScore) {
    if (score >= maxScore) return QMAKE_VALIDANS_RIGHT;
    if (score <= minScore) return QMAKE_VALIDANS_WRONG;
    return QMAKE_VALIDANS_PARTIAL;
}

/*
 * Valuta una domanda (l'oggetto Question restituito da InitQuestionN).
 * Restituisce { type, weight, valid, score, minScore, maxScore, noAnswer, shortTextQuestion, answers[] }
 */
function EvaluateQuestion(question) {
    var result = {
        type: question.type,
        weight: question.weight,
        valid: QMAKE_VALIDANS_WRONG,
        score: 0,
        minScore: 0,
        maxScore: 1,
        noAnswer: false,
        shortTextQuestion: question.shortTextQuestion,
        answers: []
    };
    var answers = question.answers;
    var i, a, guess, nGuess = 0, nChosen = 0;

    switch (question.type) {
        case QMAKE_MULTIANS:
            var allGuess = true;
            for (i = 0; i < answers.length; i++) {
                a = answers[i];
                guess = (a.choice === 1) === (a.valuation === 1);
                if (a.choice === 1) nChosen++;
                if (question.isSingleAns) guess = a.choice !== 1 || a.valuation === 1;
                allGuess = allGuess && guess;
                result.answers.push({ text: a.shortTextAnswer, remark: a.shortTextRemark, selected: a.choice === 1, right: a.valuation === 1, guess: guess });
            }
            result.noAnswer = nChosen === 0;
            result.score = (allGuess && nChosen > 0) ? 1 : 0;
            result.valid = result.score === 1 ? QMAKE_VALIDANS_RIGHT : QMAKE_VALIDANS_WRONG;
            break;

        case QMAKE_MULTIANS_WITH_POINT:
            var sumOut = 0, bestSingle = null, worstSingle = null;
            result.maxScore = 0;
            for (i = 0; i < answers.length; i++) {
                a = answers[i];
                if (a.choice === 1) nChosen++;
                result.score += (a.choice === 1) ? a.in : a.out;
                result.maxScore += Math.max(a.in, a.out);
                result.minScore += Math.min(a.in, a.out);
                sumOut += a.out;
                result.answers.push({ text: a.shortTextAnswer, remark: a.shortTextRemark, selected: a.choice === 1, right: a.in > a.out, points: (a.choice === 1) ? a.in : a.out, guess: (a.choice === 1) === (a.in > a.out) });
            }
            if (question.isSingleAns) {
                // una sola scelta: i punti di quella risposta piu' quelli delle altre non scelte
                for (i = 0; i < answers.length; i++) {
                    var total = sumOut - answers[i].out + answers[i].in;
                    bestSingle = bestSingle === null ? total : Math.max(bestSingle, total);
                    worstSingle = worstSingle === null ? total : Math.min(worstSingle, total);
                }
                result.maxScore = bestSingle;
                result.minScore = worstSingle;
            }
            result.noAnswer = nChosen === 0;
            result.valid = GetValidFromScore(result.score, result.minScore, result.maxScore);
            break;

        case QMAKE_BOOLEAN:
            for (i = 0; i < answers.length; i++) {
                a = answers[i];
                guess = (a.choice === 1 && a.valuation === 1) || (a.choice === 0 && a.valuation === -1);
                if (guess) nGuess++;
                if (a.choice !== -1) nChosen++;
                result.answers.push({ text: a.shortTextAnswer, selected: a.choice, right: a.valuation === 1 ? 1 : 0, guess: guess });
            }
            result.noAnswer = nChosen === 0;
            result.score = nGuess;
            result.maxScore = answers.length;
            result.valid = GetValidFromScore(nGuess, 0, answers.length);
            break;

        case QMAKE_FILLGAP:
            for (i = 0; i < answers.length; i++) {
                a = answers[i];
                guess = IsRightGap(a.choice, a.valuation);
                if (guess) nGuess++;
                if (NormalizeAnswerText(a.choice) !== "") nChosen++;
                result.answers.push({ text: a.choice, right: a.valuation[0], guess: guess });
            }
            result.noAnswer = nChosen === 0;
            result.score = nGuess;
            result.maxScore = answers.length;
            result.valid = GetValidFromScore(nGuess, 0, answers.length);
            break;

        case QMAKE_MATCHING:
            for (i = 0; i < answers.length; i++) {
                a = answers[i];
                guess = IsRightMatching(a.choice, a.valuation);
                if (guess) nGuess++;
                if (a.choice[1] !== "") nChosen++;
                result.answers.push({ text: a.choice[0] + " - " + a.choice[1], right: a.valuation.join(", "), guess: guess });
            }
            result.noAnswer = nChosen === 0;
            result.score = nGuess;
            result.maxScore = answers.length;
            result.valid = GetValidFromScore(nGuess, 0, answers.length);
            break;

        case QMAKE_CUSTOMQST:
            a = answers[0];
            result.maxScore = a.in;
            result.minScore = a.out;
            result.score = isNaN(a.score) ? a.out : Math.min(Math.max(a.score, a.out), a.in);
            result.answers.push({ text: a.shortTextAnswer, remark: a.shortTextRemark, guess: result.score >= a.in });
            result.valid = GetValidFromScore(result.score, result.minScore, result.maxScore);
            break;

        default:    // QMAKE_OPENANS: non valutata
            a = answers[0];
            result.valid = QMAKE_VALIDANS_NOT_VALUATED;
            result.maxScore = 0;
            result.noAnswer = !a || NormalizeAnswerText(a.text) === "";
            result.answers.push({ text: a ? a.text : "" });
            break;
    }
    return result;
}

// parte del punteggio ottenuta (0..1)
function GetScoreFraction(result) {
    if (!result || result.valid === QMAKE_VALIDANS_NOT_VALUATED || result.maxScore <= result.minScore) return 0;
    return (result.score - result.minScore) / (result.maxScore - result.minScore);
}

/*
 * Somma pesata dei punteggi (sommatoria) e somma dei pesi (sommaPesi) delle domande valutate.
 * weights: pesi delle domande in ordine, 0 per quelle non valutate; results: esiti per indice
 */
function ComputeSums(results, weights) {
    var sums = { sommatoria: 0, sommaPesi: 0 };
    for (var i = 0; i < weights.length; i++) {
        sums.sommaPesi += weights[i];
        if (results[i]) sums.sommatoria += weights[i] * GetScoreFraction(results[i]);
    }
    return sums;
}

// voto finale con la funzione scelta nelle opzioni (come FUNCTION_COMPUTEMARK_BASIC / _PRECISE del programma)
function ComputeFinalMark(sommatoria, sommaPesi) {
    minvoto = options.minMark;
    maxvoto = options.maxMark;
    roundvoto = options.roundMark;
    if (sommaPesi <= 0) return minvoto;

    if (options.computeMarkFnType === QMAKE_COMPUTE_MARK_CUSTOM) {
        voto = minvoto;
        CustomComputeFinalMark(sommatoria, sommaPesi);
    } else if (options.computeMarkFnType === QMAKE_COMPUTE_MARK_PRECISE) {
        if (sommaPesi >= 1)
            votoReal = ((((maxvoto - minvoto) + 1) / sommaPesi) * sommatoria) + minvoto - 1;
        else
            votoReal = minvoto;
        if ((roundvoto > 0) && (roundvoto < 1))
            voto = Math.round(votoReal / roundvoto) * roundvoto;
        else
            voto = votoReal;
        if (voto < minvoto) voto = minvoto;
    } else {
        if (roundvoto == 1) {
            voto = minvoto + Math.round(sommatoria * (maxvoto - minvoto) / sommaPesi);
        } else if (roundvoto == 0) {
            voto = minvoto + sommatoria * (maxvoto - minvoto) / sommaPesi;
        } else {
            votoReal = sommatoria * (maxvoto - minvoto) / sommaPesi;
            voto = minvoto + Math.round(votoReal / roundvoto) * roundvoto;
        }
    }
    return RoundTo(voto, 2);
}

// voto in percentuale tra il minimo ed il massimo
function GetMarkPercentage(mark) {
    if (options.maxMark <= options.minMark) return 0;
    return Math.floor((mark - options.minMark) * 100 / (options.maxMark - options.minMark));
}

// Funzione personalizzata per il calcolo del voto (opzioni del report)
{JAVASCRIPT_CUSTOMCOMPUTEFINALMARK}
