/*
 * Reads and writes a settings object as indented JSON with Newtonsoft.Json, at a path fixed by the
 * constructor. Both operations log the path and catch failures instead of throwing them.
 */
using System;
using System.IO;
using Newtonsoft.Json;

namespace QuizFaber.Common.Utils
{
    public class IniFile
    {
        private string iniFileName;

        #region CONSTRUCTOR

        public IniFile(string filename)
        {
            this.iniFileName = filename;
        }

        public IniFile(string iniPath, string iniName)
        {            
            // The .ini extension is added only when iniName has none: for example, quiz becomes
            // quiz.ini under iniPath, while quiz.json is kept as is.
            if (string.IsNullOrEmpty(Path.GetExtension(iniName)))
            {
                this.iniFileName = Path.Combine(iniPath, iniName + ".ini");
                LOGS.WriteLine("IniFile : INI file = " + this.iniFileName);
            }
            else
            {
                this.iniFileName = Path.Combine(iniPath, iniName);
                LOGS.WriteLine("IniFile : file = " + this.iniFileName);
            }
        }
        #endregion

        #region OPERATION
        public T OpenFile<T>()
        {
            T obj = default(T);
            // A missing file yields default(T) without logging. A read or parse failure is logged
            // and also yields default(T).
            if (!File.Exists(this.iniFileName))
            {
                return default(T);
            }
            try
            {
                LOGS.WriteLine("Open INI file : " + this.iniFileName);
                string text = File.ReadAllText(this.iniFileName);
                obj = JsonConvert.DeserializeObject<T>(text);
            }
            catch(Exception ex)
            {
                LOGS.WriteError(ex);
            }
            return obj;
        }

        public bool WriteFile<T>(object obj)
        {
            bool ret = false;
            try
            {
                LOGS.WriteLine("Write INI file : " + this.iniFileName);
                // Overwrites any existing file; ret becomes true only after the write has
                // completed.
                string text = JsonConvert.SerializeObject(obj, Formatting.Indented);
                File.WriteAllText(this.iniFileName, text);
                ret = true;
            }
            catch (Exception ex)
            {
                LOGS.WriteError(ex);
            }
            return ret;
        }

        #endregion
    }

}
