/*
 * Turns a QmakeQuiz into a folder of HTML, JavaScript, CSS, image and media files under
 * quizParams.QuizDir. CreateQuiz runs the whole process. It creates the media, images and pages
 * subfolders and copies template assets from the executable's folder. It fills the script
 * templates with quiz options through a placeholder dictionary, then writes the shortcut page,
 * sounds and custom-type files. Finally it calls GenerateQuiz, which passes each visible question
 * to the shared QmakeHtmlQuiz. Output paths are added to QuizNamesList as files are written. The
 * private helpers that catch exceptions return false and leave the exception text in _errMsg and
 * _errDescr, which CreateQuiz copies into the QmakeError it returns.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

using Qmake.Engine;
using Qmake.Engine.Questions;

using QuizFaber.Common;
using QuizFaber.Common.Utils;
using QuizFaber.Model.Questions;
using QuizFaber.Model.Quiz;

namespace Qmake
{
    /// <summary>
    /// Generator delle questions per il Quiz ed assegnazione Html.
    /// </summary>
    public class QmakeGenerator : BaseGenerator
    {
        /// <summary>
        /// CSS_DIR and JS_DIR name the same subfolder under exePath, where the templates are read,
        /// and under QuizDir, where the copies are written; MEDIA_DIR is only created under
        /// QuizDir.
        /// </summary>
        public const String CSS_DIR = "styles";
        public const String JS_DIR = "scripts";
        public const String MEDIA_DIR = "media";

        /// <summary>
        /// Message and full text of the last caught exception. Both are reset to null at the start
        /// of CreateQuiz and copied into each QmakeError it builds, so a failure reported by a
        /// false return rather than an exception carries null here.
        /// </summary>
        protected String _errMsg;
        protected String _errDescr;

        /// <summary>
        /// Created anew by each CreateQuiz call and then used by GenerateQuiz and the question
        /// helpers; it is null until CreateQuiz has run.
        /// </summary>
        private QmakeHtmlQuiz htmlQuiz = null;
        private String autoPassword;

        /// <summary>
        /// Stylesheets copied unchanged from exePath/styles; CreateQuiz fails unless every one of
        /// them is copied.
        /// </summary>
        private String[] stylesFileName = {
            "main.css",
            "lightbox.css",
        };
        /// <summary>
        /// Scripts copied from exePath/scripts with placeholder substitution; CreateQuiz fails if
        /// fewer than all of them are copied.
        /// </summary>
        private String[] scriptsFileName = {
            "cookie.js",
            "definitions.js",
            "engine.js",
            "login.js",
            "matching.js",
            "navigation.js",
            "results.js",
            "security.js",
            "storage.js",
            "time.js",
            "utility.js",
            "valuation.js",
            "view.js",
            "error.js",
            "lightbox.js",
        };

        public QmakeGenerator()
        {
            htmlQuiz = null;
            _errMsg = null;
            _errDescr = null;
        }
        
        /// <summary>
        /// Returns true only if error.errorCode is still NONE at the end. The out parameters are
        /// assigned first, so every path leaves them set. Each step returns at its first failure,
        /// and files written by earlier steps stay on disk. warns is returned empty and
        /// generatedFiles is not filled here; produced paths go to quizParams.QuizNamesList
        /// instead.
        /// </summary>
        public Boolean CreateQuiz(String exePath, QmakeQuiz quiz, QmakeQuizParams quizParams, IServerUrl config, out List<String> generatedFiles, out QmakeError error, out List<QmakeError> warns)
        {
            LOGS.WriteLine("Start calling Qmake.DLL ..");

            // The same fields are reused across calls on this instance, so text from an earlier
            // run must be cleared.
            _errMsg = null;
            _errDescr = null;
            generatedFiles = new List<string>();
            error = new QmakeError { errorCode = QmakeQuizCodeError.NONE };
            warns = new List<QmakeError>();

            // A fresh password for each generation. It is stored on quizParams and also passed as
            // the TEXT_QUIZ_KEYWORD placeholder below, so the parameters and the generated scripts
            // carry the same value.
            autoPassword = Utility.GeneratePassword(16, 16);
            quizParams.AutoPassword = autoPassword;

            // Built before the try block because the placeholder table reads its FinalRemark and
            // GenerateQuiz works on this instance.
            htmlQuiz = new QmakeHtmlQuiz(quizParams, quiz.Options);
            try
            {
                // Creazione directory per workspace eer il quiz corrente
                String quizMediaDir = Path.Combine(quizParams.QuizDir, MEDIA_DIR);
                // The media, images and pages subfolders are created in that order; any failure
                // stops the run with QMAKE_HTML_NO_MAKE.
                if (!Utility.CreateDirIfNotExist(quizMediaDir))
                {
                    error = new QmakeError { errorCode = QmakeQuizCodeError.QMAKE_HTML_NO_MAKE, errMsg = _errMsg, errDescr = _errDescr };
                    return false;
                }
                String quizImgDir = Path.Combine(quizParams.QuizDir, "images");
                if (!Utility.CreateDirIfNotExist(quizImgDir))
                {
                    error = new QmakeError { errorCode = QmakeQuizCodeError.QMAKE_HTML_NO_MAKE, errMsg = _errMsg, errDescr = _errDescr };
                    return false;
                }
                String quizPageDir = Path.Combine(quizParams.QuizDir, "pages");
                if (!Utility.CreateDirIfNotExist(quizPageDir))
                {
                    error = new QmakeError { errorCode = QmakeQuizCodeError.QMAKE_HTML_NO_MAKE, errMsg = _errMsg, errDescr = _errDescr };
                    return false;
                }
                // Copia cartella degl immagini del quiz nella DIR del workspace
                List<String> copiedImageFiles = null;
                // The button images under exePath/images are copied into the quiz's images folder,
                // and the copied paths are then added to QuizNamesList.
                String pathImages = Path.Combine(exePath, "images");
                if (!Utility.CopyAllFilesFromFolder(pathImages, quizImgDir, out copiedImageFiles))
                {
                    error = new QmakeError { errorCode = QmakeQuizCodeError.QMAKE_HTML_NO_MAKE, errMsg = _errMsg, errDescr = _errDescr };
                    return false;
                }
                // Aggiunta dei file immagine utilizzati dal template come bottoni nella lista dei file da generare
                quizParams.QuizNamesList.AddRange(copiedImageFiles);

                // Copia code JS e CSS nella DIR del workspace
                // - Script
                String templateScriptDir = Path.Combine(exePath, JS_DIR);
                String quizScriptDir = Path.Combine(quizParams.QuizDir, JS_DIR);

                // Creo la mia procedura CustomComputeFinalMark
                var computeMarkFn = new Model.JavascriptFunction("CustomComputeFinalMark", "sommatoria, sommaPesi");
                // The body is the report's ComputeMarkFunction text. When it is empty, GetFunction
                // returns an empty string, so the JAVASCRIPT_CUSTOMCOMPUTEFINALMARK placeholder is
                // replaced by nothing.
                computeMarkFn.Body = quiz.Options.Report.ComputeMarkFunction;

                // Maps placeholder names to replacement text for the script templates. Booleans
                // become the JavaScript literals true and false through ToString().ToLower(),
                // because bool.ToString gives True and False. Duration is multiplied by 60, so 30
                // becomes 1800. RoundVoto uses the invariant culture, so a value such as 0.5 keeps
                // its dot in every locale. Enum settings are written as their member names, and
                // free text from the quiz goes through Utility.GetJSStringValue.
                Dictionary<String, String> values = new Dictionary<string, string>
                {
                    { "TEXT_QF_VERSION", Constants.QUIZFABER_SHORT_VERSION},
                    { "TEXT_QF_EMAIL", Constants.QUIZFABER_EMAIL},
                    { "TEXT_QF_SCRIPT_LICENCE", Constants.QUIZFABER_SCRIPT_LICENCE},
                    { "TEXT_QUIZ_TITLE",  Utility.GetJSStringValue(quiz.QuizParams.QuizFileName)},
                    { "TEXT_QUIZ_DESCRIPTION", Utility.GetJSStringValue(quiz.Title)},
                    { "TEXT_QUIZ_KEYWORD", autoPassword},
                    { "QUIZFABER_VERSION", Constants.QUIZFABER_VERSION},
                    { "QUIZFABER_NAME", Constants.QUIZFABER_NAME},
                    { "QUIZFABER_WEBSITE", Constants.QUIZFABER_WEBSITE},
                    { "QUIZ_ID",  quiz.Options.Saving.QuizID.ToString() },
                    { "QUIZ_NUM_OF_QUESTIONS",  quiz.NumOfVisibleQuestions.ToString() },
                    { "QUIZ_NOT_VALUATED_QST_ARRAY",  GetNotValuatedQuestionsArray(quiz)},
                    { "QUIZ_MAX_TIME",  (quiz.Options.Duration * 60).ToString() },
                    { "QUIZ_MAX_MARK",  quiz.Options.MaxVoto.ToString() },
                    { "QUIZ_MIN_MARK",  quiz.Options.MinVoto.ToString() },
                    { "QUIZ_ROUND_MARK",  quiz.Options.RoundVoto.ToString(CultureInfo.InvariantCulture) },
                    { "QUIZ_COMPUTE_MARK_FN_TYPE",  Enum.GetName(typeof(QmakeComputeMarkFunctionType), quiz.Options.Report.ComputeMarkFunctionType)},
                    { "QUIZ_QUEST_SLIDE",  quiz.Options.Questions.QuestSlide.ToString().ToLower()  },
                    { "QUIZ_SILENT_ANS",  quiz.Options.SilentAns.ToString().ToLower()  },
                    { "QUIZ_ALLOW_ABANDON",  quiz.Options.QuizRetire.ToString().ToLower()  },
                    { "QUIZ_VALUATE_AFTER_ABANDON",  quiz.Options.Report.ValuateOnRetire.ToString().ToLower()  },
                    { "QUIZ_VERIFY_AT_LEAST_ONE_CHOICE",  quiz.Options.Questions.NeedAnswer.ToString().ToLower()  },
                    { "QUIZ_RADIO_CHOICE_INSTEAD_OK_BUTTON",  quiz.Options.Questions.NoButtonConfirm.ToString().ToLower()  },
                    { "QUIZ_MATCHING_LOCK_LEFT_COL",  quiz.Options.Questions.LockMatchingLeftCol.ToString().ToLower()  },
                    { "QUIZ_NEED_VALUATE_QUIZ",  quiz.Options.Report.ValutaQuiz.ToString().ToLower()  },
                    { "QUIZ_REPORT_FULL",  quiz.Options.Report.ShowReport.ToString().ToLower()  },
                    { "QUIZ_REPORT_FULL_QST",  quiz.Options.Report.FullQstText.ToString().ToLower()  },
                    { "QUIZ_REPORT_FULL_ANS",  quiz.Options.Report.AnsReportAlways.ToString().ToLower()  },
                    { "QUIZ_REPORT_FULL_REM",  quiz.Options.Report.RemReportAlways.ToString().ToLower()  },
                    { "QUIZ_REPORT_MARK_PERCENTAGE",  quiz.Options.Report.MarkPercentage.ToString().ToLower()  },
                    { "QUIZ_REPORT_NOTATION",  Enum.GetName(typeof(QmakeReportNotationType),  quiz.Options.Report.ReportNotation) },
                    { "QUIZ_REVIEW_QUIZ_AT_THE_END",  quiz.Options.FinalAction.ReviewQuiz.ToString().ToLower()  },
                    { "QUIZ_ALLOW_RETAKE_QUIZ",  (quiz.Options.FinalAction.RepeatMode != QmakeQuizRepeatMode.QMAKE_NO_REPEAT_QUIZ).ToString().ToLower()  },
                    { "QUIZ_MAX_NUM_RETAKE",  quiz.Options.FinalAction.MaxRepeatTimes.ToString()  },
                    { "QUIZ_UPPER_MARK_FOR_RETAKE",  quiz.Options.FinalAction.MinRepeatMark.ToString()  },
                    { "QUIZ_WARN_NEED_RETAKE",  (quiz.Options.FinalAction.RepeatMode == QmakeQuizRepeatMode.QMAKE_AUTO_REPEAT_QUIZ).ToString().ToLower()  },
                    { "QUIZ_SHOW_PRINT_BUTTON",  quiz.Options.FinalAction.IncludePrintBtn.ToString().ToLower()  },
                    { "QUIZ_SHOW_LINK_BUTTON",  (!quiz.Options.FinalAction.NoLinkback).ToString().ToLower() },
                    { "QUIZ_MSG_FOR_NO_VALUATE",  htmlQuiz.FinalRemark },
                    { "QUIZ_REPORT_NUM_COLUMNS",  quiz.Options.Report.NumReportCols.ToString() },
                    { "QUIZ_QUEST_RANDOM",  quiz.Options.RandQuest.ToString().ToLower() },
                    { "QUIZ_ALLOW_CHANGE_CHOICE_ALWAYS",  quiz.Options.AllowChangeTheChoiceAlways.ToString().ToLower() },
                    { "QUIZ_LOCK_RIGHT_ANS",  quiz.Options.Questions.LockRightAns.ToString().ToLower() },
                    { "QUIZ_UNIQUE_OK_BUTTON",  (!quiz.Options.Questions.ConfirmEachQst).ToString().ToLower() },
                    { "QUIZ_UNIQUE_OK_BUTTON_POS",  Enum.GetName(typeof(QmakePositionType), quiz.Options.Questions.UniqueButtonPosition)},
                    { "QUIZ_HIDE_TITLEBAR",  quiz.Options.HideTitleBar.ToString().ToLower() },
                    { "QUIZ_HIDE_STATUSBAR",  quiz.Options.HideStatusBar.ToString().ToLower() },
                    { "QUIZ_IS_ANONYMOUS", (quiz.Options.Customer.AskName == QmakeAskToCustomerType.QMAKE_NO_ASKNAME).ToString().ToLower() },
                    { "QUIZ_NEED_LOGIN", (quiz.Options.Customer.AskName == QmakeAskToCustomerType.QMAKE_ENROLLED).ToString().ToLower() },
                    { "QUIZ_INCLUDE_PROFILE", quiz.Options.Profile.Include.ToString().ToLower() },
                    { "QUIZ_AUTHOR", Utility.GetJSStringValue(quiz.Options.Profile.Author)},
                    { "QUIZ_ARGUMENT", Utility.GetJSStringValue(quiz.Options.Profile.Argument)},
                    { "QUIZ_COMPANY", Utility.GetJSStringValue(quiz.Options.Profile.Corporation)},
                    { "QUIZ_DATE", Utility.GetJSStringValue(quiz.Options.Profile.Year)},
                    { "QUIZ_PLAY_SOUNDS",  (!quiz.Options.Sounds.ExcludeAllSounds).ToString().ToLower()},
                    { "QUIZ_NEED_SAVE_QUIZ",  (QmakeSavingLevel.QMAKE_NO_SAVE != quiz.Options.Saving.SaveLevel).ToString().ToLower()},
                    { "QUIZ_SAVE_QUIZ_MODE",  Enum.GetName(typeof(QmakeSavingLevel), quiz.Options.Saving.SaveLevel)},
                    { "QUIZ_SAVE_QUIZ_URL",  config.GetWebAddress(null, null)},
                    { "QUIZ_HAS_INTRO_TEXT",  (!String.IsNullOrEmpty(quiz.IntroText)).ToString().ToLower()},
                    { "QUIZ_HAS_EPI_TEXT",  (!String.IsNullOrEmpty(quiz.EpilogueText)).ToString().ToLower()},
                    { "QUIZ_ASK_PRINT_AT_THE_END",  quiz.Options.FinalAction.AskPrintQuiz.ToString().ToLower()},
                    { "JAVASCRIPT_CUSTOMCOMPUTEFINALMARK",  computeMarkFn.GetFunction()},
                };


                // Aggiungo le substitution dei testi della lingua richiesta
                values = values.Concat(quizParams.GetDefLanguage().Table).ToDictionary(x => x.Key, x => x.Value);

                // Librerie (jQuery, Bootstrap): link esterni oppure copie interne in scripts/ e styles/ (UseInternalLibrary)
                values = values.Concat(quiz.Options.UseInternalLibrary ? internalLinkDict : externalLinkDict).ToDictionary(x => x.Key, x => x.Value);

                // Before this point, values has been merged with the language table and the
                // library links. ToDictionary throws on a repeated key, and that exception ends in
                // the outer catch. The return value is compared against the number of template
                // scripts, so any file left out counts as a failure.
                if (Utility.CopyFilesWithSubstitution(scriptsFileName, templateScriptDir, quizScriptDir, values, quizParams.QuizNamesList) < scriptsFileName.Length)
                {
                    error = new QmakeError { errorCode = QmakeQuizCodeError.QMAKE_HTML_NO_MAKE, errMsg = _errMsg, errDescr = _errDescr };
                    return false;
                }

                // - Style
                String templateCssDir = Path.Combine(exePath, CSS_DIR);
                String quizStyleDir = Path.Combine(quizParams.QuizDir, CSS_DIR);

                // Stylesheets get no substitution, but the same count check applies.
                if (Utility.CopyFiles(stylesFileName, templateCssDir, quizStyleDir, quizParams.QuizNamesList) < stylesFileName.Length)
                {
                    error = new QmakeError { errorCode = QmakeQuizCodeError.QMAKE_HTML_NO_MAKE, errMsg = _errMsg, errDescr = _errDescr };
                    return false;
                }

                // - Copie interne delle librerie
                if (quiz.Options.UseInternalLibrary)
                {
                    // Each library entry is combined with both exePath and QuizDir, so the copy
                    // keeps the same relative location. A library file missing from exePath is
                    // skipped rather than treated as an error.
                    foreach (String libraryFile in internalLinkDict.Values)
                    {
                        String libraryPath = Path.Combine(exePath, libraryFile);
                        if (File.Exists(libraryPath))
                        {
                            String dest = Path.Combine(quizParams.QuizDir, libraryFile);
                            if (!Utility.CopyFile(libraryPath, dest))
                            {
                                error = new QmakeError { errorCode = QmakeQuizCodeError.QMAKE_HTML_NO_MAKE, errMsg = _errMsg, errDescr = _errDescr };
                                return false;
                            }
                            quizParams.QuizNamesList.Add(dest);
                        }
                    }
                }

                // Creazione file di shortcut
                if (!CreateShortcut(quizParams))
                {
                    error = new QmakeError { errorCode = QmakeQuizCodeError.QMAKE_HTML_NO_MAKE, errMsg = _errMsg, errDescr = _errDescr };
                    return false;
                }

                // Copia dei file con suoni associati
                // --------------------------------------------------
                if (!CopySoundsFiles(quiz, quizMediaDir))
                {
                    error = new QmakeError { errorCode = QmakeQuizCodeError.QMAKE_HTML_NO_MAKE, errMsg = _errMsg, errDescr = _errDescr };
                    return false;
                }

                // Generazione file esterni referenziati nel quiz (CSS, JS, IMG)
                // --------------------------------------------------
                if (!MakeExternalFiles(quiz, quizScriptDir, quizStyleDir, quizMediaDir))
                {
                    error = new QmakeError { errorCode = QmakeQuizCodeError.QMAKE_HTML_NO_MAKE, errMsg = _errMsg, errDescr = _errDescr };
                    return false;
                }

                // Generazione File HTML e javascript del quiz (di cui una del profilo)
                if (!GenerateQuiz(exePath, quiz, quizParams))
                {
                    error = new QmakeError { errorCode = QmakeQuizCodeError.QMAKE_HTML_NO_MAKE, errMsg = _errMsg, errDescr = _errDescr };
                    return false;
                }
            }
            catch (Exception ex)
            {
                // An exception here does not return early. It sets error, and the comparison at
                // the end then yields false.
                _errMsg = ex.Message;
                _errDescr = ex.ToString();
                error = new QmakeError { errorCode = QmakeQuizCodeError.QMAKE_HTML_NO_MAKE, errMsg = _errMsg, errDescr = _errDescr };
                LOGS.WriteError(ex);
            }

            LOGS.WriteLine("End calling DLL");
            return error.errorCode == QmakeQuizCodeError.NONE;
        }

        /// <summary>
        /// Acts only when UseShortcut is set. It adds the shortcut file name to QuizNamesList
        /// before writing the file, and returns whether the write succeeded. Otherwise there is
        /// nothing to do, and it reports success.
        /// </summary>
        private Boolean CreateShortcut(QmakeQuizParams quizParams)
        {
            if (quizParams.UseShortcut)
            {
                String shortcutFilename = quizParams.GetShortcutHTMLFilename();
                // Only the file name of the main page is kept, so the redirect resolves relative
                // to the shortcut's own folder.
                String redirectFilename = Path.GetFileName(quizParams.GetMainHTMLFilename());

                quizParams.QuizNamesList.Add(shortcutFilename);

                return CreateShortcutFile(shortcutFilename, redirectFilename);
            }

            return true;
        }

        private Boolean CreateShortcutFile(String filename, String redirectFilename)
        {
            // A delay of 0 sends the browser to the target at once, e.g. content="0;
            // url=quiz.html".
            String refreshTag = "<meta http-equiv=\"refresh\" content=\"0; url={0}\" />";
            try
            {
                using (StreamWriter sw = new StreamWriter(filename))
                {
                    sw.WriteLine("<!DOCTYPE HTML><HTML><HEAD>");
                    sw.WriteLine(String.Format(refreshTag, redirectFilename));
                    sw.WriteLine("</HEAD><BODY></BODY></HTML>");
                }
            }
            catch (Exception ex)
            {
                // Failure is reported through the return value, and the exception text is kept for
                // CreateQuiz to copy into its error.
                _errMsg = ex.Message;
                _errDescr = ex.ToString();
                LOGS.WriteError(ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// For every custom question type used in the quiz, writes its JavaScript items into
        /// scriptsPath and its CSS items into stylePath. Its media items are decoded from base64
        /// and written into mediaPath. Each path is added to QuizNamesList, and existing files with
        /// the same name are replaced. The first exception, such as content that is not valid
        /// base64, stops the loops and returns false; paths already added stay listed.
        /// </summary>
        private Boolean MakeExternalFiles(QmakeQuiz quiz, String scriptsPath, String stylePath, String mediaPath)
        {
            try
            {
                // Estrazione dai tipi di domande richiesti, degli item da aggiungere agli HEADER di pagina
                List<CustomQuestionType> customTypeList = quiz.GetCustomQuestionTypesInQuiz();
                foreach (CustomQuestionType item in customTypeList)
                {
                    foreach (CustomHeadTag jsElem in item.JsItems.Items)
                    {
                        String jsFile = Path.Combine(scriptsPath, jsElem.FileName);
                        // WriteLine adds a line break after the stored content.
                        StreamWriter sw = new StreamWriter(jsFile);
                        sw.WriteLine(jsElem.Content);
                        sw.Close();

                        quiz.QuizParams.QuizNamesList.Add(jsFile);
                    }
                    foreach (CustomHeadTag cssElem in item.CssItems.Items)
                    {
                        String cssFile = Path.Combine(stylePath, cssElem.FileName);
                        StreamWriter sw = new StreamWriter(cssFile);
                        sw.WriteLine(cssElem.Content);
                        sw.Close();

                        quiz.QuizParams.QuizNamesList.Add(cssFile);
                    }
                    foreach (CustomHeadTag mediaElem in item.MMItems.Items)
                    {
                        String mmFile = Path.Combine(mediaPath, mediaElem.FileName);

                        // Conversione da codifica BASE64 a file
                        byte[] byteArray = Convert.FromBase64String(mediaElem.Content);

                        // FileMode.Create truncates an existing file, so generating again replaces
                        // the media file.
                        using (FileStream fileStm = new FileStream(mmFile, FileMode.Create))
                        {
                            using (BinaryWriter bWrt = new BinaryWriter(fileStm))
                            {
                                bWrt.Write(byteArray);
                            }
                        }

                        quiz.QuizParams.QuizNamesList.Add(mmFile);
                    }
                }
            }
            catch (Exception ex)
            {
                _errMsg = ex.Message;
                _errDescr = ex.ToString();
                LOGS.WriteError(ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Copies each configured sound (ok, error, warning, background) into mediaPath under its
        /// own file name and lists the destination. A null or empty path skips that sound, and
        /// ExcludeAllSounds skips all of them and returns true. All four copies are attempted even
        /// after one fails. The result is true only if every attempted copy succeeded.
        /// </summary>
        private Boolean CopySoundsFiles(QmakeQuiz quiz, String mediaPath)
        {
            Boolean part1OK = true;
            Boolean part2OK = true;
            Boolean part3OK = true;
            Boolean part4OK = true;
            if (!quiz.Options.Sounds.ExcludeAllSounds)
            {
                // Copia dei file audio negli andamenti del quiz
                if (!String.IsNullOrEmpty(quiz.Options.Sounds.OkSound))
                {
                    String dest = Path.Combine(mediaPath, Path.GetFileName(quiz.Options.Sounds.OkSound));
                    part1OK = Utility.CopyFile(quiz.Options.Sounds.OkSound, dest);
                    quiz.QuizParams.QuizNamesList.Add(dest);
                }

                if (!String.IsNullOrEmpty(quiz.Options.Sounds.ErrSound))
                {
                    String dest = Path.Combine(mediaPath, Path.GetFileName(quiz.Options.Sounds.ErrSound));
                    part2OK = Utility.CopyFile(quiz.Options.Sounds.ErrSound, dest);
                    quiz.QuizParams.QuizNamesList.Add(dest);
                }

                if (!String.IsNullOrEmpty(quiz.Options.Sounds.WarnSound))
                {
                    String dest = Path.Combine(mediaPath, Path.GetFileName(quiz.Options.Sounds.WarnSound));
                    part3OK = Utility.CopyFile(quiz.Options.Sounds.WarnSound, dest);
                    quiz.QuizParams.QuizNamesList.Add(dest);
                }
                if (!String.IsNullOrEmpty(quiz.Options.Sounds.BackgroundSound))
                {
                    String dest = Path.Combine(mediaPath, Path.GetFileName(quiz.Options.Sounds.BackgroundSound));
                    // With a flag that starts true, &= gives the same result as the plain
                    // assignment used for the other three sounds.
                    part4OK &= Utility.CopyFile(quiz.Options.Sounds.BackgroundSound, dest);
                    quiz.QuizParams.QuizNamesList.Add(dest);
                }
            }

            return part1OK && part2OK && part3OK && part4OK;
        }

        /// <summary>
        /// Needs the htmlQuiz built by CreateQuiz; called before that, htmlQuiz is null. Order
        /// matters: the quiz is registered first, then every question is added, and only then are
        /// the quiz pages and scripts copied.
        /// </summary>
        public Boolean GenerateQuiz(String exePath, QmakeQuiz quiz, QmakeQuizParams quizParams)
        {
            this.htmlQuiz.AddQuiz(quiz);

            if (!this.AddQuestions(exePath, quiz))
            {
                return false;
            }

            if (!this.htmlQuiz.CopyPages(exePath, quiz.Title, quiz.Options))
            {
                return false;
            }

            if (!this.htmlQuiz.CopyScripts(exePath, quiz.Options))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Adds every question that passes all three inclusion flags and numbers them 0, 1, 2 and
        /// so on by count of successes. A failing question does not stop the loop but is not
        /// counted, so the final check fails. Example: 5 visible questions with one failure leave
        /// autoPosition at 4, which is not 5, so the method returns false. Without slide mode, the
        /// single page and its script are built after all questions are in.
        /// </summary>
        private bool AddQuestions(String exePath, QmakeQuiz quiz)
        {
            Int32 autoPosition = 0;

            foreach (Question item in quiz.Questions)
            {
                if (item.Include && item.IsIncludedByFilter && item.IsIncludedIntoCategory)
                {
                    if (this.AddQuestion(exePath, item, quiz.CustomQst, autoPosition, quiz.Title, quiz.IntroText, quiz.EpilogueText, quiz.Options.Questions.QuestSlide))
                    {
                        autoPosition++;
                    }
                }
            }

            if (!quiz.Options.Questions.QuestSlide)
            {
                if (!this.htmlQuiz.CopyUniquePage(exePath, quiz))
                {
                    return false;
                }

                if (!this.htmlQuiz.CopyUniquePageScript(exePath, quiz))
                {
                    return false;
                }
            }
            return (autoPosition == quiz.NumOfVisibleQuestions);
        }

        /// <summary>
        /// questIndex is the zero-based position used by htmlQuiz, while the answers receive
        /// questIndex + 1, so index 0 becomes question number 1.
        /// </summary>
        private bool AddQuestion(String exePath, Question quest, CustomQuestions customQuestions, Int32 questIndex, String quizTitle, String quizIntroText, String quizEpilogueText, Boolean questSlide)
        {
            try
            {
                QmakeHtmlQuestion htmlQuestion = this.htmlQuiz.AddQuestion(quest, questIndex);
                if (htmlQuestion == null)
                {
                    return false;
                }

                // In questo caso la domanda viene aggiunta anche come slide
                if (!this.AddAnswers(htmlQuestion, quest, (questIndex + 1), customQuestions))
                {
                    return false;
                }

                if (!htmlQuestion.AddSlides(quest))
                {
                    return false;
                }

                // Domanda standalone con aggiunta del codice per slide
                if (questSlide)
                {
                    // In slide mode each question gets its own page and script; otherwise
                    // AddQuestions builds one shared page after the loop.
                    if (!htmlQuestion.CopyPage(exePath, quest, quizTitle, quizIntroText, quizEpilogueText, customQuestions))
                    {
                        return false;
                    }
                    if (!htmlQuestion.CopyScript(exePath, quest))
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                _errMsg = ex.Message;
                _errDescr = ex.ToString();
                LOGS.WriteError(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Chooses the answer builder by question type. A type not listed in the switch adds no
        /// answers and still returns true.
        /// </summary>
        private bool AddAnswers(QmakeHtmlQuestion htmlQuestion, Question quest, Int32 questNum, CustomQuestions customQuestions)
        {
            try
            {
                switch (quest.Type)
                {
                    case QuestionType.QMAKE_MULTIANS: htmlQuestion.AddChoiceAnswer(quest, questNum); break;
                    case QuestionType.QMAKE_BOOLEAN: htmlQuestion.AddBooleanAnswer(quest, questNum); break;
                    case QuestionType.QMAKE_OPENANS: htmlQuestion.AddOpenAnswer(quest, questNum); break;
                    case QuestionType.QMAKE_CUSTOMQST: htmlQuestion.AddCustomTypeAnswer(quest, questNum, customQuestions); break;
                    case QuestionType.QMAKE_FILLGAP: htmlQuestion.AddFillGapAnswer(quest, questNum); break;
                    case QuestionType.QMAKE_MATCHING: htmlQuestion.AddMatchingAnswer(quest, questNum); break;
                }
            }
            catch (Exception ex)
            {
                _errMsg = ex.Message;
                _errDescr = ex.ToString();
                LOGS.WriteError(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds a JavaScript array literal with one entry per included question, using the same
        /// three flags as AddQuestions. Each entry is the question's weight, or 0 for open-answer
        /// questions. Weights 2, then an open question, then 3 give "[2,0,3]"; with no included
        /// questions the result is "[]".
        /// </summary>
        private String GetNotValuatedQuestionsArray(QmakeQuiz quiz)
        {
            String result = "[";
            foreach (Question question in quiz.Questions)
            {
                if (question.Include && question.IsIncludedByFilter && question.IsIncludedIntoCategory)
                {
                    // A comma is needed only once something follows the opening bracket.
                    if (result != "[")
                    {
                        result += ",";
                    }
                    result += (question.Type != QuestionType.QMAKE_OPENANS) ? question.Weight.ToString() : "0";
                }
            }
            result += "]";
            return result;
        }
    }
}
