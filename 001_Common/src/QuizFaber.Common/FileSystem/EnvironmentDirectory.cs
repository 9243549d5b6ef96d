using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using QuizFaber.Common.Utils;

namespace QuizFaber.Common.FileSystem
{
    /// <summary>
    /// Cartelle di sistema usate dal programma (dati locali, documenti, programmi, temporanei).
    /// Su Linux Mono mappa le cartelle speciali di Windows sulle equivalenti XDG.
    /// </summary>
    public static class EnvironmentDirectory
    {
        private static bool IsUnix
        {
            get { return Environment.OSVersion.Platform == PlatformID.Unix || Environment.OSVersion.Platform == PlatformID.MacOSX; }
        }

        /// <summary>
        /// Local application data folder (Windows: %LOCALAPPDATA%, Linux: ~/.local/share).
        /// </summary>
        public static string GetLocalApplicationData()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
        }

        /// <summary>
        /// User documents folder (Windows: Documents, Linux: home).
        /// </summary>
        public static string GetMyDocumentsFolder()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
        }

        /// <summary>
        /// Folders where programs are installed (Windows: Program Files and Program Files (x86);
        /// Linux: /usr, /usr/local, /opt). Existing folders only.
        /// </summary>
        public static List<string> GetProgramFilesFolders()
        {
            string[] candidates = IsUnix
                ? new[] { "/usr", "/usr/local", "/opt" }
                : new[] { Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles),
                          Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86),
                          Environment.GetEnvironmentVariable("ProgramW6432") };
            return candidates.Where(x => !string.IsNullOrEmpty(x) && Directory.Exists(x))
                             .Distinct(StringComparer.OrdinalIgnoreCase).ToList();
        }

        /// <summary>
        /// Temporary folder of the program (a "QuizFaber" subfolder of the system temp, on Linux
        /// "QuizFaber-&lt;user&gt;" since /tmp is shared, created if missing). The returned path always
        /// ends with a directory separator, so callers can append a file name directly.
        /// </summary>
        public static string GetTempFolder()
        {
            string tempPath = Path.Combine(Path.GetTempPath(), IsUnix ? "QuizFaber-" + Environment.UserName : "QuizFaber");
            try
            {
                Directory.CreateDirectory(tempPath);
            }
            catch (Exception ex)
            {
                // cartella non creabile: si usa la cartella temporanea di sistema
                LOGS.WriteError(ex);
                tempPath = Path.GetTempPath();
            }
            return tempPath.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
        }
    }
}
