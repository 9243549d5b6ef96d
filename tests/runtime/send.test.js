// The results page sends the result to the results server only at the saving levels that ask for it, once.
const test = require('node:test');
const assert = require('node:assert');
const { load } = require('./runtime');

// a results page of a 3 question quiz: local storage, a jQuery that records what it shows, fetch that records the posts
function resultsPage(level, answer) {
    const storage = new Map();
    const page = { posts: [], shown: [] };
    const $ = selector => {
        const element = new Proxy({}, {
            get: (t, name) => (...args) => {
                if (name === 'show') page.shown.push(selector);
                return name === 'prop' ? '<div id="resultPanelId"></div>' : element;
            }
        });
        return element;
    };
    const fetch = (url, init) => {
        page.posts.push({ url, body: JSON.parse(init.body) });
        return answer();
    };
    page.q = load({
        QUIZ_NEED_SAVE_QUIZ: String(level !== 'QMAKE_NO_SAVE'), QUIZ_SAVE_QUIZ_MODE: level,
        QUIZ_SAVE_QUIZ_URL: 'http://localhost:3313', QUIZ_AUTHOR: 'Jean', QUIZ_ARGUMENT: 'Geographie',
        TEXT_QUIZ_TITLE: 'capitales', TEXT_QUIZ_DESCRIPTION: 'Les capitales'
    }, {
        scripts: ['cookie', 'storage', 'time', 'navigation', 'results'],
        globals: {
            $, fetch, window: { localStorage: { getItem: k => storage.get(k) || null, setItem: (k, v) => storage.set(k, v) } },
            document: { characterSet: 'UTF-8', documentElement: { lang: 'fr' } },
            GetTypeOfSubstitution: () => 0, GetRemFromMark: () => ''
        }
    });
    const q = page.q;
    const state = q.NewQuizState(0);
    state.user = { name: 'Marie', email: 'marie@example.org', fields: [] };
    state.startTime = Date.now() - 65000;
    state.endTime = Date.now();
    const choice = new q.Question(q.QMAKE_MULTIANS, 1, 2);
    choice.answers.push(new q.Answer(1, 1, 1, 0, ''), new q.Answer(0, -1, 1, 0, ''));
    state.results[0] = q.EvaluateQuestion(choice);
    q.SaveQuizState(state);
    return page;
}

const sent = () => Promise.resolve({ ok: true });
const settle = () => new Promise(resolve => setImmediate(resolve));

test('only the levels QMAKE_SEND_NODEJS and QMAKE_SEND_NODEJS_LOCAL send, once even if the page opens again', async () => {
    for (const level of ['QMAKE_NO_SAVE', 'QMAKE_SEND_WEBAPP', 'QMAKE_SEND_NODEJS', 'QMAKE_SEND_NODEJS_LOCAL']) {
        const page = resultsPage(level, sent);
        page.q.ShowResults();
        await settle();
        page.q.ShowResults();
        await settle();
        assert.strictEqual(page.posts.length, level.startsWith('QMAKE_SEND_NODEJS') ? 1 : 0, level);
        assert.deepStrictEqual(page.shown.filter(s => s === '#idSendError'), [], level);
    }
});

test('the post carries the header, the user, the marks and each answer as the program reads them', async () => {
    const page = resultsPage('QMAKE_SEND_NODEJS', sent);
    page.q.ShowResults();
    const { url, body } = page.posts[0];
    assert.strictEqual(url, 'http://localhost:3313/saveresult');
    assert.strictEqual(body.SaveMode, 'QMAKE_SEND_NODEJS');
    assert.deepStrictEqual(body.Header,
        { Name: 'capitales', Title: 'Les capitales', Author: 'Jean', Argument: 'Geographie', Duration: 0, NumOfQuestions: 3 });
    assert.deepStrictEqual([body.UserName, body.UserInfo, body.FinalMark, body.HighestMark, body.ElapsedTime],
        ['Marie', 'marie@example.org', 3, 10, 65]);
    assert.deepStrictEqual([body.NumCorrectAnswers, body.NumWrongAnswers, body.NumNotAnswered], [1, 0, 2]);
    assert.match(body.DateCompleted, /^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d$/);
    assert.strictEqual(body.Answers.length, 3);
    assert.deepStrictEqual([body.Answers[0].QuestNum, body.Answers[0].TypeOfQuest, body.Answers[0].SelectedAnswers, body.Answers[0].CorrectedAnswers,
        body.Answers[0].Valid], [1, 1, '1 ; 0', '1 ; 0', 1]);
    assert.deepStrictEqual([body.Answers[2].QuestNum, body.Answers[2].Valid, body.Answers[2].SelectedAnswers], [3, 0, '']);
    assert.deepStrictEqual(body.Revision, { Report: '<div id="resultPanelId"></div>', Charset: 'UTF-8', Language: 'fr' });
});

test('server not reached: the page says so and the next opening sends again', async () => {
    const page = resultsPage('QMAKE_SEND_NODEJS_LOCAL', () => Promise.reject(new TypeError('Failed to fetch')));
    page.q.ShowResults();
    await settle();
    assert.deepStrictEqual(page.shown.filter(s => s === '#idSendError'), ['#idSendError']);
    page.q.ShowResults();
    assert.strictEqual(page.posts.length, 2);
});
