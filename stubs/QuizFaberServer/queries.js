// Stand-in for QuizFaber's local results server (the maker's server is not in the repo), written from
// the program's calls: the queries behind each request, with the names and the date formats that the
// program's classes read (QuizOnDb, QmakeQuizAbstract, QmakeQuizResults, QmakeResultDetails).
// Tables: QuizResults (also written by the program, QmakeDBManager.SaveQuizResults) and QuizResultsInfo
// beside it, see 003_QuizFaber/runtime/database/DB_QF_CreateTables.MySQL.sql.
const { MAX_RESULTS } = require('./definitions');

const FROM = 'QuizResults r LEFT JOIN QuizResultsInfo i ON i.RS_ID = r.RS_ID';

// QmakeQuizResults: le date come "dd/MM/yyyy HH:mm" (IsoDateTimeConverter di QmakeQuizReport.ReadQuizResults)
const RESULT_COLUMNS = `r.RS_ID AS Id, r.QuizName, r.Title, r.UserName, r.UserLogin, r.UserInfo,
    DATE_FORMAT(r.DateCompleted, '%d/%m/%Y %H:%i') AS DateCompleted, DATE_FORMAT(r.DateReceived, '%d/%m/%Y %H:%i') AS DateReceived,
    IFNULL(r.ElapsedTime, 0) AS ElapsedTime, IFNULL(r.FinalMark, 0) AS FinalMark, r.FinalPoints,
    IFNULL(r.NumCorrectAnswers, 0) AS NumCorrectAnswers, IFNULL(r.NumWrongAnswers, 0) AS NumWrongAnswers,
    r.NumNotValutated, r.NumNotAnswered, i.Author, i.Argument, IFNULL(i.NumOfQuestions, 0) AS NumOfQuestions,
    IFNULL(i.Duration, 0) AS Duration, IFNULL(i.HighestMark, 0) AS HighestMark, IFNULL(i.LowestMark, 0) AS LowestMark,
    IFNULL(i.NumOfRetake, 0) AS NumOfRetake`;

// "yyyy/MM/dd-HH:mm:ss" del programma (i separatori seguono la sua cultura) -> "yyyy-MM-dd HH:mm:ss"
function sqlDate(text, fallback) {
    const d = /^(\d{4})\D(\d\d)\D(\d\d)\D(\d\d)\D(\d\d)\D(\d\d)$/.exec(text || '');
    return d ? `${d[1]}-${d[2]}-${d[3]} ${d[4]}:${d[5]}:${d[6]}` : fallback;
}

function contains(text) {
    return '%' + String(text || '').replace(/[\\%_]/g, '\\$&') + '%';
}

function toResult(row) {
    const { QuizName, Title, Author, Argument, NumOfQuestions, Duration, ...result } = row;
    result.Header = { Name: QuizName, Title, Author, Argument, Duration, NumOfQuestions };
    return result;
}

// /gettitles: i quiz del database (QuizOnDb)
function getTitles(pool) {
    return pool.query(`SELECT QZ_ID AS Id, Quizname AS Name, Title,
        DATE_FORMAT(COALESCE(DateModified, DateCreated, NOW()), '%Y-%m-%dT%H:%i:%s') AS DateModified FROM Quizzes ORDER BY Title`);
}

// /getresultsabstract: un riassunto per risultato (QmakeQuizAbstract), titolo come in QmakeQuizReport.ImportLog
function getAbstracts(pool) {
    return pool.query(`SELECT r.RS_ID AS ID, CONCAT(IFNULL(r.QuizName, ''), ' - ', IFNULL(r.Title, '')) AS Title, r.UserName AS User,
        DATE_FORMAT(r.DateCompleted, '%Y-%m-%dT%H:%i:%s') AS Date, DATE_FORMAT(r.DateCompleted, '%d/%m/%Y %H:%i') AS DateStr,
        IFNULL(r.FinalMark, 0) AS Mark, r.FinalPoints AS Points FROM QuizResults r ORDER BY r.DateCompleted DESC LIMIT ${MAX_RESULTS}`);
}

// /getresults?title&user&fromDate&toDate&fromMark&toMark&top (QmakeSearchResultParams); title: a part of the title or of the
// quiz name, or an entry of the search dialog's list ("name - title", the abstracts' title)
async function searchResults(pool, q) {
    const top = Math.min(parseInt(q.top, 10) || MAX_RESULTS, MAX_RESULTS);
    const rows = await pool.query(`SELECT ${RESULT_COLUMNS} FROM ${FROM}
        WHERE (IFNULL(r.Title, '') LIKE ? OR IFNULL(r.QuizName, '') LIKE ? OR CONCAT(IFNULL(r.QuizName, ''), ' - ', IFNULL(r.Title, '')) = ?) AND (IFNULL(r.UserName, '') LIKE ? OR IFNULL(r.UserLogin, '') LIKE ?)
        AND r.DateCompleted BETWEEN ? AND ? AND IFNULL(r.FinalMark, 0) BETWEEN ? AND ?
        ORDER BY r.DateReceived DESC, r.RS_ID DESC LIMIT ?`,
        [contains(q.title), contains(q.title), String(q.title || ''), contains(q.user), contains(q.user),
            sqlDate(q.fromDate, '1000-01-01 00:00:00'), sqlDate(q.toDate, '9999-12-31 23:59:59'),
            parseFloat(q.fromMark) || 0, isNaN(parseFloat(q.toMark)) ? Number.MAX_VALUE : parseFloat(q.toMark), top]);
    return rows.map(toResult);
}

// /getresultdetails?id: {Answers, Revision} (QmakeResultDetails), null se il risultato non c'e'
async function getResultDetails(pool, id) {
    const rows = await pool.query(`SELECT r.Answers, i.Revision FROM ${FROM} WHERE r.RS_ID = ?`, [id]);
    if (rows.length === 0) return null;
    return { Answers: JSON.parse(rows[0].Answers || '[]'), Revision: rows[0].Revision ? JSON.parse(rows[0].Revision) : null };
}

// risultato inviato dal quiz: una riga in QuizResults (come SaveQuizResults) e il resto in QuizResultsInfo
async function saveResult(pool, r) {
    const conn = await pool.getConnection();
    try {
        await conn.beginTransaction();
        const res = await conn.query(`INSERT INTO QuizResults (QuizName, Title, UserName, UserLogin, UserInfo, DateCompleted, DateReceived,
            ElapsedTime, FinalMark, FinalPoints, NumCorrectAnswers, NumWrongAnswers, NumNotValutated, NumNotAnswered, Answers)
            VALUES (?, ?, ?, ?, ?, ?, NOW(), ?, ?, ?, ?, ?, ?, ?, ?)`,
            [r.Header.Name, r.Header.Title, r.UserName, r.UserLogin, r.UserInfo, r.DateCompleted, r.ElapsedTime, r.FinalMark,
                r.FinalPoints, r.NumCorrectAnswers, r.NumWrongAnswers, r.NumNotValutated, r.NumNotAnswered, JSON.stringify(r.Answers)]);
        await conn.query(`INSERT INTO QuizResultsInfo (RS_ID, Author, Argument, NumOfQuestions, Duration, HighestMark, LowestMark,
            NumOfRetake, Revision) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?)`,
            [res.insertId, r.Header.Author, r.Header.Argument, r.Header.NumOfQuestions, r.Header.Duration, r.HighestMark,
                r.LowestMark, r.NumOfRetake, r.Revision ? JSON.stringify(r.Revision) : null]);
        await conn.commit();
        return res.insertId;
    } catch (e) {
        await conn.rollback();
        throw e;
    } finally {
        conn.release();
    }
}

module.exports = { getTitles, getAbstracts, searchResults, getResultDetails, saveResult };
