/*
 * Keeps a most-recent-first list of file paths, saved in an ini-style "recents" file in the
 * executable's folder. Load must run before changes can be saved, because Save writes through the
 * IniFile that Load creates. Each change saves at once, and path comparisons ignore letter case.
 */
using System;
using System.Collections.Specialized;
using QuizFaber.Common.Utils;
using QuizFaber.Common;

namespace QuizFaber.Utils
{
    public class RecentFiles
    {
        /// <summary>
        /// Index 0 is the most recent entry.
        /// </summary>
        StringCollection recentFiles;
        IniFile iniFile;

        public RecentFiles()
        {
            recentFiles = new StringCollection();
        }

        public bool Load()
        {
            try
            {
                string fullPath = WinUtility.GetExecutablePath();
                iniFile = new IniFile(fullPath, "recents");
                // A null result, for example when nothing has been saved yet, becomes an empty
                // list.
                recentFiles = iniFile.OpenFile<StringCollection>();
                if (recentFiles == null)
                    recentFiles = new StringCollection();

                return true;
            }
            catch (Exception ex)
            {
                LOGS.WriteError(ex);
            }
            return false;
        }

        /// <summary>
        /// If Load has not run, iniFile is null; the exception is caught and logged and the change
        /// stays in memory only.
        /// </summary>
        bool Save()
        {
            try
            {
                iniFile.WriteFile<StringCollection>(recentFiles);
                return true;
            }
            catch (Exception ex)
            {
                LOGS.WriteError(ex);
            }
            return false;
        }

        public int NumOfRecentFiles()
        {
            if (recentFiles != null)
                return recentFiles.Count;
            return 0;
        }

        /// <summary>
        /// index is not range-checked, so a value outside 0 to Count-1 throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public string At(int index)
        {
            if (recentFiles != null)
                return recentFiles[index];
            return null;
        }

        public void UpdateRecentFiles(string fileName)
        {
            if (recentFiles != null)
            {
                // add the filename to recent file list
                recentFiles.Insert(0, fileName);

                // Removes duplicates and keeps the first, most recent copy. Example: ["b","A","c"]
                // plus "a" gives ["a","b","A","c"]; at i=2, "A" matches "a" at j=0 and is removed,
                // leaving ["a","b","c"]. Scanning from the end means a removal never shifts an
                // entry that is still to be checked. The list length is not capped.
                for (int i = this.recentFiles.Count - 1; i > 0; i--)
                    for (int j = 0; j < i; j++)
                        if (this.recentFiles[i].ToLower() == this.recentFiles[j].ToLower())
                        {
                            this.recentFiles.RemoveAt(i);
                            break;
                        }

                Save();
            }
        }

        /// <summary>
        /// Removes only the first match found when scanning from the end and saves even when
        /// nothing matched.
        /// </summary>
        public void RemoveFromRecentFiles(string fileName)
        {
            if (recentFiles != null)
            {
                for (int i = this.recentFiles.Count - 1; i >= 0; i--)
                    if (this.recentFiles[i].ToLower() == fileName.ToLower())
                    {
                        this.recentFiles.RemoveAt(i);
                        break;
                    }
                Save();
            }
        }

        /// <summary>
        /// Removes index 0, the entry most recently inserted by UpdateRecentFiles.
        /// </summary>
        public void RemoveLastFromRecentFiles()
        {
            if (recentFiles != null && recentFiles.Count > 0)
            {
                this.recentFiles.RemoveAt(0);
                Save();
            }
        }

    } // end class RecentFiles
}
