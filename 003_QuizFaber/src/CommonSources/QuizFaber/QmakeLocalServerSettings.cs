/*
 * Holds the settings needed to run quizzes through a local web server backed by a MySQL-compatible
 * database, and drives the setup of that database. A settings object builds one instance each of
 * the web server info, the database connection info and the installed-database probe. The probe
 * either runs the mysql client for its version banner or inspects the running daemon process for
 * the database type and installation folder, and it keeps the last caught failure for callers to
 * read. Configuring the database runs the client with a script that creates the schema. Only when
 * the client's stderr shows no error does it serialize the connection info to db.conf under local
 * application data, and the existence of that file is what reports the database as configured.
 */
using Newtonsoft.Json;
using QuizFaber.Common.FileSystem;
using QuizFaber.Common.Processes;
using QuizFaber.Common.Utils;
using QuizFaber.Model.Quiz;
using QuizFaber.Utils;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace QuizFaber.LocalServer
{ 

    /// <summary>
    /// Class for store information of the local server.
    /// </summary>
    public class LocalServerInfo
    {
        /// <summary>
        /// Used only by the parameterless constructor; the host/port constructor takes its port
        /// from the caller.
        /// </summary>
        private const int DEFAULT_LOCAL_PORT_NUMBER = 3313;
        public const string DEFAULT_LOCAL_ADDRESS = "http://localhost";
        /// <summary>
        /// Fallback for NodeInstallationPath when no environment path mentions nodejs; it has no
        /// drive letter, so it resolves against the current drive.
        /// </summary>
        public const string NODEJS_INSTALLATION_PATH_DEFAULT = @"\Program Files\nodejs";

        /// <summary>
        /// Host name of the local web server.
        /// </summary>
        public string Host { get; set; }

        /// <summary>
        /// Port of the local web server.
        /// </summary>
        public int Port { get; set; }

        /// <summary>
        /// Installation path of the local web server (nodejs)
        /// </summary>
        public string NodeInstallationPath { get; set; }


        /// <summary>
        /// Resolves the machine's DNS name, the default port and the Node folder right away; the
        /// host/port constructor below leaves NodeInstallationPath null.
        /// </summary>
        public LocalServerInfo()
        {
            SetLocalHostName();
            this.Port = DEFAULT_LOCAL_PORT_NUMBER;
            this.NodeInstallationPath = GetNodejsInstallationPath();
        }

        public LocalServerInfo(string host, int port)
        {
            this.Host = host;
            this.Port = port;
        }

        /// <summary>
        /// Get the local host name of the computer. Default "http://localhost" if error.
        /// </summary>
        public void SetLocalHostName()
        {
            // Dns.GetHostName can throw; any exception falls back to the default address, so Host
            // is assigned either way. The fallback carries an http scheme while a DNS name does
            // not.
            try
            {
                this.Host = Dns.GetHostName();
            }
            catch
            {
                this.Host = DEFAULT_LOCAL_ADDRESS;
            }
        }


        /// <summary>
        /// Returns the first entry, in list order and with its original case, whose lower-cased
        /// text contains "nodejs". For example, ["C:\Windows", "D:\Tools\NodeJS\"] yields
        /// "D:\Tools\NodeJS\".
        /// </summary>
        private string GetNodejsInstallationPath()
        {
            List<string> envPaths = Utility.GetEnvironmentPaths();

            foreach (string path in envPaths)
            {
                if (path.ToLower().Contains("nodejs"))
                {
                    return path;
                }
            }

            return NODEJS_INSTALLATION_PATH_DEFAULT;
        }

    }

    /// <summary>
    /// Class for store information of the mysql 
    /// </summary>
    public class LocalDatabaseInfo
    {
        private const string DEFAULT_DB_LOCAL_ADDRESS = "localhost";
        private const string DB_ROOT_NAME = "root";
        public const string DEFAULT_DB_NAME = "quizfaber";
        public const string DB_INSTALLATION_PATH = @"C:\Program Files\MariaDB 10.5\";

        /// <summary>
        /// Host name of the database server.
        /// </summary>
        [JsonProperty("dbHost")]
        public string DbHostName { get; set; }

        /// <summary>
        /// User name for access to database.
        /// </summary>
        [JsonProperty("dbUser")]
        public string DbUserName { get; set; }

        /// <summary>
        /// Password for database.
        /// </summary>
        [JsonProperty("dbPassword")]
        public string DbPassword { get; set; }

        /// <summary>
        /// Name of QuizFaber database.
        /// </summary>
        [JsonProperty("dbName")]
        public string DbName { get; set; }

        /// <summary>
        /// Installation path of MariaDB or MySQL.
        /// </summary>
        [JsonProperty("dbPath")]
        public string DbInstallationPath { get; set; }
        
        /// <summary>
        /// Serialized as "useSession" in db.conf with the other properties; the constructor sets it
        /// to false.
        /// </summary>
        [JsonProperty("useSession")]
        public bool UseSession { get; set; }

        public LocalDatabaseInfo()
        {
            this.DbHostName = DEFAULT_DB_LOCAL_ADDRESS;
            this.DbName = DEFAULT_DB_NAME;
            this.DbUserName = DB_ROOT_NAME;
            this.DbPassword = "";
            this.UseSession = false;

            // Under Mono the folder stays empty; ConfigureMariaDb's Mono branch runs a bare
            // "mysql" and never builds a bin path from it.
            if (!Utility.IsRunningOnMono())
                this.DbInstallationPath = DB_INSTALLATION_PATH;
            else
                this.DbInstallationPath = "";
        }
    }


    /// <summary>
    /// Probes the installed database server for its type, installation folder and client version.
    /// Each public probe clears the previous error first, and a caught exception's message and full
    /// text are then exposed through ErrorMsg, ErrorDescription and HasError.
    /// </summary>
    public class QmakeMySQL
    {
        public const string MARIADB_WEB_SITE = "https://mariadb.org/";

        private string _ErrorMsg;
        private string _ErrorDescr;
        
        public MySQLType Type { get; set; }
        /// <summary>
        /// Read by GetMySQLVersion to locate the client, and overwritten by GetMySQLDaemonInfo, so
        /// the daemon probe must run first if the folder should come from the running process.
        /// </summary>
        public string InstallationPath { get; set; }
        


        // Methods

        public QmakeMySQL()
        {
            this._ErrorMsg = null;
            this._ErrorDescr = null;
            this.Type = MySQLType.MariaDB;
            this.InstallationPath = LocalDatabaseInfo.DB_INSTALLATION_PATH;
        }

        /// <summary>
        /// Get the version of MySQL.
        /// Execute mysql -V
        /// </summary>
        /// <returns>MySQL version.</returns>
        public string GetMySQLVersion()
        {
            // Cleared so that HasError reflects only this call.
            _ErrorMsg = null;
            _ErrorDescr = null;

            string stderr, stdout;
            string mysqlExe = "mysql";

            // On Windows the client is run from bin under InstallationPath, wrapped in double
            // quotes because the default folder contains spaces.
            if (!Utility.IsRunningOnMono())
            {
                string mysqlPath = Path.Combine(this.InstallationPath, "bin", "mysql");
                mysqlExe = "\"" + mysqlPath + "\"";
            }

            try
            {
                ProcessHelper.RunExecutableAndGetOutput(mysqlExe, "-V", null, out stdout, out stderr);
                // The banner is parsed only when stderr has text and stdout is empty; any other
                // combination is logged as a missing install and ends with "".
                if (!string.IsNullOrEmpty(stderr) && string.IsNullOrEmpty(stdout))
                {
                    LOGS.WriteLine("Output of 'mysql -V' : " + stderr);
                    string version = ParseMySQLVersion(stderr);
                    LOGS.WriteLine("MySQL version : " + version);
                    return version;
                }
                else
                    LOGS.WriteError("MySQL not installed or incorrect path : " + this.InstallationPath);
            }
            catch (Exception ex)
            {
                this._ErrorMsg = ex.Message;
                this._ErrorDescr = ex.ToString();
            }

            // Every failure path, logged or caught, returns the empty string.
            return "";
        }

        /// <summary>
        /// Get mysqld demon info.
        /// </summary>
        /// <returns>True if mysqld is running.</returns>
        public bool GetMySQLDaemonInfo()
        {
            bool res = false;
            _ErrorMsg = null;
            _ErrorDescr = null;

            // Cleared first, so when no daemon is found they read Unknown and "".
            this.Type = MySQLType.Unknown;
            this.InstallationPath = "";

            try
            {
                string stdout;

                // MariaDB 10.5+ on Linux runs as mariadbd
                if (ProcessHelper.CheckProcessRunning("mysqld", out stdout) || ProcessHelper.CheckProcessRunning("mariadbd", out stdout))
                {
                    // On Windows the process command line returned in stdout is parsed for the
                    // folder; under Mono finding either process is enough, and Type stays Unknown.
                    if (!Utility.IsRunningOnMono())
                        res = ParseMysqldArgument(stdout);
                    else
                        res = true;
                }

            }
            catch (Exception ex)
            {
                LOGS.WriteError(ex);
                this._ErrorMsg = ex.Message;
                this._ErrorDescr = ex.ToString();
            }

            return res;
        }


        /// <summary>
        /// Text containing "mysql", tested first, sets MySQL; otherwise text containing "mariadb"
        /// sets MariaDB. In both cases the type is set only if a bin folder is found. Null or empty
        /// text counts as success with the default folder and leaves Type unchanged.
        /// </summary>
        private bool ParseMysqldArgument(string commandArgument)
        {
            bool res = false;

            if (!string.IsNullOrEmpty(commandArgument))
            {
                if (commandArgument.ToLower().Contains("mysql"))
                {
                    this.InstallationPath = ParseDatabasePath(commandArgument);
                    if (!string.IsNullOrEmpty(this.InstallationPath))
                    {
                        res = true;
                        this.Type = MySQLType.MySQL;
                    }
                }
                else if (commandArgument.ToLower().Contains("mariadb"))
                {
                    this.InstallationPath = ParseDatabasePath(commandArgument);
                    if (!string.IsNullOrEmpty(this.InstallationPath))
                    {
                        res = true;
                        this.Type = MySQLType.MariaDB;
                    }
                }
            }
            else
            {
                this.InstallationPath = LocalDatabaseInfo.DB_INSTALLATION_PATH;
                res = true;
            }

            return res;
        }

        private string ParseDatabasePath(string commandArgument)
        {

            // The match is case-sensitive on Windows separators, and pos > 0 rejects both "not
            // found" and a match at index 0.
            int pos = commandArgument.IndexOf(@"\bin\");

            if (pos > 0)
            {
                // Keeps the backslash before "bin". For example, "\"C:\DB\bin\mysqld.exe\"" has
                // pos 5, giving "\"C:\DB\", and stripping the quote leaves "C:\DB\".
                string path = commandArgument.Substring(0, pos + 1);
                if (path.StartsWith("\""))
                    path = path.Substring(1);

                return path;
            }

            return null;
        }

        private string ParseMySQLVersion(string stdout)
        {

            // Trace for "mysql Ver 1.2 Distrib": pos1 is 6 and pos2 is 14, so Substring(10, 4) is
            // "1.2 ", which trims to "1.2". A missing marker gives "".
            int pos1 = stdout.IndexOf("Ver ");
            int pos2 = stdout.IndexOf("Distrib");

            if (pos1 > 0 && pos2 > 0)
            {
                return stdout.Substring(pos1 + 4, pos2 - pos1 - 4).Trim();
            }

            return "";
        }

        public string ErrorMsg { get { return _ErrorMsg; } }

        public string ErrorDescription { get { return _ErrorDescr; } }

        /// <summary>
        /// True only after a caught exception; the logged non-exception failure in GetMySQLVersion
        /// leaves it false.
        /// </summary>
        public bool HasError { get { return !string.IsNullOrEmpty(_ErrorMsg); } }

    }


    /// <summary>
    /// Class for local web server settings info.
    /// </summary>
    public class QmakeLocalServerSettings : IServerUrl 
    {
        private const string DB_CONFIG_FILE = "db.conf";        
        private const string SQL_SCRIPT_FILENAME = "DB_QF_CreateTables.MySQL.sql";

        /// <summary>
        /// {0} is the database name with backticks doubled, {1} the script folder and {2} the
        /// script name. The command creates the database if missing, selects it and runs the schema
        /// script.
        /// </summary>
        private const string CMD_EXECUTE = "CREATE DATABASE IF NOT EXISTS `{0}`; USE `{0}`; SOURCE {1}/{2};";
        /// <summary>
        /// Host, user and SQL are quoted by the caller; no password slot exists in either template.
        /// </summary>
        private const string CMD_CONFIGURE_MARIADB_WIN = "--host={0} --user={1} --execute={2}";
        private const string CMD_CONFIGURE_MARIADB_LINUX = "--host={0} --user={1} --execute={2}";

        /// <summary>
        /// Information of the local web server.
        /// </summary>
        public LocalServerInfo ServerInfo { get; set; }

        /// <summary>
        /// Information of the database server.
        /// </summary>
        public LocalDatabaseInfo DbInfo { get; set; }

        /// <summary>
        /// Information of the MySQL installed.
        /// </summary>
        public QmakeMySQL MySQLInfo { get; set; }


        /// <summary>
        /// Each settings object owns fresh instances, so constructing it already resolves the DNS
        /// host and the Node folder.
        /// </summary>
        public QmakeLocalServerSettings()
        {
            ServerInfo = new LocalServerInfo();
            DbInfo = new LocalDatabaseInfo();
            MySQLInfo = new QmakeMySQL();
        }


        /// <summary>
        /// Get the URL of the Quizfaber local web server.
        /// </summary>
        public string GetWebAddress(string path = null, List<Tuple<string, string>> getParameters = null)
        {
            // Host and Port come from ServerInfo, with the default address passed alongside; path
            // and query pairs are forwarded as given.
            return Utility.ComponeURL(this.ServerInfo.Host, this.ServerInfo.Port, LocalServerInfo.DEFAULT_LOCAL_ADDRESS, path, getParameters);
        }

        /// <summary>
        /// Write the db.conf file in the QuizFaber local data directory (Local Application Data).
        /// </summary>
        public bool WriteDbConfigFile()
        {
            try
            {
                string dataPath = EnvironmentDirectory.GetLocalApplicationData();
                // The folder is <local app data>/QuizFaber/Node.js. ExistDbConfigFile and
                // DeleteDbConfigFile rebuild the same path, so a change here must be repeated
                // there.
                dataPath = System.IO.Path.Combine(dataPath, "QuizFaber", "Node.js");

                if (!Directory.Exists(dataPath))
                    Directory.CreateDirectory(dataPath);

                string dbConfigFile = Path.Combine(dataPath, DB_CONFIG_FILE);

                // Keys follow the JsonProperty names; for example DbHostName is written as
                // "dbHost".
                string json = JsonConvert.SerializeObject(this.DbInfo, Formatting.Indented);
                // Replaces any existing db.conf.
                File.WriteAllText(dbConfigFile, json);

                return true;
            }
            catch (Exception ex)
            {
                LOGS.WriteError(ex);
            }

            return false;
        }

        /// <summary>
        /// Configured means only that db.conf exists; its contents are not checked.
        /// </summary>
        public bool IsDBConfigured { get { return ExistDbConfigFile(); } }

        /// <summary>
        /// Test if the db.conf file exsist.
        /// </summary>
        public bool ExistDbConfigFile()
        {
            try
            {
                string dataPath = EnvironmentDirectory.GetLocalApplicationData();
                dataPath = System.IO.Path.Combine(dataPath, "QuizFaber", "Node.js");
                string dbConfigFile = Path.Combine(dataPath, DB_CONFIG_FILE);

                return File.Exists(dbConfigFile);
            }
            catch (Exception) { }

            // Any exception reads as "not configured".
            return false;
        }

        public void DeleteDbConfigFile()
        {
            try
            {
                string dataPath = EnvironmentDirectory.GetLocalApplicationData();
                dataPath = System.IO.Path.Combine(dataPath, "QuizFaber", "Node.js");
                string dbConfigFile = Path.Combine(dataPath, DB_CONFIG_FILE);

                // File.Delete does nothing when the file is absent, and any other failure is
                // swallowed.
                File.Delete(dbConfigFile);

            }
            catch (Exception) { }
        }


        /// <summary>
        /// Configure MariaDB after the installation
        /// </summary>
        public bool ConfigureMariaDb(out string stdError)
        {
            // https://mariadb.com/kb/en/basic-mariadb-commands/

            try
            {
                LOGS.WriteLine("Configure database");

                // The script folder sits beside the executable, and backslashes become "/" to
                // match the separator joined in SOURCE. For example, "C:\App\database" gives
                // SOURCE C:/App/database/DB_QF_CreateTables.MySQL.sql.
                string dbSqlScriptPath = System.IO.Path.Combine(QuizFaber.Utils.WinUtility.GetExecutablePath(), "database");
                dbSqlScriptPath = dbSqlScriptPath.Replace(@"\", "/");

                string dataDirPath = System.IO.Path.Combine(this.DbInfo.DbInstallationPath, "Data");
                string binDirPath = Path.Combine(this.DbInfo.DbInstallationPath, "Bin");
                // Doubling backticks keeps a name such as a`b as one quoted identifier, `a``b`.
                string sqlCmd = string.Format(CMD_EXECUTE, this.DbInfo.DbName.Replace("`", "``"), dbSqlScriptPath, SQL_SCRIPT_FILENAME);

                string arg;
                string stdOutput;

                // la password passa a mysql nell'ambiente (MYSQL_PWD), non sulla riga di comando
                Dictionary<string, string> environment = new Dictionary<string, string>();
                // The client reads MYSQL_PWD from its environment, so the password stays out of
                // arg, which is logged below.
                environment["MYSQL_PWD"] = this.DbInfo.DbPassword;

                if (!Utility.IsRunningOnMono())
                {
                    // MYSQL_HOME points the Windows client at the Data folder when it looks for
                    // its option file.
                    environment["MYSQL_HOME"] = dataDirPath;
                    arg = string.Format(CMD_CONFIGURE_MARIADB_WIN, ProcessHelper.Quote(this.DbInfo.DbHostName),
                                                                   ProcessHelper.Quote(this.DbInfo.DbUserName),
                                                                   ProcessHelper.Quote(sqlCmd));

                    LOGS.WriteLine("Cmd argument : " + arg);

                    // A false return from the runner ends the method with false before db.conf is
                    // written.
                    if (!ProcessHelper.RunExecutableAndGetOutput(Path.Combine(binDirPath, "mysql.exe"), arg, null, environment, out stdError, out stdOutput))
                        return false;
                }
                else
                {
                    arg = string.Format(CMD_CONFIGURE_MARIADB_LINUX, ProcessHelper.Quote(this.DbInfo.DbHostName),
                                                                     ProcessHelper.Quote(this.DbInfo.DbUserName),
                                                                     ProcessHelper.Quote(sqlCmd));

                    LOGS.WriteLine("Cmd argument : " + arg);

                    if (!ProcessHelper.RunExecutableAndGetOutput("mysql", arg, null, environment, out stdError, out stdOutput))
                        return false;
                }

                // Logged at error level even when stderr is empty.
                LOGS.WriteError("stderr = " + stdError);

                // Writing the JSON file with the DB configuration inforation
                if (!stdError.ToLower().Contains("error"))
                    return WriteDbConfigFile();
            }
            catch (Exception ex)
            {
                // Keeps the out parameter assigned on exceptions, giving the caller the message
                // instead of the client's stderr.
                stdError = ex.Message;
                LOGS.WriteError(ex);
            }

            return false;
        }

    }
}
