// Stand-in for QuizFaber's local results server (the maker's server is not in the repo), written from
// the program's calls (QmakeNodeJS, QmakeLocalServerSettings, QmakeQuizReport) and the quiz runtime's post.
// Run as "node quizfaber.js <port> [debug]" (QmakeNodeJS.Start) in the folder where QmakeNodeJS.Configure
// copied it: reads db.conf there, writes debug.log there; the results of QMAKE_SEND_NODEJS_LOCAL quizzes
// also go to results/<quiz>.lqz there, in the log form that QmakeQuizResults.ImportLog reads.
const fs = require('fs');
const path = require('path');
const express = require('express');
const db = require('./db');
const queries = require('./queries');
const def = require('./definitions');

const folder = process.cwd();
const port = parseInt(process.argv[2], 10) || 3313;
const debug = process.argv[3] === 'debug';

function log(text) {
    fs.appendFileSync(path.join(folder, def.DEBUG_LOG_FILE), new Date().toISOString() + ' ' + text + '\n');
}

function fail(message, status) {
    return Object.assign(new Error(message), { status });
}

const str = v => (v === undefined || v === null ? '' : String(v));
const num = v => Number(v) || 0;
const pick = (o, names, conv) => Object.fromEntries(names.map(n => [n, conv((o || {})[n])]));
const pad = n => String(n).padStart(2, '0');

function localNow() {
    const d = new Date();
    return `${d.getFullYear()}-${pad(d.getMonth() + 1)}-${pad(d.getDate())} ${pad(d.getHours())}:${pad(d.getMinutes())}:${pad(d.getSeconds())}`;
}

// il risultato inviato dal quiz (scripts/results.js, SendResults), con i nomi di QmakeQuizResults
function normalize(b) {
    const r = Object.assign(pick(b, ['SaveMode', 'UserName', 'UserLogin', 'UserInfo'], str),
        pick(b, ['ElapsedTime', 'HighestMark', 'LowestMark', 'FinalMark', 'FinalPoints', 'NumCorrectAnswers', 'NumWrongAnswers',
            'NumNotValutated', 'NumNotAnswered', 'NumOfRetake'], num));
    r.Header = Object.assign(pick(b.Header, ['Name', 'Title', 'Author', 'Argument'], str), pick(b.Header, ['Duration', 'NumOfQuestions'], num));
    r.DateCompleted = /^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d$/.test(b.DateCompleted) ? b.DateCompleted : localNow();
    r.Answers = (Array.isArray(b.Answers) ? b.Answers : []).map(a => Object.assign(
        pick(a, ['ShortTextQuestion', 'SelectedAnswers', 'CorrectedAnswers'], str),
        pick(a, ['QuestNum', 'TypeOfQuest', 'Weight', 'Valid', 'Score', 'MinScore', 'MaxScore', 'Points'], num), { Id: num(a && a.QuestNum) }));
    r.Revision = b.Revision ? pick(b.Revision, ['Report', 'Charset', 'Language'], str) : null;
    return r;
}

// una riga del log versione 5, come QmakeQuizResults.GetLogRow (non cifrata: encrypt = 0)
function logRow(r) {
    const enc = s => encodeURIComponent(s);
    const [date, time] = r.DateCompleted.split(' ');
    const fields = [def.LOG_VERSION, 0, enc(r.Header.Name), enc(r.Header.Title), enc(r.UserLogin) + ',' + enc(r.UserName),
        date.split('-').reverse().join('-') + ' ' + time, r.Header.NumOfQuestions, r.HighestMark, r.Header.Duration, r.ElapsedTime,
        r.NumCorrectAnswers, r.NumWrongAnswers, r.NumNotValutated, r.FinalMark, r.FinalPoints, enc(r.Header.Author), enc(r.Header.Argument)];
    for (const a of r.Answers) {
        fields.push(a.TypeOfQuest, a.Weight, enc(a.SelectedAnswers));
        if (a.TypeOfQuest !== def.QMAKE_OPENANS) fields.push(Math.round(a.Score) + '/' + Math.round(a.MaxScore), a.Points);
    }
    return fields.join(def.LOG_SEPARATOR) + def.LOG_SEPARATOR + '\n';
}

async function saveResult(body) {
    const result = normalize(body);
    if (result.SaveMode !== def.SEND_NODEJS && result.SaveMode !== def.SEND_NODEJS_LOCAL)
        throw fail('unknown saveQuizMode: ' + result.SaveMode, 400);
    if (result.SaveMode === def.SEND_NODEJS_LOCAL) {
        const logFolder = path.join(folder, def.RESULTS_LOG_FOLDER);
        fs.mkdirSync(logFolder, { recursive: true });
        fs.appendFileSync(path.join(logFolder, (result.Header.Name.replace(/[\\/:*?"<>|\s]+/g, '_') || 'quiz') + '.lqz'), logRow(result));
    }
    return { Id: await queries.saveResult(pool, result) };
}

// risposta JSON di una richiesta: 404 se non c'e' niente, errori nel log
function answer(fn) {
    return async (req, res) => {
        try {
            const data = await fn(req);
            if (data === null) res.status(404).json({ error: 'not found' }); else res.json(data);
        } catch (e) {
            log('ERROR ' + req.method + ' ' + req.originalUrl + ': ' + e.message);
            res.status(e.status || 500).json({ error: e.message });
        }
    };
}

let pool;
try {
    pool = db.createPool(db.readConfig(folder));
} catch (e) {
    log('ERROR ' + def.DB_CONFIG_FILE + ': ' + e.message);
    process.exit(1);
}

const app = express();
// il quiz invia da una pagina file:// o da un altro indirizzo
app.use((req, res, next) => {
    res.set({ 'Access-Control-Allow-Origin': '*', 'Access-Control-Allow-Methods': 'GET, POST', 'Access-Control-Allow-Headers': 'Content-Type',
        'Access-Control-Allow-Private-Network': 'true' });
    if (debug) log(req.method + ' ' + req.originalUrl);
    if (req.method === 'OPTIONS') res.sendStatus(204); else next();
});
app.use(express.json({ limit: '10mb' }));

// the server's folder is under ~/.local on Linux: a path with a dot folder, which sendFile refuses unless allowed
app.get('/', (req, res) => res.sendFile(path.join(__dirname, 'home.html'), { dotfiles: 'allow' }));
app.get('/gettitles', answer(() => queries.getTitles(pool)));
app.get('/getresultsabstract', answer(() => queries.getAbstracts(pool)));
app.get('/getresults', answer(req => queries.searchResults(pool, req.query)));
app.get('/getresultdetails', answer(req => queries.getResultDetails(pool, parseInt(req.query.id, 10) || 0)));
app.post('/saveresult', answer(req => saveResult(req.body || {})));

app.listen(port, e => {
    if (e) {
        log('ERROR port ' + port + ': ' + e.message);
        process.exit(1);
    }
    log('QuizFaber server listening on port ' + port + (debug ? ' (debug)' : ''));
});
