/*
 * Keeps the list of known browsers and the name of the default one, and opens HTML files with
 * them. SearchBrowsers reads candidate paths from browserslist.json and passes each existing file
 * to AddBrowserPath. AddBrowserPath derives a name, parameters and a command from the file name,
 * then calls Add. OpenHTML looks up DefBrowserName in the list and either starts that executable
 * or falls back to opening the document through ProcessHelper.OpenDocument.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using QuizFaber.Common.Processes;
using QuizFaber.Common.Utils;
using QuizFaber.Utils;


namespace QuizFaber
{
    public class QmakeBrowsers : ICloneable
    {
        public const int MAX_BROWSERS = 10;
        public List<BrowserItem> List { get; set; }
        public string DefBrowserName { get; set; }

        public QmakeBrowsers()
        {
            List = new List<BrowserItem>();
            DefBrowserName = "";
        }
        /// <summary>
        /// Returns the first item whose Name matches exactly (case-sensitive), or null when none
        /// does.
        /// </summary>
        private BrowserItem GetBrowserFromName(string nameToFind)
        {
            foreach (BrowserItem item in List)
            {
                if (item.Name == nameToFind) return (item);
            }
            return null;
        }
        /// <summary>
        /// Uses a substring test, not equality, so a stored path "C:\x\chrome.exe" counts as a
        /// match for "chrome.exe".
        /// </summary>
        public bool ExistPath(string path)
        {
            foreach (BrowserItem item in List)
            {
                if (item.Path.Contains(path))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Returns true when the scan completes, even if nothing was added; nFound counts only
        /// newly added browsers. Any exception is logged, its message goes to errMsg, and false is
        /// returned.
        /// </summary>
        public bool SearchBrowsers(out short nFound, out string errMsg)
        {
            string browserPath = "";
            string browserName;
            string browserParam;
            string browserCommand;
            IniFile inifile = new IniFile(WinUtility.GetExecutablePath(), "browserslist.json");
            BrowserRegistry registry;
            registry = inifile.OpenFile<BrowserRegistry>();
            // A missing or unreadable registry file gives an empty BrowserRegistry instead of
            // null.
            if (registry == null) registry = new BrowserRegistry();
            nFound = 0;
            errMsg = "";
            try
            {
                if (Utility.IsRunningOnMono())
                {
                    // On Mono each relative path is tested as given, with no root folder
                    // prepended.
                    foreach (var path in registry.Linux.RelativePaths)
                    {
                        if (File.Exists(path) && AddBrowserPath(path, out browserName, out browserParam, out browserCommand))
                        {
                            nFound++;
                        }
                    }
                }
                else
                {
                    // The Windows roots are the Program Files folders plus the user's local
                    // application data "Programs" folder.
                    List<string> startFolders = QuizFaber.Common.FileSystem.EnvironmentDirectory.GetProgramFilesFolders();
                    string localPrograms = Path.Combine(QuizFaber.Common.FileSystem.EnvironmentDirectory.GetLocalApplicationData(), "Programs");
                    startFolders.Add(localPrograms);
                    foreach (var start in startFolders)
                    {
                        foreach (var rPath in registry.Windows.RelativePaths)
                        {
                            // The root and the relative path are joined by plain concatenation, so
                            // each relative entry must start with its own separator.
                            browserPath = start + rPath;
                            if (File.Exists(browserPath))
                            {
                                if (AddBrowserPath(browserPath, out browserName, out browserParam, out browserCommand))
                                {
                                    nFound++;
                                }
                            }
                            else
                            {
                                // A browser whose file has disappeared is dropped from the list,
                                // but only when exactly one entry has that path.
                                if(List.Where(x => x.Path == browserPath).Count() == 1)
                                {
                                    List.RemoveAll(x => x.Path == browserPath);
                                }
                            }
                        }
                    }
                    // Absolute paths are checked once each, independent of the root folders.
                    foreach (var aPath in registry.Windows.AbsolutePaths)
                    {
                        if (File.Exists(aPath))
                        {
                                if (AddBrowserPath(aPath, out browserName, out browserParam, out browserCommand))
                                {
                                    nFound++;
                                }
                        }
                    }

                }
                return (true);
            }
            catch (Exception ex)
            {
                LOGS.WriteError(ex);
                errMsg = ex.Message;
            }
            return (false);
        }
        /// <summary>
        /// The name is the file name without extension, with its first letter upper-cased; for
        /// example "chrome.exe" gives "Chrome". Returns false if the path is already listed (see
        /// ExistPath) or if Add rejects the name.
        /// </summary>
        public bool AddBrowserPath(string filename, out string name, out string param, out string command)
        {
            name = QuizFaber.Common.Extensions.StringExtensions.FirstCharToUpper(Path.GetFileNameWithoutExtension(filename));
            param = "";
            command = "";
            // A file named "launcher" is listed as "Opera".
            if(name.ToLower() == "launcher") 
                name = "Opera";

            // Chrome-based paths get flags that allow access to local files, so a quiz opened from
            // disk can load its neighbouring files.
            if(filename.ToLower().Contains("chrome"))
                param = "--allow-file-access --allow-file-access-from-files";
            
            // Edge gets a command value, which makes OpenHTML use the system default opener
            // instead of the path.
            if(filename.ToLower().Contains("microsoftedge"))
                    command = "microsoft-edge:";

            if (ExistPath(filename)) 
                return false;
            return Add(name, filename, param, command);
        }
        /// <summary>
        /// Names must be unique: a second chrome.exe found under another root is rejected here
        /// because its derived name "Chrome" already exists.
        /// </summary>
        public bool Add(string browserName, string browserPath, string browserParams, string browserCommand)
        {
            BrowserItem item = new BrowserItem(browserName, browserPath, browserParams, browserCommand);

            foreach (BrowserItem p in List)
            {
                if (p.Name == browserName) return false;
            }
            List.Add(item);
            return true;
        }
        /// <summary>
        /// Returns the result of the launch call; bRet stays false when the default browser entry
        /// has neither a command nor a path.
        /// </summary>
        public bool OpenHTML(string htmlFileName, out string errMsg)
        {
            bool bRet = false;
            errMsg = "";
            try
            {
                if (string.IsNullOrEmpty(DefBrowserName))
                {
                    bRet = ProcessHelper.OpenDocument(htmlFileName);
                }
                else
                {
                    BrowserItem brItem = GetBrowserFromName(DefBrowserName);
                    // An unknown default name, or an entry with a Command, falls back to
                    // ProcessHelper.OpenDocument.
                    if(brItem == null || !string.IsNullOrEmpty(brItem.Command))
                    {
                        bRet = ProcessHelper.OpenDocument(htmlFileName);
                    }
                    else if(!string.IsNullOrEmpty(brItem.Path))
                    {
                        // The file name is wrapped in quotes so that spaces in it survive; for
                        // example Params "--allow-file-access" and file C:\q\a.html give the
                        // arguments --allow-file-access "C:\q\a.html".
                        if(!string.IsNullOrEmpty(brItem.Params))
                            bRet = ProcessHelper.OpenFile(brItem.Path, brItem.Params + " \"" + htmlFileName + "\"");
                        else
                            bRet = ProcessHelper.OpenFile(brItem.Path, "\"" + htmlFileName + "\"");
                    }
                }
            }
            catch (Exception ex)
            {
                LOGS.WriteError(ex);
                errMsg = ex.Message;
                bRet = false;
            }
            return (bRet);
        }
        /// <summary>
        /// Gives the clone its own list of cloned items, so adding or removing entries in the clone
        /// leaves this instance unchanged.
        /// </summary>
        public object Clone()
        {
            QmakeBrowsers clone = new QmakeBrowsers();
            clone.DefBrowserName = this.DefBrowserName;
            foreach (BrowserItem b in this.List)
            {
                clone.List.Add((BrowserItem)b.Clone());
            }
            return clone;
        }
    }
}
