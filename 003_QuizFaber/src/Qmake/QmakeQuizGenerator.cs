/*
 * Drives quiz output for a scenario. CreateQuiz filters categories and questions, copies the
 * charset, separator and layout choices into the quiz parameters and runs the generator;
 * CreateLayout then writes the stylesheet and copies the layout images. Every produced path is
 * collected in QuizParams.QuizNamesList, which CreateQuiz resets and ClearQuiz later uses to
 * delete files before it removes the media, styles and scripts folders under QuizDir. RunQuiz
 * opens the main HTML page in the configured browser, and PostActions runs it or opens the folder
 * as the quiz parameters ask.
 */
using Qmake;
using QuizFaber.Common.Utils;
using static QuizFaber.GUI.DLG;
using QuizFaber.Model.Quiz;
using QuizFaber.Utils;

using System;
using System.Collections.Generic;
using System.IO;

namespace QuizFaber
{

    public class QmakeQuizGenerator
    {
        private QmakeScenario scenario;
        private QmakeSettings settings;

        private QmakeGenerator generator;


        protected String _errMsg;
        protected String _errDescr;

        public QmakeQuizGenerator(QmakeScenario scenario, QmakeSettings settings)
        {
            this.scenario = scenario;
            this.settings = settings;

            generator = new QmakeGenerator();
            _errMsg = null;
            _errDescr = null;
        }

        /// <summary>
        /// Removes the generated output: the listed files first, then each of the media, styles and
        /// scripts folders that exists. Any exception is logged and yields false, and the later
        /// steps are not done.
        /// </summary>
        public bool ClearQuiz()
        {
            try
            {
                QuizParamsManager pm = new QuizParamsManager(scenario.QuizParams);
                String mediaDestFolder = Path.Combine(scenario.QuizParams.QuizDir, "media");
                String stylesDestFolder = Path.Combine(scenario.QuizParams.QuizDir, "styles");
                String scriptsDestFolder = Path.Combine(scenario.QuizParams.QuizDir, "scripts");

                pm.DeleteQuizFiles();

                if (Directory.Exists(mediaDestFolder))
                {
                    // Each folder is emptied before Directory.Delete because that overload throws
                    // on a non-empty directory.
                    QuizFaber.Common.Utils.Utility.DeleteAllFilesIntoFolder(mediaDestFolder);
                    Directory.Delete(mediaDestFolder);
                }

                if (Directory.Exists(stylesDestFolder))
                {
                    QuizFaber.Common.Utils.Utility.DeleteAllFilesIntoFolder(stylesDestFolder);
                    Directory.Delete(stylesDestFolder);
                }

                if (Directory.Exists(scriptsDestFolder))
                {
                    QuizFaber.Common.Utils.Utility.DeleteAllFilesIntoFolder(scriptsDestFolder);
                    Directory.Delete(scriptsDestFolder);
                }
            }
            catch (Exception e)
            {
                LOGS.WriteError(e);
                return false;
            }
            return true;
        }

        public bool CreateQuiz()
        {
            // The errors and the produced file list are reset so that results from an earlier
            // build are not mixed in.
            _errMsg = null;
            _errDescr = null;

            scenario.QuizParams.QuizNamesList = new List<string>();

            scenario.ComputeCategoriesFiltering();
            scenario.ComputeQuestionsFiltering();
            // When filtering hides every question, nothing is generated and a localized warning
            // becomes the error message.
            if (scenario.NumOfVisibleQuestions == 0)
            {
                _errMsg = ResourceManager.GetString("WARN_ALL_QUESTIONS_EXCLUDED");
                return false;
            }
            
            scenario.QuizParams.DefCharset = settings.Charset;
            scenario.QuizParams.UseDefCharset = settings.IsDefCharset;
            // A separator is written only when it is enabled and has something to show: a
            // horizontal rule, an existing image file or embedded image data.
            scenario.QuizParams.HasSeparator = scenario.Layout.Separator.IsEnabled &&
                                               (scenario.Layout.Separator.HasHRSeparator ||
                                                File.Exists(scenario.Layout.Separator.ImgFileName) ||
                                                scenario.Layout.Separator.ImgData != null);
            scenario.QuizParams.IsAnswersOnSameLine = scenario.Layout.IsAnswersOnSameLine;

            List<String> listQuizFilenames;
            QmakeError makeError;
            List<QmakeError> qmakeWarnings;

            // With the local Node.js saving level, the server address comes from the application's
            // local server settings; any other level uses the scenario's own saving options.
            IServerUrl config = (scenario.Options.Saving.SaveLevel != QmakeSavingLevel.QMAKE_SEND_NODEJS_LOCAL ? (IServerUrl)scenario.Options.Saving : (IServerUrl)settings.LocalServerSettings);

            generator.CreateQuiz(WinUtility.GetExecutablePath(), scenario.Quiz, scenario.QuizParams, config, out listQuizFilenames, out makeError, out qmakeWarnings);

            // The generator's files are recorded before the layout step, so they are in the list
            // that ClearQuiz deletes.
            scenario.QuizParams.QuizNamesList.AddRange(listQuizFilenames);

            // The layout is written even when the generator reported an error. A layout failure
            // takes precedence and reuses the generator's error argument in its message.
            if (!CreateLayout())
            {
                _errMsg = String.Format(ResourceManager.GetString("ERR_HTML_NO_MAKE"), makeError.errArg);
                return false;
            }

            if (makeError.errorCode != QmakeQuizCodeError.NONE)
            {
                // Only this code gets a formatted message; any other code except NONE still
                // returns false.
                if(makeError.errorCode == QmakeQuizCodeError.QMAKE_HTML_NO_MAKE)
                {
                    _errMsg = String.Format(ResourceManager.GetString("ERR_HTML_NO_MAKE"), makeError.errArg);
                }

                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes QuizDir/styles/layout.css, passing "media", the same folder name the images are
        /// copied into, and then copies the layout images into QuizDir/media. The stylesheet and
        /// the copied files are appended to QuizNamesList, so that list must already exist, as
        /// CreateQuiz ensures.
        /// </summary>
        public bool CreateLayout()
        {
            LOGS.WriteLine("Create layout");
            List<String> listQuizFilenames = null;

            String styleFilename = Path.Combine(scenario.QuizParams.QuizDir, "styles", "layout.css");
            if (!scenario.Layout.WriteCSS(styleFilename, "media"))
                return false;

            scenario.QuizParams.QuizNamesList.Add(styleFilename);

            String mediaDestFolder = Path.Combine(scenario.QuizParams.QuizDir, "media");
            scenario.Layout.CopyImages(mediaDestFolder, out listQuizFilenames);

            scenario.QuizParams.QuizNamesList.AddRange(listQuizFilenames);

            return true;
        }


        /// <summary>
        /// Opens the main HTML file through the configured browsers, which set the error message on
        /// failure. A missing file gives a not-found message plus a hint to create the quiz again.
        /// </summary>
        public bool RunQuiz()
        {
            _errMsg = "";

            String mainHTML = scenario.QuizParams.GetMainHTMLFilename();
            if (File.Exists(mainHTML))
            {
                return settings.Browsers.OpenHTML(mainHTML, out _errMsg);
            }

            _errMsg = String.Format(ResourceManager.GetString("DLG_FILE_NOT_FOUND"), mainHTML);
            _errMsg = _errMsg + ". " + ResourceManager.GetString("DLG_CREATE_QUIZ_AGAIN");
            return false;
        }

        /// <summary>
        /// Runs the quiz and opens the output folder as the quiz parameters ask. Exceptions are
        /// only logged, and a failed RunQuiz leaves its message in ErrorMessage.
        /// </summary>
        public void PostActions()
        {
            try
            {
                if (scenario.QuizParams.RunAfterMake)
                    RunQuiz();

                if (scenario.QuizParams.OpenFolderAfterMake)
                    QuizFaber.Common.Processes.ProcessHelper.OpenFolder(scenario.QuizParams.QuizDir);
            }
            catch (Exception e)
            {
                LOGS.WriteError(e);
            }
        }


        public bool HasError
        {
            get
            {
                return (!String.IsNullOrEmpty(_errDescr) || !String.IsNullOrEmpty(_errMsg));
            }
        }

        public String ErrorMessage
        {
            get { return _errMsg; }
        }

        public String ErrorDescription
        {
            get { return _errDescr; }
        }
    }
}
