using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using QuizFaber.Common.Utils;

namespace QuizFaber.Common.Processes
{
    /// <summary>
    /// Avvio di processi esterni: documenti, cartelle, console, eseguibili e controllo dei processi attivi.
    /// Su Windows i documenti si aprono con la shell; su Linux (Mono) con xdg-open.
    /// </summary>
    public static class ProcessHelper
    {
        private static bool IsUnix
        {
            get { return Environment.OSVersion.Platform == PlatformID.Unix || Environment.OSVersion.Platform == PlatformID.MacOSX; }
        }

        /// <summary>
        /// Argomento tra virgolette: per Mono su Unix dentro "..." sono speciali solo \ e ";
        /// su Windows le \ contano solo prima di " (regole di CommandLineToArgvW)
        /// </summary>
        public static string Quote(string arg)
        {
            if (!IsUnix)
                return "\"" + Regex.Replace(arg, "(\\\\*)(\"|\\z)", m => m.Groups[1].Value + m.Groups[1].Value + (m.Groups[2].Length > 0 ? "\\\"" : "")) + "\"";
            return "\"" + arg.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }

        /// <summary>
        /// Start a process; callers quote paths with spaces, FileName wants them bare.
        /// </summary>
        private static ProcessStartInfo StartInfo(string exePath, string arguments, string workingDir)
        {
            ProcessStartInfo psi = new ProcessStartInfo(exePath.Trim().Trim('"'), arguments ?? "");
            psi.UseShellExecute = false;
            psi.WorkingDirectory = workingDir ?? "";
            return psi;
        }

        #region OPEN

        /// <summary>
        /// Open a document (local file, folder or URL) with its default application (browser, PDF viewer, ...):
        /// shell on Windows, xdg-open on Linux.
        /// </summary>
        /// <returns>True if the application has been started.</returns>
        public static bool OpenDocument(string document)
        {
            try
            {
                LOGS.WriteLine("Open document : " + document);
                ProcessStartInfo psi = IsUnix ? new ProcessStartInfo("xdg-open", Quote(document)) : new ProcessStartInfo(document);
                psi.UseShellExecute = !IsUnix;
                using (Process.Start(psi))
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                LOGS.WriteError(ex);
            }
            return false;
        }

        /// <summary>
        /// Open a local file with its default application.
        /// </summary>
        /// <returns>True if the application has been started.</returns>
        public static bool OpenFile(string fileName)
        {
            if (!File.Exists(fileName))
            {
                LOGS.WriteError("File not found : " + fileName);
                return false;
            }
            return OpenDocument(fileName);
        }

        /// <summary>
        /// Start a program with the given arguments (already quoted), without waiting for it.
        /// </summary>
        /// <returns>True if the program has been started.</returns>
        public static bool OpenFile(string exePath, string arguments)
        {
            try
            {
                LOGS.WriteLine("Open file : " + exePath + " " + arguments);
                ProcessStartInfo psi = StartInfo(exePath, arguments, null);
                psi.UseShellExecute = !IsUnix;
                using (Process.Start(psi))
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                LOGS.WriteError(ex);
            }
            return false;
        }

        /// <summary>
        /// Open a folder in the file manager.
        /// </summary>
        /// <returns>True if the file manager has been started.</returns>
        public static bool OpenFolder(string folder)
        {
            if (!Directory.Exists(folder))
            {
                LOGS.WriteError("Folder not found : " + folder);
                return false;
            }
            return OpenDocument(folder);
        }

        /// <summary>
        /// Open a command console (cmd.exe on Windows, the terminal emulator on Linux) in the given folder.
        /// </summary>
        /// <returns>True if the console has been started.</returns>
        public static bool OpenConsole(string workingDir)
        {
            try
            {
                LOGS.WriteLine("Open console in : " + workingDir);
                ProcessStartInfo psi = StartInfo(IsUnix ? "x-terminal-emulator" : "cmd.exe", "", workingDir);
                psi.UseShellExecute = !IsUnix;
                using (Process.Start(psi))
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                LOGS.WriteError(ex);
            }
            return false;
        }

        #endregion

        #region RUN

        /// <summary>
        /// Run a program.
        /// </summary>
        /// <param name="exePath">Program to run (full path, or a name found on the PATH).</param>
        /// <param name="arguments">Command line arguments, already quoted.</param>
        /// <param name="workingDir">Working directory (null: current one).</param>
        /// <param name="waitForExit">Wait for the end of the program.</param>
        /// <param name="hideWindow">Run without a console window.</param>
        /// <returns>Without waiting: true if the program has been started.
        /// Waiting: true if the program ended with exit code 0.</returns>
        public static bool RunExecutable(string exePath, string arguments, string workingDir, bool waitForExit, bool hideWindow)
        {
            return RunExecutable(exePath, arguments, workingDir, waitForExit, hideWindow, false);
        }

        /// <summary>
        /// Run a program, optionally writing its standard output and error into the log.
        /// </summary>
        /// <param name="logOutput">Capture standard output and error of the program and write them into the log.</param>
        /// <returns>Without waiting: true if the program has been started.
        /// Waiting: true if the program ended with exit code 0.</returns>
        public static bool RunExecutable(string exePath, string arguments, string workingDir, bool waitForExit, bool hideWindow, bool logOutput)
        {
            try
            {
                LOGS.WriteLine("Run : " + exePath + " " + arguments);
                ProcessStartInfo psi = StartInfo(exePath, arguments, workingDir);
                psi.CreateNoWindow = hideWindow;
                psi.RedirectStandardOutput = logOutput;
                psi.RedirectStandardError = logOutput;
                Process proc = new Process { StartInfo = psi };
                using (waitForExit || !logOutput ? proc : null)
                {
                    proc.OutputDataReceived += (sender, e) => { if (e.Data != null) LOGS.WriteLine("stdout : " + e.Data); };
                    proc.ErrorDataReceived += (sender, e) => { if (e.Data != null) LOGS.WriteLine("stderr : " + e.Data); };
                    proc.Start();
                    if (logOutput)
                    {
                        proc.BeginOutputReadLine();
                        proc.BeginErrorReadLine();
                    }
                    if (!waitForExit)
                    {
                        if (logOutput)
                        {
                            proc.Exited += (sender, e) => { proc.WaitForExit(); proc.Dispose(); };
                            proc.EnableRaisingEvents = true;
                        }
                        return true;
                    }

                    proc.WaitForExit();
                    LOGS.WriteLine("Exit code : " + proc.ExitCode);
                    return proc.ExitCode == 0;
                }
            }
            catch (Exception ex)
            {
                LOGS.WriteError(ex);
            }
            return false;
        }

        /// <summary>
        /// Run a program, wait for its end and return what it wrote.
        /// </summary>
        /// <param name="stdError">Standard error of the program (the error message if it could not start).</param>
        /// <param name="stdOutput">Standard output of the program.</param>
        /// <returns>True if the program ran and ended with exit code 0.</returns>
        public static bool RunExecutableAndGetOutput(string exePath, string arguments, string workingDir, out string stdError, out string stdOutput)
        {
            return RunExecutableAndGetOutput(exePath, arguments, workingDir, null, out stdError, out stdOutput);
        }

        /// <summary>
        /// Run a program with more environment variables (null: none), wait for its end and return what it wrote.
        /// </summary>
        public static bool RunExecutableAndGetOutput(string exePath, string arguments, string workingDir, IDictionary<string, string> environment, out string stdError, out string stdOutput)
        {
            stdError = "";
            stdOutput = "";
            try
            {
                ProcessStartInfo psi = StartInfo(exePath, arguments, workingDir);
                psi.CreateNoWindow = true;
                psi.RedirectStandardOutput = true;
                psi.RedirectStandardError = true;
                if (environment != null)
                    foreach (KeyValuePair<string, string> variable in environment)
                        psi.EnvironmentVariables[variable.Key] = variable.Value;
                using (Process proc = Process.Start(psi))
                {
                    // lettura parallela dei due flussi, per non bloccare il processo
                    Task<string> errTask = proc.StandardError.ReadToEndAsync();
                    stdOutput = proc.StandardOutput.ReadToEnd();
                    proc.WaitForExit();
                    stdError = errTask.Result;
                    return proc.ExitCode == 0;
                }
            }
            catch (Exception ex)
            {
                stdError = ex.Message;
                LOGS.WriteError(ex);
            }
            return false;
        }

        #endregion

        #region RUNNING PROCESSES

        /// <summary>
        /// Processes with the given name (without ".exe"): id and command line.
        /// Linux: scan of /proc (name = comm or file name of argv[0]).
        /// Windows: Win32_Process through PowerShell, the only source of the command lines.
        /// </summary>
        private static Dictionary<int, string> GetRunningProcesses(string name)
        {
            Dictionary<int, string> result = new Dictionary<int, string>();
            if (IsUnix)
            {
                foreach (string pidDir in Directory.GetDirectories("/proc"))
                {
                    int pid;
                    if (!int.TryParse(Path.GetFileName(pidDir), out pid))
                        continue;
                    try
                    {
                        string comm = File.ReadAllText(Path.Combine(pidDir, "comm")).Trim();
                        string[] args = File.ReadAllText(Path.Combine(pidDir, "cmdline")).Split(new[] { '\0' }, StringSplitOptions.RemoveEmptyEntries);
                        if (comm == name || (args.Length > 0 && Path.GetFileName(args[0]) == name))
                            result[pid] = string.Join(" ", args);
                    }
                    catch (Exception)
                    {
                        // processo terminato nel frattempo
                    }
                }
                return result;
            }

            string query = "Get-CimInstance Win32_Process -Filter \\\"Name='" + name + ".exe'\\\" | " +
                           "ForEach-Object { [string]$_.ProcessId + [char]9 + $_.CommandLine }";
            string stdError, stdOutput;
            RunExecutableAndGetOutput("powershell.exe", "-NoProfile -NonInteractive -Command \"" + query + "\"", null, out stdError, out stdOutput);
            foreach (string row in stdOutput.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = row.Split(new[] { '\t' }, 2);
                int pid;
                if (parts.Length == 2 && int.TryParse(parts[0], out pid))
                    result[pid] = parts[1];
            }
            return result;
        }

        /// <summary>
        /// Check if a process with the given name is running.
        /// </summary>
        /// <param name="processName">Process name, without ".exe".</param>
        public static bool CheckProcessRunning(string processName)
        {
            string cmdLine;
            return CheckProcessRunning(processName, out cmdLine);
        }

        /// <summary>
        /// Check if a process with the given name is running and return its command line.
        /// </summary>
        /// <param name="processName">Process name, without ".exe".</param>
        /// <param name="cmdLine">Command line of the first process found ("" if none or unreadable).</param>
        public static bool CheckProcessRunning(string processName, out string cmdLine)
        {
            cmdLine = "";
            try
            {
                Dictionary<int, string> procs = GetRunningProcesses(processName);
                if (procs.Count > 0)
                {
                    cmdLine = procs.Values.First();
                    return true;
                }
            }
            catch (Exception ex)
            {
                LOGS.WriteError(ex);
            }
            return false;
        }

        /// <summary>
        /// Check if a process with the given name is running with a command line containing the given text
        /// (e.g. "node" running "quizfaber.js").
        /// </summary>
        public static bool CheckProcessRunningWithCmdLine(string processName, string cmdLinePart)
        {
            try
            {
                return GetRunningProcesses(processName).Values.Any(x => x.IndexOf(cmdLinePart, StringComparison.OrdinalIgnoreCase) >= 0);
            }
            catch (Exception ex)
            {
                LOGS.WriteError(ex);
            }
            return false;
        }

        /// <summary>
        /// Kill every process with the given name whose command line contains the given text.
        /// </summary>
        /// <returns>True if no such process is left running.</returns>
        public static bool KillProcessRunningWithCmdLine(string processName, string cmdLinePart)
        {
            bool res = true;
            try
            {
                foreach (KeyValuePair<int, string> p in GetRunningProcesses(processName))
                {
                    if (p.Value.IndexOf(cmdLinePart, StringComparison.OrdinalIgnoreCase) < 0)
                        continue;
                    LOGS.WriteLine("Kill process " + p.Key + " : " + p.Value);
                    using (Process proc = Process.GetProcessById(p.Key))
                    {
                        proc.Kill();
                        res &= proc.WaitForExit(5000);
                    }
                }
            }
            catch (Exception ex)
            {
                LOGS.WriteError(ex);
                res = false;
            }
            return res;
        }

        #endregion
    }
}
