/*
 * Manages a local Node.js app for QuizFaber: it resolves the node and npm executables from a
 * LocalServerInfo, prepares a per-user server folder, and starts, stops and probes the node
 * process that runs quizfaber.js. Every path-based member works on the one folder from
 * GetServerFolder, so Configure must have filled it (scripts copied, npm packages installed)
 * before Start, which refuses to run unless IsConfigured holds. ResetConfigure deletes what
 * Configure put there. HTTP helpers test a running server and read quiz titles as JSON, and most
 * public methods report failure by returning false while leaving text in the shared error fields
 * read through ErrorMsg, ErrorDescription and HasError.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

using Newtonsoft.Json;

using QuizFaber.Common;
using QuizFaber.Common.FileSystem;
using QuizFaber.Common.Processes;
using QuizFaber.Common.Utils;
using QuizFaber.Utils;
using QuizFaber.Utils.HttpClient;

namespace QuizFaber.LocalServer
{
    public class QmakeNodeJS
    {
        /// <summary>
        /// Link to the node.js web site
        /// </summary>
        public const string NODEJS_WEB_SITE = "http://nodejs.org/";

        /// <summary>
        /// Node.js main js file
        /// </summary>
        private const string NODEJS_MAIN_JS = "quizfaber.js";

        /// <summary>
        /// Node.js batch for run
        /// </summary>
        private const string NODEJS_BATCH_RUN = "run.bat";

        /// <summary>
        /// Node.js batch for debug
        /// </summary>
        private const string NODEJS_BATCH_DEBUG = "debug.bat";

        /// <summary>
        /// Node.js log file
        /// </summary>
        private const string NODEJS_LOG_FILE = "debug.log";

        /// <summary>
        /// Node.js package lock file
        /// </summary>
        private const string NODEJS_PACKAGE_LOCK_FILENAME = "package-lock.json";

        /// <summary>
        /// Github repository for download nodejs source
        /// </summary>
        public const string GITHUB_REPOSITORY_URL = "https://github.com/example-user/nodejsquizfaber.git";

        /// <summary>
        /// Quiz name and title GET url
        /// </summary>
        public const string PATH_GET_QUIZ_TITLE = "/gettitles";

        /// <summary>
        /// Last segment of the server folder path built by GetServerFolder.
        /// </summary>
        public const string NODEJS_APPDATA_SUBFOLDER = "Node.js";

        private LocalServerInfo serverInfo;

        /// <summary>
        /// InstallPackageNodeJs runs each entry as a separate npm call in the server folder, in
        /// array order; --save records the package in package.json.
        /// </summary>
        private string[] npmCommandArgs = {
            "install express --save",
            "install mariadb --save"
        };

        /// <summary>
        /// node.js files for QuizFaber
        /// </summary>
        private string[] jsFileName = {
            "quizfaber.js",
            "db.js",
            "definitions.js",
            "queries.js",
            "package.json",
            "home.html"
        };

        public QmakeNodeJS(LocalServerInfo serverInfo)
        {
            this.serverInfo = serverInfo;
        }

        /// <summary>
        /// Return executable path for node.js
        /// </summary>
        /// <param name="executableName"></param>
        /// <returns></returns>
        private string GetExecutable(string executableName)
        {
            // On Mono the bare name is returned, so lookup is left to the operating system instead
            // of NodeInstallationPath.
            if (Utility.IsRunningOnMono())
            {
                return executableName;
            }

            // Otherwise the full path is wrapped in double quotes so a folder with spaces stays
            // one token on a command line; for example "C:\Program Files\nodejs" and "node" give
            // "\"C:\Program Files\nodejs\node\"".
            return "\"" + System.IO.Path.Combine(serverInfo.NodeInstallationPath, executableName) + "\"";
        }

        /// <summary>
        /// Return executable path for npm
        /// </summary>
        /// <returns></returns>
        private string GetNpmExecutable()
        {
            return GetExecutable("npm");
        }

        /// <summary>
        /// Return executable path for node.js
        /// </summary>
        /// <returns></returns>
        private string GetNodejsExecutable()
        {
            return GetExecutable("node");
        }

        /// <summary>
        /// Return full path of directory for quizfaber js app
        /// </summary>
        /// <returns></returns>
        public string GetServerFolder()
        {
            // The folder sits under the local application data path from EnvironmentDirectory, in
            // QuizFaber\Node.js; scripts, packages, batch files and the log are all resolved
            // against it.
            return System.IO.Path.Combine(EnvironmentDirectory.GetLocalApplicationData(), "QuizFaber", NODEJS_APPDATA_SUBFOLDER);
        }

        /// <summary>
        /// Check if the node.js server is running
        /// </summary>
        public bool IsRunning
        {
            // Passes the process name node and NODEJS_MAIN_JS to ProcessHelper; Start and Exit use
            // the same pair, so all three agree on which process counts as the server.
            get { return QuizFaber.Common.Processes.ProcessHelper.CheckProcessRunningWithCmdLine("node", NODEJS_MAIN_JS); }
        }

        /// <summary>
        /// Install packages express and mariadb for node js
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private bool InstallPackageNodeJs(string path)
        {
            LOGS.WriteLine("Install package for node.js app, path : " + path);
            // Each argument string becomes its own npm invocation with the server folder as
            // working directory, express before mariadb.
            foreach (string cmdArg in npmCommandArgs)
            {
                LOGS.WriteLine("Execute : " + GetNpmExecutable() + " " + cmdArg);
                ProcessHelper.RunExecutable(GetNpmExecutable(), cmdArg, path, true, true);
            }

            return true;
        }

        /// <summary>
        /// Clear node.js js installation
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private void ClearNodeJsInstallation(string path)
        {
            try
            {
                LOGS.WriteLine("Clear QF node.js installation files and directories..");
                // The lock file goes first: IsConfigured and Configure treat it as the sign that
                // npm install has run, so removing it makes the next Configure reinstall packages
                // even if a later deletion fails.
                Utility.DeleteFile(System.IO.Path.Combine(path, NODEJS_PACKAGE_LOCK_FILENAME));
                foreach (string t in jsFileName)
                {
                    Utility.DeleteFile(System.IO.Path.Combine(path, t));
                }
                // Recursive delete of node_modules; if it throws, for example because the folder
                // does not exist, the catch only logs, and files removed above stay removed.
                System.IO.Directory.Delete(System.IO.Path.Combine(path, "node_modules"), true);
            }
            catch (Exception ex)
            {
                LOGS.WriteLine("Cannot clear QF node.js installation files and directories..");
                LOGS.WriteError(ex);
            }
        }

        /// <summary>
        /// Reset configuration of node.js app
        /// </summary>
        public void ResetConfigure()
        {
            string path = GetServerFolder();
            ClearNodeJsInstallation(path);
        }

        public bool IsNodeJsInstalled()
        {
            // Installed means a non-empty result from GetNodeJSVersion with no argument, so the
            // executable comes from serverInfo through GetExecutable.
            return !string.IsNullOrEmpty(GetNodeJSVersion());
        }

        public string GetNodeJSVersion(string installationPath = null)
        {
            try
            {
                string err, output, nodeExe;
                // A given installationPath is used directly, always quoted and without the Mono
                // branch of GetExecutable, so a folder other than serverInfo's can be probed.
                if (!string.IsNullOrEmpty(installationPath))
                {
                    nodeExe = "\"" + System.IO.Path.Combine(installationPath, "node") + "\"";
                }
                else
                {
                    nodeExe = GetNodejsExecutable();
                }

                LOGS.WriteLine("Execute : " + nodeExe + " -v");
                ProcessHelper.RunExecutableAndGetOutput(nodeExe, "-v", null, out output, out err);

                if (!string.IsNullOrEmpty(err) && string.IsNullOrEmpty(output))
                {
                    LOGS.WriteLine("Node.js version : " + err);
                    return err;
                }
                else
                {
                    LOGS.WriteError("Node.js not installed");
                }
            }
            catch (Exception ex)
            {
                // An exception only fills the error fields and falls through to return null, which
                // IsNodeJsInstalled reads the same way as a missing node.
                _ErrorMsg = ex.Message;
                _ErrorDescr = ex.ToString();
            }
            return null;
        }

        /// <summary>
        /// Check if server is actually configured
        /// </summary>
        public bool IsConfigured
        {
            get
            {
                string path = GetServerFolder();
                bool serverDirExists = System.IO.Directory.Exists(path);
                bool jsFileExists = System.IO.File.Exists(System.IO.Path.Combine(path, jsFileName[0]));
                bool packageLockFileExists = System.IO.File.Exists(System.IO.Path.Combine(path, NODEJS_PACKAGE_LOCK_FILENAME));
                // The non-short-circuit & evaluates all three checks; the result is true only when
                // the folder, quizfaber.js (jsFileName[0]) and package-lock.json all exist.
                return serverDirExists & jsFileExists & packageLockFileExists;
            }
        }

        /// <summary>
        /// Configuration before start node.js
        /// </summary>
        /// <returns></returns>
        public bool Configure()
        {
            try
            {
                // The js files are copied from the path WinUtility.GetExecutablePath returns.
                string sourceFilePath = WinUtility.GetExecutablePath();

                string path = GetServerFolder();
                // The three states are read once before any change, so each missing part is
                // repaired on its own and parts already present are left as they are.
                bool serverDirectoryExists = System.IO.Directory.Exists(path);
                bool jsFileExists = System.IO.File.Exists(System.IO.Path.Combine(path, jsFileName[0]));
                bool packageLockFileExists = System.IO.File.Exists(System.IO.Path.Combine(path, NODEJS_PACKAGE_LOCK_FILENAME));

                if (!serverDirectoryExists)
                {
                    LOGS.WriteLine("Create directory : " + path);
                    System.IO.Directory.CreateDirectory(path);
                }

                // Only quizfaber.js is tested, but when it is missing all six names in jsFileName
                // are copied, and the count CopyFiles returns must equal jsFileName.Length or
                // Configure fails.
                if (!jsFileExists)
                {
                    List<string> sourceFiles = new List<string>();
                    if (Utility.CopyFiles(jsFileName, sourceFilePath, path, sourceFiles) != jsFileName.Length)
                    {
                        _ErrorMsg = "Cannot copy js files in folder " + path;
                        LOGS.WriteError(_ErrorMsg);
                        return false;
                    }
                }

                // Packages are installed only when package-lock.json is absent; npm install writes
                // that file, so after a run IsConfigured can hold on the next check.
                if (!packageLockFileExists && !InstallPackageNodeJs(path))
                {
                    LOGS.WriteError("Cannot inizialize node.js app");
                    return false;
                }

                return true;

            }
            catch (Exception e)
            {
                LOGS.WriteError(e);
                _ErrorMsg = e.Message;
            }
            return false;
        }

        /// <summary>
        /// Start node.js thread
        /// </summary>
        /// <param name="port"></param>
        public bool Start(int port)
        {
            // Both fields are cleared first so HasError reflects only this call.
            _ErrorMsg = "";
            _ErrorDescr = "";
            try
            {
                // When the server is already running nothing is started and the method falls
                // through to return false, the same value as a failure.
                if (!IsRunning)
                {
                    WinUtility.GetExecutablePath();

                    string path = GetServerFolder();

                    // An unconfigured folder returns false without setting _ErrorMsg, so HasError
                    // stays false; Configure has to run first.
                    if (!IsConfigured)
                    {
                        return false;
                    }

                    // For port 3000 this gives "quizfaber.js 3000", or "quizfaber.js 3000 debug"
                    // when Constants.QUIZFABER_LOG_ENABLED is true.
                    string cmdArgs = NODEJS_MAIN_JS + " " + port.ToString();
                    // Set debug
                    if (Constants.QUIZFABER_LOG_ENABLED)
                    {
                        cmdArgs += " debug";
                    }

                    LOGS.WriteLine("Start node.js app : " + GetNodejsExecutable() + " " + cmdArgs);
                    // The working directory is the server folder, so the relative script name
                    // resolves to the quizfaber.js that Configure copied there.
                    if (!ProcessHelper.RunExecutable(GetNodejsExecutable(), cmdArgs, path, false, false))
                    {
                        _ErrorMsg = "Cannot execute : node " + cmdArgs;
                        LOGS.WriteError(_ErrorMsg);
                        return false;
                    }

                    return true;
                }
            }
            catch (Exception e)
            {
                LOGS.WriteError(e);
                _ErrorMsg = e.Message;
            }
            return false;
        }

        public bool OpenConsole(int port)
        {
            try
            {
                string path = GetServerFolder();

                // The batch files are rewritten on every call so they carry the current port and
                // node path before the console opens in the server folder.
                this.WriteBatchRun(path, port);

                return ProcessHelper.OpenConsole(path);
            }
            catch (Exception e)
            {
                LOGS.WriteError(e);
                _ErrorMsg = e.Message;
            }
            return false;
        }

        private bool WriteBatchRun(string path, int port)
        {
            try
            {
                string batchRunFullPath = System.IO.Path.Combine(path, NODEJS_BATCH_RUN);

                string cmdArgs = NODEJS_MAIN_JS + " " + port.ToString();
                string command = GetNodejsExecutable() + " " + cmdArgs;
                // WriteAllText replaces any earlier file; for port 3000 run.bat holds the node
                // executable followed by "quizfaber.js 3000", and debug.bat below the same line
                // ending in " debug".
                System.IO.File.WriteAllText(batchRunFullPath, command + Environment.NewLine);

                batchRunFullPath = System.IO.Path.Combine(path, NODEJS_BATCH_DEBUG);
                cmdArgs = NODEJS_MAIN_JS + " " + port.ToString() + " debug";
                command = GetNodejsExecutable() + " " + cmdArgs;
                System.IO.File.WriteAllText(batchRunFullPath, command + Environment.NewLine);

                return true;
            }
            catch (Exception e)
            {
                LOGS.WriteError(e);
                _ErrorMsg = e.Message;
            }
            return false;
        }

        /// <summary>
        /// Stop node.js thread
        /// </summary>
        public bool Exit()
        {
            _ErrorMsg = "";
            try
            {
                LOGS.WriteLine("Stop node.js app");
                // ProcessHelper's result is returned as is; a false result from it leaves
                // _ErrorMsg empty, so only an exception makes HasError true.
                return ProcessHelper.KillProcessRunningWithCmdLine("node", NODEJS_MAIN_JS);
            }
            catch (Exception e)
            {
                LOGS.WriteError(e);
                _ErrorMsg = e.Message;
            }
            return false;
        }

        /// <summary>
        /// Check connection to server
        /// </summary>
        public bool CheckConnection(string address, int? port)
        {
            try
            {
                var client = new HttpClient();
                string result;
                // Utility.ComponeURL builds the URL from address and the optional port with no
                // path or query; ReadResponse writes its own message into _ErrorMsg through the
                // out argument, replacing any earlier one.
                if (client.ReadResponse(Utility.ComponeURL(address, port, (string)null, (List<Tuple<string, string>>)null), out result, out _ErrorMsg))
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                _ErrorMsg = ex.Message;
                _ErrorDescr = ex.ToString();
            }
            return false;
        }

        /// <summary>
        /// Returns all quiz titles (a tipical way to test if the db exists, tables created and have at least a record !!) 
        /// </summary>
        public bool GetAllQuizNamesAndTitles(string requestUrl, out List<QuizOnDb> titles)
        {
            // Starting with an empty list means callers get a list, not null, on every failure
            // path.
            titles = new List<QuizOnDb>();

            try
            {
                var client = new HttpClient();
                string result;
                if (client.ReadResponse(requestUrl, out result, out _ErrorMsg))
                {
                    // The response body is read as a JSON array of QuizOnDb; a parse error is
                    // caught below and gives false.
                    titles = JsonConvert.DeserializeObject<List<QuizOnDb>>(result);
                    return true;
                }
            }
            catch (Exception ex)
            {
                _ErrorMsg = ex.Message;
                _ErrorDescr = ex.ToString();
            }
            return false;
        }

        /// <summary>
        /// Check if port is available to connection on localhost 
        /// </summary>
        public bool IsPortAvailable(int port)
        {
            bool isAvailable = true;

            // Evaluate current system tcp connections. This is the same information provided
            // by the netstat command line application, just in .Net strongly-typed object
            // form.  We will look through the list, and if our port we would like to use
            // in our TcpClient is occupied, we will set isAvailable to false.
            IPGlobalProperties ipGlobalProperties = IPGlobalProperties.GetIPGlobalProperties();
            // First pass: any active TCP connection whose local port equals port marks it taken,
            // e.g. an open connection on local port 8080 makes IsPortAvailable(8080) false without
            // the second check.
            TcpConnectionInformation[] tcpConnInfoArray = ipGlobalProperties.GetActiveTcpConnections();

            foreach (TcpConnectionInformation tcpi in tcpConnInfoArray)
            {
                if (tcpi.LocalEndPoint.Port == port)
                {
                    isAvailable = false;
                    break;
                }
            }

            // If port is available now, double check by attempting to use it in a TcpListener
            if (isAvailable)
            {
                // Second pass binds a listener on the first address resolved for localhost and
                // releases it at once; a SocketException from Start gives false, while other
                // exceptions reach the caller.
                IPAddress v4 = Dns.GetHostEntry("localhost").AddressList[0];
                try
                {
                    TcpListener tl = new TcpListener(v4, port);
                    tl.Start();
                    tl.Stop();
                }
                catch (SocketException)
                {
                    return false;
                }
            }

            return isAvailable;
        }

        /// <summary>
        /// Open logfile
        /// </summary>
        /// <returns></returns>
        public bool OpenLogFile()
        {
            // The log path is the server folder plus debug.log; opening it is left to
            // ProcessHelper.OpenFile.
            return ProcessHelper.OpenFile(System.IO.Path.Combine(GetServerFolder(), NODEJS_LOG_FILE));
        }

        /// <summary>
        /// Clear logfile
        /// </summary>
        /// <returns></returns>
        public bool ClearLogFile()
        {
            // Same path as OpenLogFile; Utility.DeleteFile does the removal and its result is
            // returned.
            return Utility.DeleteFile(System.IO.Path.Combine(GetServerFolder(), NODEJS_LOG_FILE));
        }

        /// <summary>
        /// Error message
        /// </summary>
        public string ErrorMsg
        {
            get
            {
                return _ErrorMsg;
            }
        }
        /// <summary>
        /// Error description
        /// </summary>
        public string ErrorDescription
        {
            get
            {
                return _ErrorDescr;
            }
        }
        /// <summary>
        /// true if has error
        /// </summary>
        public bool HasError
        {
            get
            {
                // Only _ErrorMsg is checked, so a description set without a message does not count
                // as an error.
                return !String.IsNullOrEmpty(_ErrorMsg);
            }
        }
        #region private

        /// <summary>
        /// Written by most methods on failure; only Start and Exit clear it beforehand, and the two
        /// HTTP methods overwrite it through ReadResponse's out argument.
        /// </summary>
        private string _ErrorMsg;
        protected string _ErrorDescr;
        #endregion
    }
}
