// Rules of the quiz runtime: answers checked per question type, final mark, decoding of the page values.
const test = require('node:test');
const assert = require('node:assert');
const { load } = require('./runtime');

function question(q, type, answers, props) {
    const question = new q.Question(type, 1, answers.length);
    answers.forEach(a => question.answers.push(new q.Answer(...a)));
    return Object.assign(question, props || {});
}

test('choice with one right answer: right only if the chosen answer is the right one', () => {
    const q = load();
    const r = q.EvaluateQuestion(question(q, q.QMAKE_MULTIANS, [[0, 1, 1, 0, ''], [1, -1, 1, 0, '']], { isSingleAns: true }));
    assert.strictEqual(r.valid, q.QMAKE_VALIDANS_WRONG);
    const ok = q.EvaluateQuestion(question(q, q.QMAKE_MULTIANS, [[1, 1, 1, 0, ''], [0, -1, 1, 0, '']], { isSingleAns: true }));
    assert.deepStrictEqual([ok.valid, ok.score], [q.QMAKE_VALIDANS_RIGHT, 1]);
});

test('choice with several right answers: every right one and no wrong one must be chosen', () => {
    const q = load();
    const all = [[1, 1, 1, 0, ''], [0, -1, 1, 0, ''], [1, 1, 1, 0, '']];
    assert.strictEqual(q.EvaluateQuestion(question(q, q.QMAKE_MULTIANS, all)).valid, q.QMAKE_VALIDANS_RIGHT);
    const missing = [[1, 1, 1, 0, ''], [0, -1, 1, 0, ''], [0, 1, 1, 0, '']];
    assert.strictEqual(q.EvaluateQuestion(question(q, q.QMAKE_MULTIANS, missing)).valid, q.QMAKE_VALIDANS_WRONG);
    const none = q.EvaluateQuestion(question(q, q.QMAKE_MULTIANS, [[0, 1, 1, 0, ''], [0, -1, 1, 0, '']]));
    assert.strictEqual(none.noAnswer, true);
});

test('choice with points: points in if chosen, out if not, partial between min and max', () => {
    const q = load();
    const r = q.EvaluateQuestion(question(q, q.QMAKE_MULTIANS_WITH_POINT, [[1, 1, 3, 0, ''], [1, -1, -1, 0, ''], [0, 1, 2, 0, '']]));
    assert.deepStrictEqual([r.score, r.minScore, r.maxScore, r.valid], [2, -1, 5, q.QMAKE_VALIDANS_PARTIAL]);
    assert.strictEqual(q.GetScoreFraction(r), 0.5);
});

test('true/false: each sentence counts, partial when some are wrong', () => {
    const q = load();
    const r = q.EvaluateQuestion(question(q, q.QMAKE_BOOLEAN, [[1, 1, 1, 0, ''], [1, -1, 1, 0, ''], [0, -1, 1, 0, ''], [-1, 1, 1, 0, '']]));
    assert.deepStrictEqual([r.score, r.maxScore, r.valid], [2, 4, q.QMAKE_VALIDANS_PARTIAL]);
});

test('fill the gap: any accepted word, spaces and case ignored; empty gap is wrong', () => {
    const q = load();
    assert.strictEqual(q.IsRightGap('  Souris ', ['rat', 'souris']), true);
    assert.strictEqual(q.IsRightGap('la  souris', ['la souris']), true);
    assert.strictEqual(q.IsRightGap('souri', ['souris']), false);
    assert.strictEqual(q.IsRightGap('', ['']), false);
    const r = q.EvaluateQuestion(question(q, q.QMAKE_FILLGAP, [['chat', ['chat'], 1, 0, ''], ['rat', ['souris'], 1, 0, '']]));
    assert.deepStrictEqual([r.score, r.maxScore, r.valid], [1, 2, q.QMAKE_VALIDANS_PARTIAL]);
});

test('matching: the chosen right item must be one paired with the left item', () => {
    const q = load();
    const r = q.EvaluateQuestion(question(q, q.QMAKE_MATCHING, [[['Italie', 'Rome'], ['Rome'], 1, 0, ''], [['Espagne', ''], ['Madrid'], 1, 0, '']]));
    assert.deepStrictEqual([r.score, r.valid, r.noAnswer], [1, q.QMAKE_VALIDANS_PARTIAL, false]);
    const all = q.EvaluateQuestion(question(q, q.QMAKE_MATCHING, [[['Italie', 'Rome'], ['Rome'], 1, 0, ''], [['Espagne', 'Madrid'], ['Madrid'], 1, 0, '']]));
    assert.strictEqual(all.valid, q.QMAKE_VALIDANS_RIGHT);
});

test('open answer is not valuated and its weight (0) does not count', () => {
    const q = load();
    const open = q.EvaluateQuestion(question(q, q.QMAKE_OPENANS, [[0, 0, 1, 0, 'text']]));
    assert.strictEqual(open.valid, q.QMAKE_VALIDANS_NOT_VALUATED);
    const right = { valid: q.QMAKE_VALIDANS_RIGHT, score: 1, minScore: 0, maxScore: 1 };
    const sums = q.ComputeSums({ 0: right, 1: open }, [2, 0, 2]);
    assert.deepStrictEqual([sums.sommatoria, sums.sommaPesi], [2, 4]);
});

test('final mark: basic rounds to the step, precise uses (max-min+1), custom function sets voto', () => {
    assert.strictEqual(load().ComputeFinalMark(4.5, 5), 9);
    assert.strictEqual(load({ QUIZ_ROUND_MARK: '0.5' }).ComputeFinalMark(2, 3), 6.5);
    assert.strictEqual(load({ QUIZ_ROUND_MARK: '0' }).ComputeFinalMark(1, 3), 3.33);
    assert.strictEqual(load({ QUIZ_MIN_MARK: '1', QUIZ_COMPUTE_MARK_FN_TYPE: 'QMAKE_COMPUTE_MARK_PRECISE' }).ComputeFinalMark(3, 4), 7.5);
    assert.strictEqual(load({ QUIZ_COMPUTE_MARK_FN_TYPE: 'QMAKE_COMPUTE_MARK_PRECISE' }).ComputeFinalMark(0, 4), 0);
    const custom = load({ QUIZ_COMPUTE_MARK_FN_TYPE: 'QMAKE_COMPUTE_MARK_CUSTOM',
        JAVASCRIPT_CUSTOMCOMPUTEFINALMARK: 'function CustomComputeFinalMark(sommatoria, sommaPesi) { voto = maxvoto * sommatoria / sommaPesi - 1; }' });
    assert.strictEqual(custom.ComputeFinalMark(1, 2), 4);
});

test('values encrypted by the program (XXTea) are decoded with the quiz keyword only', () => {
    const q = load();
    // produced by QuizFaber.Common.Security.XXTea.Encrypt with key "Qz7kP2mW9xL4tR8v"
    assert.strictEqual(unescape(q.DecodeString('Ds7pWm6xHjtgRS1bkgBsuMvLuZssFPj2n16tSw==')), 'été € 50%');
    assert.strictEqual(q.DecodeString('BxJOlvYlu3507+Cb'), 'ZÉté');
    assert.strictEqual(q.DecodeNumber('h7AkHFZ79VY=', 101, -1, 1), 1);
    assert.strictEqual(q.DecodeNumber('h7AkHFZ79VY=', 100, -1, 1), -2);
    assert.strictEqual(load({ TEXT_QUIZ_KEYWORD: 'AnotherKeyword16' }).DecodeNumber('h7AkHFZ79VY=', 101, -1, 1), -2);
});
