/*
 * Loads the language definitions into the quiz parameters and deletes the files that a quiz build
 * produced. LoadLanguages reads a custom file from the user's local application data folder under
 * "QuizFaber" when that file exists, and otherwise the default file beside the executable. It
 * reports failure through errMsg and the log. DeleteQuizFiles walks the file list kept in the quiz
 * parameters.
 */
using QuizFaber.Model.Quiz;

using System;
using System.IO;
using System.Text;

namespace QuizFaber
{
    public class QuizParamsManager
    {
        public const String QMAKE_LANGUAGES_FILENAME = "qmakelang.xml";

        private QmakeQuizParams quizParams;

        public QuizParamsManager(QmakeQuizParams quizParams)
        {
            this.quizParams = quizParams;
        }

        public bool LoadLanguages(out string errMsg)
        {
            errMsg = "";

            QuizFaber.Loader.LanguageLoader loader = new QuizFaber.Loader.LanguageLoader(quizParams.Languages);

            string sourceFilename = Path.Combine(QuizFaber.Utils.WinUtility.GetExecutablePath(), QMAKE_LANGUAGES_FILENAME);
            QuizFaber.Common.Utils.LOGS.WriteLine("default language file : '" + sourceFilename + "'");

            string destFilename = Path.Combine(Path.Combine(QuizFaber.Common.FileSystem.EnvironmentDirectory.GetLocalApplicationData(), "QuizFaber"), QMAKE_LANGUAGES_FILENAME);
            QuizFaber.Common.Utils.LOGS.WriteLine("custom language file : '" + destFilename + "'");


            //verifico prima se esiste nella LocalAppData
            if (File.Exists(destFilename))
            {
                QuizFaber.Common.Utils.LOGS.WriteLine("Found custom language file");
                    
                // When the custom file exists but fails to load, the default file is not tried;
                // the loader's message is returned instead.
                if(loader.LoadLanguages(destFilename))
                    return true;

                errMsg = loader.ErrorMessage;
            }
            else
            //altrimenti lo carico da ExecPath
            if(File.Exists(sourceFilename))
            {
                QuizFaber.Common.Utils.LOGS.WriteLine("Found default language file");
                    
                if(loader.LoadLanguages(sourceFilename))
                    return true;

                errMsg = loader.ErrorMessage;
            }
            else
            {
                QuizFaber.Common.Utils.LOGS.WriteError("Neiter custom or default language file found!");
                // Neither file exists, so the message is built from a localized resource with the
                // file name filled in.
                errMsg = String.Format(QuizFaber.GUI.DLG.ResourceManager.GetString("DLG_LANGUAGE_FILE_NOT_FOUND"), QMAKE_LANGUAGES_FILENAME);
            }

            // Every failing path reaches this point, so each error is logged once before false is
            // returned.
            QuizFaber.Common.Utils.LOGS.WriteError(errMsg);

            return false;
        }

        /// <summary>
        /// Deletes each file in QuizNamesList. The first exception stops the loop, is logged and
        /// returns false, and files already deleted stay gone. File.Delete does not throw for a
        /// file that does not exist.
        /// </summary>
        public bool DeleteQuizFiles()
        {
            try
            {
                foreach (string fileName in quizParams.QuizNamesList)
                    File.Delete(fileName);
            }
            catch (Exception e)
            {
                QuizFaber.Common.Utils.LOGS.WriteError(e);
                return false;
            }
            return true;
        }
    }
}
