// The local results server (stubs/QuizFaberServer) on the MariaDB of .ci/run (database quizfaber_test, user quizfaber):
// a result posted by the quiz is found by the program's search filters, its details read back; a result of a
// QMAKE_SEND_NODEJS_LOCAL quiz is also appended to the log file that QmakeQuizResults.ImportLog reads.
const test = require('node:test');
const assert = require('node:assert');
const fs = require('fs');
const net = require('net');
const os = require('os');
const path = require('path');
const { spawn } = require('child_process');

const SERVER = path.join(__dirname, '..', '..', 'stubs', 'QuizFaberServer');
const db = require(path.join(SERVER, 'db'));
const CONF = { dbHost: 'localhost', dbUser: 'quizfaber', dbPassword: 'quizfaber', dbName: 'quizfaber_test', dbPath: '', useSession: false };
const NAME = 'capitales' + Date.now();
const TITLE = 'Les capitales ' + Date.now();
let folder, server, base;

function freePort() {
    return new Promise(resolve => {
        const s = net.createServer().listen(0, () => {
            const port = s.address().port;
            s.close(() => resolve(port));
        });
    });
}

// the server as QmakeNodeJS.Start runs it: "node quizfaber.js <port> debug" in the folder of db.conf
test.before(async () => {
    folder = fs.mkdtempSync(path.join(os.tmpdir(), 'qf_server_'));
    fs.writeFileSync(path.join(folder, 'db.conf'), JSON.stringify(CONF));
    const port = await freePort();
    base = 'http://localhost:' + port;
    server = spawn(process.execPath, [path.join(SERVER, 'quizfaber.js'), String(port), 'debug'], { cwd: folder, stdio: 'inherit' });
    for (let i = 0; i < 100; i++) {
        if (await fetch(base + '/').then(r => r.ok, () => false)) return;
        await new Promise(resolve => setTimeout(resolve, 100));
    }
    throw new Error('server not started');
});

test.after(async () => {
    server.kill();
    const pool = db.createPool(CONF);
    await pool.query('DELETE i FROM QuizResultsInfo i JOIN QuizResults r ON r.RS_ID = i.RS_ID WHERE r.QuizName = ?', [NAME]);
    await pool.query('DELETE FROM QuizResults WHERE QuizName = ?', [NAME]);
    await pool.end();
    fs.rmSync(folder, { recursive: true, force: true });
});

// a result as the quiz posts it (002_Qmake/runtime/scripts/results.js, GetResultToSend)
function result(mode, user, date, mark) {
    return {
        SaveMode: mode, UserName: user, UserLogin: '', UserInfo: user + '@example.org', DateCompleted: date, ElapsedTime: 95,
        Header: { Name: NAME, Title: TITLE, Author: 'Jean Dupont', Argument: 'Geographie', Duration: 600, NumOfQuestions: 2 },
        HighestMark: 10, LowestMark: 0, FinalMark: mark, FinalPoints: 1.5, NumCorrectAnswers: 1, NumWrongAnswers: 0,
        NumNotValutated: 1, NumNotAnswered: 0, NumOfRetake: 0,
        Answers: [
            { QuestNum: 1, TypeOfQuest: 1, ShortTextQuestion: 'Capitale de la France ?', SelectedAnswers: '1 ; 0', CorrectedAnswers: '1 ; 0',
                Weight: 1, Valid: 1, Score: 1, MinScore: 0, MaxScore: 1, Points: 1 },
            { QuestNum: 2, TypeOfQuest: 3, ShortTextQuestion: 'Decrivez Paris', SelectedAnswers: 'Grande ville\tbelle', CorrectedAnswers: '',
                Weight: 0, Valid: 2, Score: 0, MinScore: 0, MaxScore: 0, Points: 0.5 }
        ],
        Revision: { Report: '<div id="resultPanelId">' + user + '</div>', Charset: 'UTF-8', Language: 'fr' }
    };
}

function post(body) {
    return fetch(base + '/saveresult', { method: 'POST', headers: { 'Content-Type': 'application/json' }, body: JSON.stringify(body) });
}

async function get(pathAndQuery) {
    const response = await fetch(base + pathAndQuery);
    assert.strictEqual(response.status, 200, pathAndQuery);
    return response.json();
}

// the query of QmakeQuizReport.ReadQuizResults: every filter, dates as "yyyy/MM/dd-HH:mm:ss"
function search(filters) {
    const q = Object.assign({ title: TITLE, fromDate: '2000/01/01-00:00:00', toDate: '2099/12/31-23:59:59', fromMark: 0, toMark: 10, top: 1000 }, filters);
    return get('/getresults?' + new URLSearchParams(q));
}

test('results posted by the quiz are found by title, user, dates, marks and top', async () => {
    assert.strictEqual((await post(result('QMAKE_SEND_NODEJS', 'Alice Martin', '2021-03-04 10:20:30', 4))).status, 200);
    assert.strictEqual((await post(result('QMAKE_SEND_NODEJS', 'Bruno Petit', '2021-03-05 11:00:00', 8))).status, 200);

    assert.deepStrictEqual((await search({})).map(r => r.UserName).sort(), ['Alice Martin', 'Bruno Petit']);
    assert.deepStrictEqual((await search({ title: NAME })).length, 2);
    assert.deepStrictEqual((await search({ title: 'no such quiz ' + Date.now() })), []);
    const [alice] = await search({ user: 'Alice' });
    assert.deepStrictEqual([alice.UserName, alice.UserInfo, alice.FinalMark, alice.FinalPoints, alice.HighestMark, alice.ElapsedTime],
        ['Alice Martin', 'Alice Martin@example.org', 4, 1.5, 10, 95]);
    assert.deepStrictEqual(alice.Header, { Name: NAME, Title: TITLE, Author: 'Jean Dupont', Argument: 'Geographie', Duration: 600, NumOfQuestions: 2 });
    assert.strictEqual(alice.DateCompleted, '04/03/2021 10:20');
    assert.match(alice.DateReceived, /^\d\d\/\d\d\/\d{4} \d\d:\d\d$/);
    assert.deepStrictEqual((await search({ fromMark: 5 })).map(r => r.UserName), ['Bruno Petit']);
    assert.deepStrictEqual((await search({ toMark: 5 })).map(r => r.UserName), ['Alice Martin']);
    assert.deepStrictEqual((await search({ fromDate: '2021/03/05-00:00:00' })).map(r => r.UserName), ['Bruno Petit']);
    assert.deepStrictEqual((await search({ toDate: '2021/03/04-23:59:59' })).map(r => r.UserName), ['Alice Martin']);
    assert.deepStrictEqual((await search({ top: 1 })).length, 1);

    const abstracts = (await get('/getresultsabstract')).filter(a => a.Title === NAME + ' - ' + TITLE);
    assert.deepStrictEqual(abstracts.map(a => [a.User, a.Mark, a.Date]).sort(),
        [['Alice Martin', 4, '2021-03-04T10:20:30'], ['Bruno Petit', 8, '2021-03-05T11:00:00']]);
});

test('the details of a result: its answers and its results page; an unknown result is not found', async () => {
    const id = (await (await post(result('QMAKE_SEND_NODEJS', 'Chloe Blanc', '2021-04-01 09:00:00', 6))).json()).Id;
    const details = await get('/getresultdetails?id=' + id);
    assert.deepStrictEqual(details.Answers.map(a => [a.Id, a.QuestNum, a.TypeOfQuest, a.SelectedAnswers, a.Valid]),
        [[1, 1, 1, '1 ; 0', 1], [2, 2, 3, 'Grande ville\tbelle', 2]]);
    assert.deepStrictEqual(details.Revision, { Report: '<div id="resultPanelId">Chloe Blanc</div>', Charset: 'UTF-8', Language: 'fr' });
    assert.strictEqual((await fetch(base + '/getresultdetails?id=' + (id + 100000))).status, 404);
});

test('a result of a QMAKE_SEND_NODEJS_LOCAL quiz is appended to results/<quiz>.lqz as a log row of version 5', async () => {
    assert.strictEqual((await post(result('QMAKE_SEND_NODEJS_LOCAL', 'Denis Roux', '2021-05-06 07:08:09', 7.5))).status, 200);
    assert.strictEqual((await post(result('QMAKE_SEND_NODEJS_LOCAL', 'Emma Noir', '2021-05-07 10:00:00', 9))).status, 200);
    const rows = fs.readFileSync(path.join(folder, 'results', NAME + '.lqz'), 'utf8').split('\n');
    assert.deepStrictEqual(rows[0].split('\t'), ['5', '0', NAME, encodeURIComponent(TITLE), ',Denis%20Roux', '06-05-2021 07:08:09', '2', '10',
        '600', '95', '1', '0', '1', '7.5', '1.5', 'Jean%20Dupont', 'Geographie', '1', '1', '1%20%3B%200', '1/1', '1', '3', '0',
        'Grande%20ville%09belle', '']);
    assert.match(rows[1], /^5\t0\t.*\t,Emma%20Noir\t07-05-2021 10:00:00\t/);
    assert.deepStrictEqual(rows.slice(2), ['']);
    assert.strictEqual((await search({ user: 'Denis' })).length, 1);
});

test('the quiz may post from a file:// page; an unknown saving level is refused; the log is debug.log', async () => {
    const preflight = await fetch(base + '/saveresult', { method: 'OPTIONS', headers: { Origin: 'null', 'Access-Control-Request-Method': 'POST' } });
    assert.strictEqual(preflight.status, 204);
    assert.strictEqual(preflight.headers.get('access-control-allow-origin'), '*');
    assert.match(preflight.headers.get('access-control-allow-headers'), /Content-Type/);
    assert.strictEqual((await post(result('QMAKE_SEND_WEBAPP', 'Fanny Vert', '2021-05-07 10:00:00', 9))).status, 400);
    assert.ok(Array.isArray(await get('/gettitles')));
    assert.match(fs.readFileSync(path.join(folder, 'debug.log'), 'utf8'), /POST \/saveresult[\s\S]*ERROR POST \/saveresult: unknown saveQuizMode/);
});
