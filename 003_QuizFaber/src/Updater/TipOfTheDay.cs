/*
 * Shows one tip at a time from a culture-specific text file, one tip per line. The position is
 * kept in the shared settings' TipCount rather than here. Init must succeed before GetTip or
 * IncrementTipCount.
 */
using System;
using QuizFaber.Common;
using QuizFaber.Common.Utils;
using System.IO;
using System.Text;

namespace QuizFaber.Tips
{
    public class TipOfTheDay
    {
        private const string TIP_FILENAME = "QmakeTips";

        private QmakeSettings _settings;
        private string[] _tips;

        private string tipFileName;
        public bool AlreadyShown { get; set; }

        public bool ShowTipsOnStartUp 
        {
            get {return _settings.ShowTipsOnStartUp;}
            set {_settings.ShowTipsOnStartUp = value;}
        }
        
        public bool IsInit { get; set; }

        public TipOfTheDay(QmakeSettings settings)
        {
            _settings = settings;
            AlreadyShown = false;
            tipFileName = null;
            IsInit = false;
        }

        public bool Init(string iniPath)
        {
            bool result = false;
            // The file name combines the base name with the culture constant and the .txt
            // extension.
            tipFileName = Path.Combine(iniPath, TIP_FILENAME + "_" + Constants.QUIZFABER_CULTURE + ".txt");
            if (ReadTipsFile())
            {
                // Wraps a saved index into range. Example: with 10 tips and a saved TipCount of
                // 23, the index becomes 3.
                _settings.TipCount = _settings.TipCount % _tips.Length;
                result = true;
            }
            IsInit = result;
            return result;
        }

        public string GetTip()
        {
            // Returns an empty string until Init has succeeded.
            if (IsInit)
                return _tips[_settings.TipCount];
            else
                return "";
        }   
     
        public void IncrementTipCount()
        {
            // Wraps to 0 after the last tip. This relies on _tips having been filled by a
            // successful Init.
            _settings.TipCount = (_settings.TipCount + 1) % _tips.Length;
        }
        
        private bool ReadTipsFile()
        {
            try
            {
                // Reads the whole file with the system default encoding and splits on line feeds,
                // so a trailing newline adds an empty last tip.
                StreamReader sr = new StreamReader(tipFileName, Encoding.Default);
                string content = sr.ReadToEnd();
                sr.Close();
                    _tips = content.Split('\n');
            }
            catch (Exception ex)
            {
                // A read error is logged and returned as false, which leaves IsInit false.
                LOGS.WriteError(ex);
                return false;
            }
            return true;
        }
    }
}
