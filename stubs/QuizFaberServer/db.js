// Stand-in for QuizFaber's local results server (the maker's server is not in the repo), written from
// the program's calls: the MariaDB connection described by db.conf, the JSON that
// QmakeLocalServerSettings.WriteDbConfigFile writes ({dbHost, dbUser, dbPassword, dbName, dbPath, useSession}).
const fs = require('fs');
const path = require('path');
const mariadb = require('mariadb');
const { DB_CONFIG_FILE } = require('./definitions');

function readConfig(folder) {
    return JSON.parse(fs.readFileSync(path.join(folder, DB_CONFIG_FILE), 'utf8').replace(/^\uFEFF/, ''));
}

// dbPath (cartella di installazione di MariaDB su Windows) e useSession non servono al server
function createPool(conf) {
    return mariadb.createPool({
        host: conf.dbHost, user: conf.dbUser, password: conf.dbPassword, database: conf.dbName,
        connectionLimit: 5, bigIntAsNumber: true, insertIdAsNumber: true
    });
}

module.exports = { readConfig, createPool };
