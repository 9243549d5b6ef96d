using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;

using QuizFaber.Common;
using QuizFaber.Common.Export;
using QuizFaber.Common.FileSystem;
using QuizFaber.Common.Utils;

using QuizFaber.Export;
using QuizFaber.Import;
using QuizFaber.Layout;
using QuizFaber.Loader;
using QuizFaber.Model.Layouts;
using QuizFaber.Model.Quiz;
using QuizFaber.Model.Quiz.Results;
using QuizFaber.Model.Questions;
using QuizFaber.Moodle;
using QuizFaber.Report;
using QuizFaber.Utils;
using QuizFaber.Utils.FTP;
using QuizFaber.Common.Net;

namespace QuizFaber
{
    /// <summary>
    /// Classe per la gestione dello scenario in genere
    /// </summary>
    /// <seealso cref="System.Collections.ICollection" />
    /// <seealso cref="System.IDisposable" />
    public class QmakeScenario : ICollection, IDisposable
    {
        /// <summary>
        /// Quiz contenente le domande e i parametri
        /// </summary>
        private QmakeQuiz        quiz;

        /// <summary>
        /// numero corrente della domanda
        /// </summary>
        private Int16            currQstNum;

        /// <summary>
        /// gestione del caricatore di uno scenario
        /// </summary>
        private QmakeLoader      loader;

        /// <summary>
        /// gestione del caricatore di un file di Moodle
        /// </summary>
        private MoodleLoader     mLoader;

        /// <summary>
        /// riporta i risultati di un quiz
        /// </summary>
        private QmakeQuizReport  report;

        /// <summary>
        /// gestione della generazione del quiz
        /// </summary>
        private QmakeQuizGenerator quizGenerator;

        /// <summary>
        /// gestione del layout
        /// </summary>
        private QmakeLayout      layout;

        /// <summary>
        /// esportatore dello scenario
        /// </summary>
        private QmakeExportBase   exporter;

        /// <summary>
        /// Stampatore
        /// </summary>
        private QmakePrint        printer;

        /// <summary>
        /// contatore della linea corrente durante la stampa
        /// </summary>
        private int               printCurrStep;

        /// <summary>
        /// gestione del processo di FTP 
        /// </summary>
        private FtpClient         ftpManager;

#pragma warning disable IDE0044 // Aggiungi modificatore readonly
        /// <summary>
        /// se file aperto
        /// </summary>
        private bool              _isOpened;

        /// <summary>
        /// messaggio di errore
        /// </summary>
        private string            _errMsg;

        /// <summary>
        /// descrizione completa dell'errore
        /// </summary>
        private string            _errDescr;

        /// <summary>
        /// lista di messaggi di attenzione
        /// </summary>
        protected List<string> _warnMsg;
#pragma warning restore IDE0044 // Aggiungi modificatore readonly

        /// <summary>
        /// se file modificato
        /// </summary>
        private bool              _hasChanges;

        /// <summary>
        /// sopratutto contenente le impostazioni globali di quizfaber
        /// </summary>
        private QmakeSettings     settings;

        /// <summary>
        /// password del quiz
        /// </summary>
        private string            password;

        /// <summary>
        /// se è criptato
        /// </summary>
        private bool              isCrypted;

        /// <summary>
        /// controllo di toggle
        /// </summary>
        private bool              lastIncludeOrExcludeAll;

        /// <summary>
        /// da dove o dove importa o esporta lo scenario
        /// </summary>
        private QmakeImpExpOriginDestination originDest;

        /// <summary>
        /// versione del QuizFaber col quale è stato generato il file
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// sottoversione della versione
        /// </summary>
        public string Stage { get; set; }

        /// <summary>
        /// Gets the report.
        /// </summary>
        /// <value>
        /// The report.
        /// </value>
        public QmakeQuizReport Report
        {
            get { return report; }
        }

        #region Costruttore distruttore
        /// <summary>
        /// Initializes a new instance of the <see cref="QmakeScenario"/> class.
        /// </summary>
        /// <param name="settings">Le impostazioni generali</param>
        public QmakeScenario(QmakeSettings settings)
        {
            this.settings = settings;

            Version            = Constants.QUIZFABER_VERSION;
            Stage              = Constants.QUIZFABER_SUBVERSION;
            quiz               = new QmakeQuiz (settings.DefTextFormat, settings.DefRndAns);
            loader             = new QmakeLoader(this);
            mLoader            = new MoodleLoader(this);
            this.report        = new QmakeQuizReport();
            ftpManager         = new FtpClient(settings.FtpSettings);
            this.layout        = new QmakeLayout(settings.DefaultFontName);
            exporter           = null;
            printer            = null;
            this.quizGenerator = null;
            printCurrStep      = 0;
            // The toggle starts true, so the first IncludeOrExcludeAllQuestions call excludes
            // every question.
            lastIncludeOrExcludeAll = true;
            originDest         = QmakeImpExpOriginDestination.NONE;

            this._warnMsg      = new List<string>();
            this._errMsg       = null;
            this._errDescr     = null;

            // Clear calls report.Clear and _warnMsg.Clear, so it must run after both have been
            // created above.
            Clear();
        }
        #endregion

        #region Operazioni principali
        /// <summary>
        /// Cancella la quiz
        /// </summary>
        /// <returns></returns>
        public bool Clear()
        {
            this._isOpened   = false;
            this._errMsg     = null;
            this._errDescr   = null;
            this._warnMsg.Clear();

            this.currQstNum  = 0;
            this._hasChanges = false;
            // The password resets to an empty string, not null.
            this.password    = "";
            this.isCrypted   = false;

            this.report.Clear();

            return true;
        }
        #endregion

        #region Proprietà
        /// <summary>
        /// Gets the quiz.
        /// </summary>
        /// <value>
        /// The quiz.
        /// </value>
        public QmakeQuiz Quiz
        {
            get { return quiz; }
        }

        /// <summary>
        /// Gets or sets the options.
        /// </summary>
        /// <value>
        /// The options.
        /// </value>
        public QmakeOptions Options
        {
            get { return quiz.Options;  }
            set { quiz.Options = value; }
        }
        
        /// <summary>
        /// Gets or sets the quiz parameters.
        /// </summary>
        /// <value>
        /// The quiz parameters.
        /// </value>
        public QmakeQuizParams QuizParams
        {
            get { return this.quiz.QuizParams;      }
            set { this.quiz.QuizParams = value;      }
        }

        /// <summary>
        /// Gets or sets the quiz generator.
        /// </summary>
        /// <value>
        /// The quiz generator.
        /// </value>
        public QmakeQuizGenerator QuizGenerator
        {
            get { return quizGenerator;  }
            set { quizGenerator = value; }
        }

        /// <summary>
        /// Gets the loader.
        /// </summary>
        /// <value>
        /// The loader.
        /// </value>
        public QmakeLoader Loader
        {
            get { return loader;  }
        }

        /// <summary>
        /// Gets or sets the layout.
        /// </summary>
        /// <value>
        /// The layout.
        /// </value>
        public QmakeLayout Layout
        {
            get { return layout;  }
            set { layout = value; }
        }

        /// <summary>
        /// Gets the exporter.
        /// </summary>
        /// <value>
        /// The exporter.
        /// </value>
        public QmakeExportBase Exporter
        {
            get { return exporter;  }
        }

        /// <summary>
        /// Gets the categories.
        /// </summary>
        /// <value>
        /// The categories.
        /// </value>
        public Categories Categories
        {
            get { return quiz.Categories;  }
        }

        /// <summary>
        /// delle domande non originali
        /// </summary>
        /// <value>
        /// The custom qst.
        /// </value>
        public CustomQuestions CustomQst
        {
            get { return quiz.CustomQst; }
            set { quiz.CustomQst = value; }
        }

        /// <summary>
        /// Gets the questions.
        /// </summary>
        /// <value>
        /// The questions.
        /// </value>
        public QuestionsCollection Questions
        {
            get { return quiz.Questions; }
        }

        /// <summary>
        /// Gets the filename.
        /// </summary>
        /// <value>
        /// The filename.
        /// </value>
        public string Filename
        {
            get { return quiz.FileName;  }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is opened.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is opened; otherwise, <c>false</c>.
        /// </value>
        public bool IsOpened
        {
            get { return _isOpened;  }
        }

        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        /// <value>
        /// The password.
        /// </value>
        public string Password
        {
            get { return password;  }
            set { password = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is crypted.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is crypted; otherwise, <c>false</c>.
        /// </value>
        public bool IsCrypted
        {
            get { return isCrypted;  }
            set { isCrypted = value; }
        }

        /// <summary>
        /// Gets or sets the origin destination.
        /// </summary>
        /// <value>
        /// The origin destination.
        /// </value>
        public QmakeImpExpOriginDestination OriginDestination
        {
            get { return originDest; }
            set { originDest = value;  }
        }
        #endregion

        #region Metodi (open, save, close, cleanup, print, import, export, publish)
        /// <summary>
        /// Apre un file XQZ.
        /// </summary>
        /// <param name="fileParams">I parametri d'apertura</param>
        /// <param name="bw">Il worker. Se diversa da <c>null</c> indica che l'apertura va fatta in modalità asincrona.
        /// In un visualizzatore di finestre di attesa.</param>
        /// <returns>
        /// <c>true</c> se è andato a buon fine, <c>false</c> in caso contrario.
        /// </returns>
        public bool Open(QmakeOpenStoreFileParams fileParams, BackgroundWorker bw)
        {
            // The error fields are reset at the start of every operation, so HasError reflects
            // only the latest call.
            this._errMsg   = null;
            this._errDescr = null;

            string data;
            string decryptedFile = "";
            string fileToOpen = fileParams.FileName;
            if (fileParams.IsCrypted)
            {
                // An encrypted file goes through a plaintext copy on disk. The raw data is read
                // and decrypted into decryptedFile, and that file is then loaded like an ordinary
                // one.
                if (!loader.LoadEncryptedData(fileToOpen, out data))
                {
                    this._errMsg   = loader.ErrorMessage;
                    this._errDescr = loader.ErrorDescription;
                    return false;
                }
                if (!loader.SaveDecryptedQuiz(data, fileParams.Password, out decryptedFile))
                {
                    this._errMsg   = loader.ErrorMessage;
                    this._errDescr = loader.ErrorDescription;
                    return false;
                }

                fileToOpen = decryptedFile;
            }

            if (!loader.LoadQuiz(fileToOpen))
            {
                this._errMsg   = loader.ErrorMessage;
                this._errDescr = loader.ErrorDescription;
                return false;
            }
            // The decrypted copy is removed once its content is in memory.
            if (fileParams.IsCrypted) File.Delete(decryptedFile);

            this._isOpened   = true;
            this._hasChanges = false;
            // FileName keeps the original encrypted path, not the decrypted copy. Together with
            // IsCrypted and Password this makes Save write back to the same file and encrypt it
            // again.
            this.quiz.FileName = fileParams.FileName;
            IsCrypted        = fileParams.IsCrypted;
            Password         = fileParams.Password;

            // Applied after every successful Open, so quizzes stored with retired sending levels
            // come up with saving disabled.
            ResolveDeprecatedOptions();

            return true;
        }

        /// <summary>
        /// importa da un file XML
        /// </summary>
        /// <param name="fileName">il file contenente la struttura XML</param>
        /// <param name="bw">
        /// Il worker. Se diverso da <c>null</c> indica che l'apertura va fatta in modalità asincrona.
        /// </param>
        /// <returns></returns>
        public bool ImportQZ(string fileName, BackgroundWorker bw)
        {
            this._errMsg   = null;
            this._errDescr = null;

            QZLoader QZLoader = new QZLoader(this);
            if (QZLoader.ImportQZ(fileName))
            {
                this._isOpened   = true;
                this._hasChanges = false;

                string basePath = Path.GetDirectoryName(fileName);
                string baseName = Path.GetFileNameWithoutExtension(fileName);
                // The imported quiz gets an .xqz name next to its source, so "dir/test.qz" becomes
                // "dir/test.xqz". Save then never writes over the imported file.
                this.quiz.FileName = Path.Combine(basePath, baseName + ".xqz");

                ResolveDeprecatedOptions();

                return true;
            }
            else
            {
                this._errMsg   = QZLoader.ErrorMessage;
                this._errDescr = QZLoader.ErrorDescription;
                return false;
            }
        }

        /// <summary>
        /// importa da un file Moodle
        /// </summary>
        /// <param name="fileName">il file contenente la struttura XML</param>
        /// <param name="bw">
        /// Il worker. Se diverso da <c>null</c> indica che l'apertura va fatta in modalità asincrona.
        /// </param>
        /// <returns></returns>
        public bool ImportMoodle(string fileName, BackgroundWorker bw)
        {
            this._errMsg   = null;
            this._errDescr = null;

            // Set before loading, and left as MOODLE even if loading fails.
            this.originDest = QmakeImpExpOriginDestination.MOODLE;
            if (mLoader.LoadMoodle(fileName))
            {
                this._isOpened   = true;
                this._hasChanges = false;

                string basePath = Path.GetDirectoryName(fileName);
                string baseName = Path.GetFileNameWithoutExtension(fileName);
                this.quiz.FileName = Path.Combine(basePath, baseName + ".xqz");

                return true;
            }
            else
            {
                this._errMsg   = mLoader.ErrorMessage;
                this._errDescr = mLoader.ErrorDescription;
                return false;
            }
        }

        /// <summary>
        /// Importa da altri formati
        /// </summary>
        /// <param name="fileName">Il nome file.</param>
        /// <param name="bw">The bw.</param>
        /// <returns></returns>
        public bool ImportOthers(string fileName, BackgroundWorker bw)
        {
            this._errMsg   = null;
            this._errDescr = null;

            QmakeImportPatenteB import = new QmakeImportPatenteB(this);
            if (import.Import(fileName))
            {
                this._isOpened   = true;
                this._hasChanges = false;

                string basePath = Path.GetDirectoryName(fileName);
                string baseName = Path.GetFileNameWithoutExtension(fileName);
                this.quiz.FileName = Path.Combine(basePath, baseName + ".xqz");
                return true;
            }
            else
            {
                this._errMsg   = import.ErrorMessage;
                this._errDescr = import.ErrorDescription;
                return false;
            }
        }

        /// <summary>
        /// Salva il file nel formato XQZ
        /// </summary>
        /// <param name="doBackupCopy">se <c>true</c> crea una copia .xqz al file .qbk</param>
        /// <param name="doRestoreCopy">per ripristinare un qbk</param>
        /// <returns>
        /// <c>true</c> se è andato a buon fine, <c>false</c> in caso contrario.
        /// </returns>
        public bool Save(bool doBackupCopy, bool doRestoreCopy)
        {
            this._errMsg   = null;
            this._errDescr = null;

            // Backup runs before the restore rename and before the write, so it captures the
            // previous on-disk content under the current name.
            if (doBackupCopy) Backup();
            if (doRestoreCopy)
            {
                // When a .qbk is open, the save is redirected to the .xqz name rebuilt from it.
                // FileName stays changed afterwards, so later saves also go to the .xqz.
                string restoreFile = GetRestoreFileName();
                if (restoreFile != null) this.quiz.FileName = restoreFile;
            }

            bool res;
            // Encryption follows the state set by Open, and the password stored there is reused.
            if (!this.isCrypted)
            {
                res = loader.SaveQuiz(quiz.FileName);
            }
            else
            {
                res = loader.SaveEncryptedQuiz(quiz.FileName, password);
            }

            if (res)
            {
                this._hasChanges = false;
                return true;
            }
            else
            {
                this._errMsg   = loader.ErrorMessage;
                this._errDescr = loader.ErrorDescription;
                return false;
            }
        }

        /// <summary>
        /// Salva il file nel formato XQZ, cambiando nome
        /// </summary>
        /// <param name="fileNameAs">Il file name as.</param>
        /// <param name="doBackupCopy">se <c>true</c> crea una copia .xqz al file .qbk</param>
        /// <returns>
        /// <c>true</c> se è andato a buon fine, <c>false</c> in caso contrario.
        /// </returns>
        public bool SaveAs(string fileNameAs, bool doBackupCopy)
        {
            this._errMsg = null;
            this._errDescr = null;

            if (doBackupCopy) Backup();

            bool res;
            if (!this.isCrypted)
            {
                res = loader.SaveQuiz(fileNameAs);
            }
            else
            {
                res = loader.SaveEncryptedQuiz(fileNameAs, password);
            }

            if (res)
            {
                // FileName changes only after a successful write, so the old name survives a
                // failure. Any backup copies the current file, not fileNameAs.
                quiz.FileName = fileNameAs;
                this._hasChanges = false;
                return true;
            }
            else
            {
                this._errMsg = loader.ErrorMessage;
                this._errDescr = loader.ErrorDescription;
                return false;
            }
        }

        /// <summary>
        /// Determina se è un file di backup
        /// </summary>
        /// <returns></returns>
        public bool IsBackupFile()
        {
            // The extension check ignores case. The result is always false when no file is open.
            return this._isOpened && Path.GetExtension(quiz.FileName).ToUpper() == ".QBK";
        }

        /// <summary>
        /// Restituisce il nome file a cui è assegnato il backup
        /// </summary>
        /// <returns></returns>
        public string GetRestoreFileName()
        {
            // Any exception here is logged and turned into a null result, including a null
            // FileName reaching ToUpper.
            try
            {
                if(Path.GetExtension(this.quiz.FileName).ToUpper() != ".QBK")
                {
                    return null;
                }

                // Reverses the Backup naming. The last two underscore-separated parts, date and
                // time, are dropped and ".xqz" is appended, so "my_quiz_YYYYMMDD_HHMMSS.qbk" gives
                // "my_quiz.xqz". Underscores inside the base name are kept.
                string fileName    = Path.GetFileNameWithoutExtension(this.quiz.FileName);
                int    lastUnderl  = fileName.LastIndexOf('_');
                int    lastUnderl2 = -1;
                // Both underscores must sit after position 0. A name with fewer such underscores
                // yields null, and Save then writes to the .qbk name itself.
                if (lastUnderl > 0)
                {
                    lastUnderl2 = fileName.Substring(0, lastUnderl).LastIndexOf('_');
                    if (lastUnderl2 > 0)
                    {
                        fileName = fileName.Substring(0, lastUnderl2);
                        return Path.Combine(Path.GetDirectoryName(this.quiz.FileName), fileName + ".xqz");
                    }
                }
            }
            catch (Exception e) { LOGS.WriteError(e); }

            return null;
        }

        /// <summary>
        /// Effettua il salvataggio nel formato Backup
        /// </summary>
        /// <returns></returns>
        private bool Backup()
        {
            try
            {
                // An opened backup is never backed up again. Returning true lets the save go on.
                if(Path.GetExtension(this.quiz.FileName).ToUpper() == ".QBK")
                {
                    return true;
                }

                //attacco la data cosi puo ripristinare
                DateTime now = DateTime.Now;
                // The timestamp is built as yyyyMMdd_HHmmss, 15 characters, zero-padded so backups
                // sort by time. GetRestoreFileName relies on it holding exactly one underscore.
                string date = now.Year.ToString("D4") + now.Month.ToString("D2") + now.Day.ToString("D2") + 
                    "_" + now.Hour.ToString("D2") + now.Minute.ToString("D2") + now.Second.ToString("D2");

                string fileNameDateTime = Path.GetFileNameWithoutExtension(this.quiz.FileName) + "_" + date + ".qbk";
                string fileNameDateTimeFullPath = Path.Combine(Path.GetDirectoryName(this.quiz.FileName), fileNameDateTime);

                // Copies the file as it is on disk, before the save overwrites it. Overwrite is
                // true, so two backups taken within the same second share one name and the later
                // one wins.
                File.Copy(this.quiz.FileName, fileNameDateTimeFullPath, true);
                return true;
            }
            catch (Exception e) { LOGS.WriteError(e); }
            return false;
        }

        /// <summary>
        /// Chiude il file.
        /// </summary>
        /// <returns>
        /// <c>true</c> se è andato a buon fine, <c>false</c> in caso contrario.
        /// </returns>
        public bool Close()
        {
            this._isOpened = false;

            // Temporary image files are removed from each question. Clear afterwards resets flags,
            // password and report but does not drop the questions.
            DeleteTempFile();
            Clear();
            return true;
        }
        
        /// <summary>
        /// importa da un altro scenario
        /// </summary>
        /// <param name="importParams">i parametri per import/export dello scenario</param>
        /// <returns>
        /// il codice di errore se importazione non va a buon fine, altrimenti se va a buon
        /// fine restituisce numero di domande importate
        /// </returns>
        public int Import(QmakeImportExportQuizParams importParams)
        {
            // Returns the number of questions inserted. A result of 0 means either nothing was
            // included or the position was not recognised.
            int res = 0;

            // Categories and custom types are merged before any question is inserted, so imported
            // questions find the names they refer to. Entries whose name already exists keep the
            // local definition.
            this.MergeCategories(importParams.Scenario.Categories);
            this.MergeCustomQuestionTypes(importParams.Scenario.CustomQst);

            if (importParams.Position == QmakeImportPosition.POSITION_LAST) // accodo in fondo ai quiz
            {
                // Imported questions are numbered after the current last one. With 10 questions
                // and 3 included, they become 11, 12 and 13. Numbering follows res, so excluded
                // source questions leave no gaps.
                short currNumOfQuestions = this.quiz.NumOfQuestions;
                foreach (Question qst in importParams.Scenario.Questions)
                {
                    if (importParams.IsIncluded(qst.Num))
                    {
                        // Num is rewritten on the Question object taken from the source scenario,
                        // before it is inserted here.
                        qst.Num = (short)(currNumOfQuestions + res + 1);
                        this.quiz.Questions.InsertQuestion(qst);
                        res++;

                        this.quiz.NumOfQuestions++;
                    }
                }
            }
            else if (importParams.Position == QmakeImportPosition.POSITION_BEFORE) // prime della domanda di riferimento
            {
                // sposta tutte le domande per fare spazio
                this.quiz.Questions.ShiftNumQuestion(1, importParams.NumOfQuestions());
                this.quiz.NumOfQuestions += (short)importParams.NumOfQuestions();

                foreach (Question qst in importParams.Scenario.Questions)
                {
                    if (importParams.IsIncluded(qst.Num))
                    {
                        qst.Num = (short)(res + 1);
                        this.quiz.Questions.InsertQuestion(qst);
                        res++;
                    }
                }
            }
            else if (importParams.Position == QmakeImportPosition.POSITION) // in quella specifica posizione
            {
                // Works like the case above, but starts at FromQuest. With position 5 and three
                // included questions, the imported ones take 5, 6 and 7.
                short position = (short)importParams.FromQuest;
                this.quiz.Questions.ShiftNumQuestion(position, importParams.NumOfQuestions());
                this.quiz.NumOfQuestions += (short)importParams.NumOfQuestions();

                foreach (Question qst in importParams.Scenario.Questions)
                {
                    if (importParams.IsIncluded(qst.Num))
                    {
                        qst.Num = (short)(position + res);
                        this.quiz.Questions.InsertQuestion(qst);
                        res++;
                    }
                }
            }
            else
            {
                // An unknown position inserts nothing and returns 0, after categories and custom
                // types have already been merged.
                LOGS.WriteError("CODING ERROR : import position unknown");
            }

            // Clear resets the source's flags, password, errors and report. It does not empty its
            // question list.
            importParams.Scenario.Clear();
            return res;
        }
        
        /// <summary>
        /// esporta lo scenario
        /// </summary>
        /// <param name="exportParams">i parametri per import/export dello scenario</param>
        /// <returns>
        /// il codice di errore se esportazione non va a buon fine
        /// </returns>
        public int Export(QmakeImportExportQuizParams exportParams)
        {
            int err = -1;

            this._errMsg   = null;
            this._errDescr = null;

            // Reset first, so the Exporter property never shows an exporter left over from an
            // earlier call.
            exporter = null;
            // Every concrete format builds its exporter and then jumps to the PS case, which holds
            // the shared run-and-collect step. Choosing PS directly reaches that step with
            // exporter null and returns -1.
            switch (exportParams.ExportFormat)
            {
                case QmakeExportFormat.PLAIN_TEXT:
                    exporter = new QmakeExportText  (settings, exportParams);// esportazione in formato PLAIN_TEXT
                    goto case QmakeExportFormat.PS;

                case QmakeExportFormat.XML:
                    exporter = new QmakeExportXML   (settings, exportParams); // esportazione in formato XML
                    goto case QmakeExportFormat.PS;

                case QmakeExportFormat.HTML:	
                    exporter = new QmakeExportHTML  (settings, exportParams); // esportazione in formato HTML
                    goto case QmakeExportFormat.PS;

                case QmakeExportFormat.EXCEL:
                    exporter = new QmakeExportExcel (settings, exportParams); // esportazione in formato Excel
                    goto case QmakeExportFormat.PS;

                case QmakeExportFormat.CSV:
                    exporter = new QmakeExportCSV   (settings, exportParams); // esportazione in formato CSV
                    goto case QmakeExportFormat.PS;

                case QmakeExportFormat.PDF:
                    ExportBase epdf = new ExportPDF(exportParams.FontFamily, exportParams.FontName, Convert.ToInt32(exportParams.FontSize));
                    exporter = new QmakeExportGeneric(settings, exportParams, epdf);// esportazione in formato PDF
                    goto case QmakeExportFormat.PS;

                case QmakeExportFormat.RTF:
                    ExportBase ertf = new ExportRTF(exportParams.FontFamily, exportParams.FontName, Convert.ToInt32(exportParams.FontSize));					    
                    exporter = new QmakeExportGeneric(settings, exportParams, ertf);// esportazione in formato RTF
                    goto case QmakeExportFormat.PS;

                case QmakeExportFormat.PS:
                    if (exporter != null)
                    {
                        err = exporter.Export();
                        // For PDF, the profile's argument, author and corporation are written into
                        // a temporary copy, and that copy then replaces the exported file.
                        if (exportParams.ExportFormat == QmakeExportFormat.PDF)
                        {
                            //aggiorno i metadati
                            try
                            {
                                // A metadata failure is only logged. err keeps the result of the
                                // export itself.
                                string tmpPdf = EnvironmentDirectory.GetTempFolder() + "tmp.pdf";
                                ExportPDF.ChangeMetadata(exportParams.FileName, tmpPdf, exportParams.Scenario.Title, exportParams.Scenario.Options.Profile.Argument,
                                    exportParams.Scenario.Options.Profile.Author, exportParams.Scenario.Options.Profile.Corporation);
                                File.Copy(tmpPdf, exportParams.FileName, true);
                            }
                            catch(Exception e){ LOGS.WriteError(e); }
                        }
                        // The error fields are copied from the exporter even when the export
                        // succeeds, so HasError mirrors the exporter's state.
                        this._errMsg   = exporter.ErrorMessage;
                        this._errDescr = exporter.ErrorDescription;
                    }
                    return err;

                default:
                    LOGS.WriteError("export format not recognized : " + exportParams.ExportFormat.ToString());
                    err = -1;
                    break;
            }

            return err;
        }

        /// <summary>
        /// Exports the moodle.
        /// </summary>
        /// <param name="exportParams">The export parameters.</param>
        /// <returns></returns>
        public bool ExportMoodle(QmakeImportExportQuizParams exportParams)
        {
            this._errMsg   = null;
            this._errDescr = null;

            if (mLoader.SaveMoodle(exportParams))
            {
                return true;
            }
            else
            {
                this._errMsg = mLoader.ErrorMessage;
                this._errDescr = mLoader.ErrorDescription;
                return false;
            }
        }

        /// <summary>
        /// Gets the moodle loader.
        /// </summary>
        /// <value>
        /// The moodle loader.
        /// </value>
        public MoodleLoader MoodleLoader
        {
            get { return mLoader; }
        }

        /// <summary>
        /// Stampa lo scenario - inizializza
        /// </summary>
        /// <param name="exportParams">The export parameters.</param>
        /// <param name="forQuiz">if set to <c>true</c> [for quiz].</param>
        public void BeginPrint(QmakeImportExportQuizParams exportParams, bool forQuiz)
        {
            this._errMsg = null;
            this._errDescr = null;

            // Each print job needs a new printer and a step counter reset to 0.
            printer = new QmakePrint(settings, exportParams, forQuiz);
            printCurrStep = 0;
        }

        /// <summary>
        /// Stampa lo scenario - stampa riga per riga
        /// </summary>
        /// <param name="ev">The ev.</param>
        /// <returns>
        /// <c>false</c> if there is no active printer or an error occurred; otherwise <c>true</c>.
        /// </returns>
        public bool Print(PrintPageEventArgs ev)
        {
            if(printer != null)
            {
                // printCurrStep is passed by reference, so each PrintPage event resumes where the
                // previous page stopped.
                printer.Print(ev, ref printCurrStep);
                this._errMsg = printer.ErrorMessage;
                this._errDescr = printer.ErrorDescription;

                // After the last page the printer is released. Further Print calls return false
                // until BeginPrint is called again.
                if(ev.HasMorePages == false)
                {
                    printer = null;
                }

                // A page counts as printed when the printer reported neither an error message nor
                // a description.
                return !HasError;
            }

            return false;
        }
        #endregion

        #region Web-Server
        /// <summary>
        /// Resolve deprecated options.
        /// Risolve le opzioni deprecate.
        /// </summary>
        void ResolveDeprecatedOptions()
        {
            // Corregge le opzioni deprecate
            if (Options.Saving.SaveLevel == QmakeSavingLevel.QMAKE_SEND_WEBFORM ||
               Options.Saving.SaveLevel == QmakeSavingLevel.QMAKE_SEND_EMAIL ||
               Options.Saving.SaveLevel == QmakeSavingLevel.QMAKE_SEND_WEBFORM_LOCAL)
            {
                // The three sending levels handled here are replaced by no saving at all.
                Options.Saving.SaveLevel = QmakeSavingLevel.QMAKE_NO_SAVE;
            }
        }

        /// <summary>
        /// Collegamento al web-server remoto
        /// </summary>
        /// <returns>true se tutto Ok, altrimenti false</returns>
        public bool ConnectToWebServer()
        {
            this._errMsg   = null;
            this._errDescr = null;
            this._warnMsg.Clear();
            // The remote server comes from the quiz's own saving options. The local variants use
            // the application-wide LocalServerSettings instead.
            bool res = report.ConnectToWebServer(Options.Saving);
            if (!res)
            {
                this._errMsg   = report.ErrorMessage;
                this._errDescr = report.ErrorDescription;
            }
            return res;
        }

        /// <summary>
        /// Collegamento al web-server locale
        /// </summary>
        /// <returns>true se tutto Ok, altrimenti false</returns>
        public bool ConnectToLocalWebServer()
        {
            this._errMsg = null;
            this._errDescr = null;
            this._warnMsg.Clear();
            bool res = report.ConnectToWebServer(settings.LocalServerSettings);
            if (!res)
            {
                this._errMsg = report.ErrorMessage;
                this._errDescr = report.ErrorDescription;
            }
            return res;
        }

        /// <summary>
        /// Lettura dei risultati del test nel web-server remoto
        /// </summary>
        /// <returns>true se tutto Ok, altrimenti false</returns>
        public bool ReadQuizResultsFromServer()
        {
            this._errMsg   = null;
            this._errDescr = null;
            this._warnMsg.Clear();
            bool res = report.ReadQuizResults(Options.Saving);
            if (!res)
            {
                this._errMsg   = report.ErrorMessage;
                this._errDescr = report.ErrorDescription;
            }
            return res;
        }

        /// <summary>
        /// Lettura dei risultati del test nel web-server locale
        /// </summary>
        /// <returns>true se tutto Ok, altrimenti false</returns>
        public bool ReadQuizResultsFromLocalServer()
        {
            this._errMsg   = null;
            this._errDescr = null;
            this._warnMsg.Clear();
            bool res = report.ReadQuizResults(settings.LocalServerSettings);
            if (!res)
            {
                this._errMsg = report.ErrorMessage;
                this._errDescr = report.ErrorDescription;
            }
            return res;
        }

        /// <summary>
        /// Risultati dettaglio
        /// </summary>
        /// <param name="result">The result.</param>
        /// <param name="isLocal">if set to <c>true</c> [is local].</param>
        /// <returns></returns>
        public bool ReadQuizResultsDetails(QmakeQuizResults result, bool isLocal)
        {
            this._errMsg   = null;
            this._errDescr = null;
            this._warnMsg.Clear();
            bool res;
            if(!isLocal)
            {
                res = report.ReadQuizResultDetails(result, Options.Saving, QuizParams.GetDefLanguage());
            }
            else
            {
                res = report.ReadQuizResultDetails(result, settings.LocalServerSettings, QuizParams.GetDefLanguage());
            }
            if (!res)
            {
                this._errMsg = report.ErrorMessage;
                this._errDescr = report.ErrorDescription;
            }
            return res;
        }

        /// <summary>
        /// Lettura dei risultati del test nel web-server
        /// </summary>
        /// <returns>true se tutto ok, altrimenti false</returns>
        public bool ReadQuizResultsDetails(List<QmakeQuizResults> results, bool isLocal)
        {
            bool res = true;

            // Every result is attempted even after a failure, and the return is false if any of
            // them failed. Each call resets the error fields, so those fields describe only the
            // last result.
            foreach(QmakeQuizResults result in results)
            {
                if(!ReadQuizResultsDetails(result, isLocal))
                {
                    res = false;
                }
            }

            return res;
        }
        #endregion

        #region Proprietà fine
        /// <summary>
        /// rimuove il file temp delle immagini dalle tracce, se presente (chiamato dalla Close())
        /// </summary>
        void DeleteTempFile()
        {
            foreach (Question question in quiz.Questions)
            {
                question.DeleteTempFile();
            }
        }

        /// <summary>
        /// Determina se ha un nome di file o meno
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance has filename; otherwise, <c>false</c>.
        /// </value>
        public bool HasFilename
        {
            // Only null counts as having no name. An empty string counts as a name.
            get { return quiz.FileName != null; }
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name
        {
            get { return quiz.Name; }
        }

        /// <summary>
        /// Determina se ha delle modifiche.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has changes; otherwise, <c>false</c>.
        /// </value>
        public bool HasChanges
        {
            get { return _hasChanges; }
            set { _hasChanges = value; }
        }

        /// <summary>
        /// Gets the titolo del quiz
        /// </summary>
        /// <value>
        /// The title.
        /// </value>
        public string Title
        {
            get { return quiz.Title;  }
            set { quiz.Title = value; }
        }

        /// <summary>
        /// Gets the intro text.
        /// </summary>
        /// <value>
        /// The intro text.
        /// </value>
        public string IntroText
        {
            get { return quiz.IntroText;  }
            set { quiz.IntroText = value; }
        }

        /// <summary>
        /// Gets the epilogue text.
        /// </summary>
        /// <value>
        /// The epilogue text.
        /// </value>
        public string EpilogueText
        {
            get { return quiz.EpilogueText;  }
            set { quiz.EpilogueText = value; }
        }

        /// <summary>
        /// Gets the num of questions.
        /// </summary>
        /// <value>
        /// The num of questions.
        /// </value>
        public Int16 NumOfQuestions
        {
            get { return quiz.NumOfQuestions; }
        }

        /// <summary>
        /// Gets the num of included questions.
        /// </summary>
        /// <value>
        /// The num of included questions.
        /// </value>
        public Int16 NumOfIncludedQuestions
        {
            get
            {
                Int16 n = 0;

                foreach (Question Question in quiz.Questions)
                {
                    if (Question.Include) n++;
                }
                return n;
            }
        }

        /// <summary>
        /// Gets the num of visible questions.
        /// </summary>
        /// <value>
        /// The num of visible questions.
        /// </value>
        public Int16 NumOfVisibleQuestions
        {
            get
            {
                Int16 n = 0;

                foreach (Question Question in this.Questions)
                {
                    // A question is visible only when it is included, passes the question filter,
                    // and lies in an included category.
                    if (Question.Include && Question.IsIncludedByFilter && 
                        Question.IsIncludedIntoCategory) n++;
                }
                return n;
            }
        }

        /// <summary>
        /// Count the quest in category.
        /// </summary>
        /// <value>
        /// The count quest in category.
        /// </value>
        public int CountQuestInCategory(string categoryName)
        {
            int n = 0;

            foreach (Question Question in quiz.Questions)
            {
                // Category names are compared ignoring case. A null argument or a null question
                // category throws.
                if (Question.CategoryName.ToLower().Equals(categoryName.ToLower())) n++;
            }
            return n;
        }

        /// <summary>
        /// Gets the quests in category.
        /// </summary>
        /// <value>
        /// The quests in category.
        /// </value>
        public List<Question> GetQuestsInCategory(string categoryName)
        {
            List<Question> list = new List<Question>();
            foreach (Question qst in quiz.Questions)
            {
                // Same case-insensitive match as CountQuestInCategory. The list keeps collection
                // order.
                if (qst.CategoryName.ToLower().Equals(categoryName.ToLower())) list.Add(qst);
            }
            return list;
        }

        /// <summary>
        /// Rimuove la categoria
        /// </summary>
        /// <param name="categoryName">Il nome della categoria</param>
        /// <returns>
        ///   <c>true</c> se è riuscito a rimuovere, <c>false</c> in caso contrario.
        /// </returns>
        public bool RemoveCategory(string categoryName)
        {
            return Categories.RemoveCategory(categoryName);
        }

        /// <summary>
        /// Adds the category.
        /// </summary>
        /// <param name="categoryName">Name of the category.</param>
        /// <returns></returns>
        public bool AddCategory(string categoryName)
        {
            return Categories.AddCategory(new Category(categoryName));
        }

        /// <summary>
        /// Aggiunge una categoria
        /// </summary>
        /// <param name="category">La categoria</param>
        /// <returns>
        ///   <c>true</c> se è andato a buon fine, <c>false</c> in caso contrario.
        /// </returns>
        public bool AddCategory(Category category)
        {
            return Categories.AddCategory(category);
        }

        /// <summary>
        /// Trova categoria
        /// </summary>
        /// <param name="categoryName">Nome della categoria</param>
        /// <returns>
        /// La categoria se trovata, <c>null</c> se non trovata
        /// </returns>
        public Category FindCategory(string categoryName)
        {
            return this.Categories.Find(categoryName);
        }

        /// <summary>
        /// Unisce le categorie importate a quelle esistenti
        /// </summary>
        /// <param name="categories">The categories.</param>
        void MergeCategories(Categories categories)
        {
            foreach (Category cat in categories.Items)
            {
                // A category whose name already exists keeps its local definition. Only new names
                // are added.
                if (!this.quiz.Categories.Exist(cat.Name))
                    this.quiz.Categories.AddCategory(cat);
            }
        }

        /// <summary>
        /// Merge custom question types.
        /// </summary>
        /// <param name="customQuestionTypes">The custom question types.</param>
        void MergeCustomQuestionTypes(CustomQuestions customQuestionTypes)
        {
            foreach (CustomQuestionType cqt in customQuestionTypes.Items)
            {
                // A custom type whose name already exists keeps its local definition.
                if (!this.quiz.CustomQst.Exist(cqt.Name))
                    this.quiz.CustomQst.AddCustomQuestion(cqt);
            }
        }

        /// <summary>
        /// Determina se ha slide o meno
        /// </summary>
        /// <returns>
        /// <c>true</c> se ha una o più slide, <c>false</c> altrimenti
        /// </returns>
        public bool HasSlides()
        {
            // The full name list is built just to test whether any slide exists.
            return this.GetSlidesName.Count > 0;
        }

        /// <summary>
        /// Gets the slides name.
        /// </summary>
        /// <value>
        /// The slides name.
        /// </value>
        public List<string> GetSlidesName
        {
            get
            {
                List<string> list = new List<string>();
                foreach (Question question in this.quiz.Questions)
                {
                    // Names are collected in question order, then slide order. Duplicates are
                    // kept.
                    foreach (Slide slide in question.QuestionSlides.Items)
                    {
                        list.Add(slide.Name);
                    }
                }

                return list;
            }
        }

        /// <summary>
        /// Gets the maximum number of slides.
        /// </summary>
        /// <value>
        /// The maximum number of slides.
        /// </value>
        public int GetMaxNumOfSlides
        {
            get
            {
                int max = 0;
                foreach (Question question in this.quiz.Questions)
                {
                    // The result is 0 when there are no questions.
                    int count = question.QuestionSlides.Items.Count;
                    if (count > max) max = count;
                }
                return max;
            }
        }

        /// <summary>
        /// Move slide from 'slideNameFrom' to 'slideNameTo'
        /// </summary>
        /// <param name="slideNameFrom">Nome della Slide da spostare</param>
        /// <param name="slideNameTo">Nome della Slide da trovare</param>
        /// <returns>
        /// <c>true</c> se è riuscito a spostare le slide, <c>false</c> altrimenti
        /// </returns>
        public bool MoveSlideTo(string slideNameFrom, string slideNameTo)
        {
            Question questFrom = null;
            Slide    slideFrom = null;

            foreach (Question question in this.quiz.Questions)
            {
                foreach (Slide slide in question.QuestionSlides.Items)
                {
                    // Slide names are compared ignoring case.
                    if (slide.Name.ToLower() == slideNameFrom.ToLower())
                    {
                        questFrom = question;
                        slideFrom = slide;
                        break;
                    }
                }
            }

            // Returns false when the source slide is missing. It also returns false, with nothing
            // changed, when the target name is not found.
            if (slideFrom == null) return false;
            
            foreach (Question question in this.quiz.Questions)
            {
                foreach (Slide slide in question.QuestionSlides.Items)
                {
                    if (slide.Name.ToLower() == slideNameTo.ToLower())
                    {
                        // Across two questions, the slide is inserted before the target first and
                        // then removed from its source by name. Within one question the two slides
                        // are swapped.
                        if (question.Num != questFrom.Num)
                        {
                            question.QuestionSlides.InsertBefore(slideNameTo, slideFrom);
                            questFrom.QuestionSlides.RemoveSlide(slideNameFrom);
                        }
                        else
                        {
                            question.QuestionSlides.Swap(slideNameFrom, slideNameTo);
                        }
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Computes the questions filtering.
        /// </summary>
        public void ComputeQuestionsFiltering()
        {
            Question createdQuest;
            bool createdQuestIncluded;
            // This is the 1-based position among included questions only, not question.Num.
            int questNum = 1;

            // The array is sized to the included questions and filled in collection order. The
            // same pass clears every filter flag, so excluded questions always stay filtered out.
            int[] unfiltered = new int[NumOfIncludedQuestions];

            int i = 0;
            foreach (Question question in this.quiz.Questions)
            {
                if (question.Include)
                {
                    unfiltered[i] = question.Num;
                    i++;
                }
                question.IsIncludedByFilter = false;
            }

            // The shuffled question numbers are used only by the SUBSET filter.
            int[] randomness = Utility.SwapElements(unfiltered);
           
            foreach (Question question in this.quiz.Questions)
            {
                if (question.Include)
                {
                    createdQuestIncluded = false;
                    createdQuest = question;

                    if (QuizParams.Filter.Type == QmakeFilterType.QMAKE_FILTER_QST_NONE)  // senza filtro
                    {
                        createdQuestIncluded = true;
                    }
                    else if (QuizParams.Filter.Type == QmakeFilterType.QMAKE_FILTER_QST_ODD)
                    {
                        // Odd and even count positions among included questions. With included
                        // numbers 2, 5 and 7, ODD keeps 2 and 7, and EVEN keeps 5.
                        createdQuestIncluded = ((questNum % 2) != 0);
                    }
                    else if (QuizParams.Filter.Type == QmakeFilterType.QMAKE_FILTER_QST_EVEN)
                    {
                        createdQuestIncluded = ((questNum % 2) == 0);
                    }
                    else if (QuizParams.Filter.Type == QmakeFilterType.QMAKE_FILTER_QST_MIN_MAX) // dalla domanda X alla domanda Y
                    {
                        // The range uses real question numbers and is inclusive at both ends. With
                        // QstMin 3 and QstMax 6, numbers 3 to 6 pass.
                        if ((question.Num >= QuizParams.Filter.QstMin) && (question.Num <= QuizParams.Filter.QstMax))
                        {
                            createdQuestIncluded = true;
                        }
                    }
                    else if (QuizParams.Filter.Type == QmakeFilterType.QMAKE_FILTER_QST_SUBSET)
                    {
                        // Each of the first QstNum included positions marks the question found at
                        // that slot of the shuffled list instead of the current question. Later
                        // positions mark nothing, and with QstNum 0 no question passes.
                        if (questNum <= QuizParams.Filter.QstNum)
                        {
                            createdQuestIncluded = true;
                            createdQuest = this.quiz.Questions[randomness[questNum - 1]];
                        }
                    }

                    if (createdQuestIncluded)
                    {
                        createdQuest.IsIncludedByFilter = true;
                    }

                    questNum++;
                }
            }
        }

        /// <summary>
        /// Computes the categories filtering.
        /// </summary>
        public void ComputeCategoriesFiltering()
        {
            Categories.ComputeIncludedQuestionsIntoCategory(quiz.Questions);
        }

        /// <summary>
        /// Include or exclude all questions.
        /// </summary>
        public void IncludeOrExcludeAllQuestions()
        {
            // Every question gets the same state, whatever it had before. The flag starts true, so
            // the first call excludes all and the next one includes all.
            foreach (Question question in this.quiz.Questions)
            {
                question.Include = !lastIncludeOrExcludeAll;
            }

            lastIncludeOrExcludeAll = !lastIncludeOrExcludeAll;
        }

        /// <summary>
        /// Verifies the incompatible options.
        /// </summary>
        /// <returns></returns>
        public List<string> VerifyIncompatibleOptions()
        {
            List<string> warnings = new List<string>();
            if (this.quiz.Options.Questions.LockRightAns && ExistTimedQuestions())
            {
                warnings.Add("WARN_LOCK_RIGHT_ANS_TIMED_QUESTIONS");
            }
            // Enrolled participants need one of the two NodeJS save levels. Any other level
            // produces this warning.
            if(this.Options.Customer.AskName == QmakeAskToCustomerType.QMAKE_ENROLLED
                && this.Options.Saving.SaveLevel != QmakeSavingLevel.QMAKE_SEND_NODEJS
                && this.Options.Saving.SaveLevel != QmakeSavingLevel.QMAKE_SEND_NODEJS_LOCAL)
            {
                warnings.Add("WARN_INCOMPATIBLE_REGISTRATION_WITHOUT_NODEJS");
            }

            return warnings;
        }

        /// <summary>
        /// Verifies the scenario for quiz.
        /// </summary>
        /// <returns></returns>
        public List<QmakeWarning> VerifyScenarioForQuiz(bool checkAlwaysRightAnswer)
        {
            List<QmakeWarning> warnings = new List<QmakeWarning>();
            QmakeWarning warning = new QmakeWarning();

            int numOfQuestNotIncluded = 0;

            // A title made only of whitespace counts as empty.
            if(string.IsNullOrEmpty(this.quiz.Title) || this.quiz.Title.Trim().Length == 0)
            {
                // Question 0 marks a warning about the whole quiz. Answer 0 marks one about the
                // whole question.
                warning.question = 0;
                warning.answer = 0;
                warning.message = "WARN_TITLE_EMPTY";
                warnings.Add(warning);
            }

            foreach (Question question in this.quiz.Questions)
            {
                if (question.Include)
                {
                    if (question.IsNullOrEmpty())
                    {
                        warning.question = (uint)question.Num;
                        warning.answer = 0;
                        warning.message = "WARN_TEXT_QUEST_EMPTY";
                        warnings.Add(warning);
                    }

                    // The timed-question warning needs all three together: a time limit,
                    // QuestSlide and LockRightAns.
                    if(question.TimeToAnswer > 0 && Options.Questions.QuestSlide && Options.Questions.LockRightAns)
                    {
                        warning.question = (uint)question.Num;
                        warning.answer = 0;
                        warning.message = "WARN_TIME_QUESTION_WITH_LOCK_RIGHT_ANS";
                        warnings.Add(warning);
                    }

                    // Answer indexes in warnings are 1-based, following the order of Items().
                    uint j = 1;
                    // Fill-gap, open and custom questions are handled before the generic Items()
                    // branch. They therefore never receive the empty-answer or no-answer warnings.
                    if (question.Type == QuestionType.QMAKE_FILLGAP)
                    {
                        string msg = "";
                        FillGapAnswer fga = (FillGapAnswer)question.Answer;
                        if (!fga.CheckSyntax(out msg))
                        {
                            warning.question = (uint)question.Num;
                            warning.answer = 1;
                            warning.message = msg;
                            warnings.Add(warning);
                        }
                    }
                    else if (question.Type == QuestionType.QMAKE_OPENANS) { } // non ancora gestito
                    else if (question.Type == QuestionType.QMAKE_CUSTOMQST)
                    {
                        string name = ((CustomAnswer)question.Answer).Name;
                        if (!this.CustomQst.Exist(name))
                        {
                            warning.question = (uint)question.Num;
                            warning.answer = 1;
                            warning.message = "ERR_CUSTOM_NAME_NOT_FOUND";
                            warnings.Add(warning);
                        }
                    }
                    else if (question.Answer.Items() != null)
                    {
                        foreach (AnswerItem answer in question.Answer.Items())
                        {
                            if (answer.IsNullOrEmpty())
                            {
                                warning.question = (uint)question.Num;
                                warning.answer = j;
                                warning.message = "WARN_TEXT_ANS_EMPTY";
                                warnings.Add(warning);
                            }
                            j++;
                        }

                        // attenzione solo per le domande scelta multipla ha senso
                        if (checkAlwaysRightAnswer && question.Type == QuestionType.QMAKE_MULTIANS)
                        {
                            // Only right/wrong multiple-choice questions are checked. The warning
                            // fires when no answer is right or, for single-answer questions, when
                            // ExistOneRightAnswer fails.
                            ChoiceAnswer ca = (ChoiceAnswer)question.Answer;
                            if (ca.Type == ChoiceAnswerType.QMAKE_ANS_TYPE_RW) // per le domande di Type != RightWrong non ha senso
                            {
                                if (!ca.ExistAtLeastOneRightAnswer())
                                {
                                    warning.question = (uint)question.Num;
                                    warning.answer = 0;
                                    warning.message = "WARN_WITHOUT_CORRECT_ANSWER";
                                    warnings.Add(warning);
                                }
                                else if(ca.SingleAns && !ca.ExistOneRightAnswer())
                                {
                                    warning.question = (uint)question.Num;
                                    warning.answer = 0;
                                    warning.message = "WARN_ONLY_ONE_CORRECT_ANSWER";
                                    warnings.Add(warning);
                                }
                            }
                        }
                    }
                    else
                    {
                        warning.question = (uint)question.Num;
                        warning.answer = 0;
                        warning.message = "WARN_QUEST_WITH_NO_ANS";
                        warnings.Add(warning);
                    }
                }
                else
                {
                    numOfQuestNotIncluded++;
                }
            }

            // The count of excluded questions is compared with NumOfQuestions. A quiz whose
            // NumOfQuestions is 0 also gets this warning, since 0 equals 0.
            if(numOfQuestNotIncluded == this.NumOfQuestions)
            {
                warning.question = 0;
                warning.answer = 0;
                warning.message = "WARN_ALL_QUESTIONS_EXCLUDED";
                warnings.Add(warning);
            }
            return warnings;
        }

        /// <summary>
        /// Convert text of questions and answers to new text format
        /// converte il testo delle domande e risposte nel nuovo formato testo
        /// </summary>
        /// <param name="newTextFormat">il nuovo formato</param>
        public void ConvertTextTo(QmakeTextFormat newTextFormat)
        {
            foreach (Question question in this.quiz.Questions)
            {
                question.ConvertTextTo(
                    newTextFormat, 
                    this.layout.QstFormat,
                    this.layout.QstBeforeAfterFormat,
                    this.layout.RemFormat,
                    this.layout.AnsFormat);
            }
        }

        /// <summary>
        /// Num corrente della domanda
        /// </summary>
        /// <value>
        /// The num.
        /// </value>
        public Int16 Num
        {
            get
            {
                return this.currQstNum;
            }
            set
            {
                // Selecting a question restarts its answer cursor at the first answer.
                this.currQstNum = value;
                if (this.currQstNum <= this.quiz.Questions.Count)
                {
                    Answer ans = this.quiz.Questions[this.currQstNum].Answer;
                    if(ans != null)
                    {
                        ans.Curr = 1;
                    }
                }
            }
        }
        #endregion

        #region Metodi per gestione domande (New, Remove, Swap, Paste, New at number...)
        /// <summary>
        /// Crea una nuova domanda
        /// </summary>
        /// <returns></returns>
        public Question NewQuestion()  
        {  
            // The count is incremented first, so the new question takes the new count as its
            // number. With 4 questions it becomes number 5 and is appended.
            this.quiz.NumOfQuestions++;
            Question question = new Question(quiz.NumOfQuestions);
            question.TextFormat = this.settings.DefTextFormat;
            question.SortAns    = this.settings.DefRndAns;

            this.quiz.Questions.InsertQuestion(question);
            return question; 
        }

        /// <summary>
        /// Crea una nuova domanda (scelta multipla/fill in the gap/numerical/report/custom)
        /// </summary>
        /// <param name="type">Il tipo di domanda</param>
        /// <param name="isSingleAns">se true, specifica che la domanda ha una sola possibilità di risposta corretta</param>
        /// <returns></returns>
        public Question NewQuestion(QuestionType type, bool isSingleAns)
        {
            this.quiz.NumOfQuestions++;
            Question question = new Question(quiz.NumOfQuestions);
            question.TextFormat = this.settings.DefTextFormat;
            question.SortAns    = this.settings.DefRndAns;

            CheckCategory(question);
            this.quiz.Questions.InsertQuestion(question);

            // Type and the single-answer flag are set after insertion, on the same object.
            question.Type = type;
            question.SingleRightAnswer = isSingleAns;
            return question;
        }

        /// <summary>
        /// Controlla la categorie e la modifica se non è presente
        /// </summary>
        /// <param name="qst">La domanda.</param>
        private void CheckCategory(Question qst)
        {
            // If the standard category is absent, the question goes into the first existing
            // category. With no categories, its name stays as the constructor left it.
            if (!this.quiz.Categories.Exist(Category.STANDARD_CAT))
            {
                Category c = this.quiz.Categories.First();
                if (c != null) qst.CategoryName = c.Name;
            }
        }

        /// <summary>
        /// Rimuove una domanda
        /// </summary>
        /// <param name="nQuestion">numero della domanda</param>
        public void RemoveQuestion(Int16 nQuestion) 
        {
            this.quiz.Questions.RemoveQuestion((int)nQuestion);

            // The count is resynced from the collection rather than decremented, so it always
            // matches what the collection actually holds.
            this.quiz.NumOfQuestions = (short)this.quiz.Questions.Count;
        }

        /// <summary>
        /// scambia due domande
        /// </summary>
        /// <param name="sourceNum">Il numero della domanda sorgente.</param>
        /// <param name="destNum">Il numero della domanda destinazione.</param>
        public void SwapQuestions(Int16 sourceNum, Int16 destNum)
        {
            this.quiz.Questions.Swap(sourceNum, destNum);
        }

        /// <summary>
        /// Move a question from 'sourceNum' to 'destNum' with the algorithm of bubble sort <br></br>
        /// sposta la domanda da 'sourceNum' a 'destNum' con l'algoritmo di bubble sort
        /// </summary>
        /// <param name="sourceNum">Il numero della domanda sorgente</param>
        /// <param name="destNum">Il numero della domanda destinazione</param>
        public void MoveTo(Int16 sourceNum, Int16 destNum)
        {
            // Adjacent swaps carry the question step by step. Moving 2 to 5 swaps (2,3), (3,4) and
            // (4,5), so the moved question ends at 5 and the former 3 to 5 move up to 2 to 4.
            // Equal numbers leave everything unchanged.
            if (sourceNum < destNum)
            {
                for (int i = sourceNum; i < destNum; i++)
                {
                    this.quiz.Questions.Swap(i, i + 1);
                }
            }
            else if (sourceNum > destNum)
            {
                for (int i = sourceNum; i > destNum; i--)
                {
                    this.quiz.Questions.Swap(i, i - 1);
                }
            }
        }

        /// <summary>
        /// Incolla una domanda
        /// </summary>
        /// <param name="numQst">numero della domanda</param>
        /// <returns>
        ///   <c>true</c> se è andato a buon fine, <c>false</c> in caso contrario.
        /// </returns>
        public bool Paste(Int16 numQst) 
        {
            if (this.quiz.Questions.Paste(numQst))
            {
                // The count is resynced from the collection after the paste.
                this.quiz.NumOfQuestions = (short)this.quiz.Questions.Count;
                return true;
            }
            return true;
        }

        /// <summary>
        /// Nuova domanda
        /// </summary>
        /// <param name="numQst">numero della domanda</param>
        /// <returns>
        ///   <c>true</c> se è andato a buon fine, <c>false</c> in caso contrario.
        /// </returns>
        public bool NewAt(Int16 numQst) 
        {
            if (this.quiz.Questions.New(numQst))
            {
                Question q  = this.quiz.Questions[numQst];
                q.TextFormat = this.settings.DefTextFormat;
                this.CheckCategory(q);
                // The count is resynced from the collection after the insertion.
                this.quiz.NumOfQuestions = (short)this.quiz.Questions.Count;
                return true;
            }
            return true;
        }

        /// <summary>
        /// Taglia la domanda da 'numQst'
        /// </summary>
        /// <param name="numQst"></param>
        /// <returns></returns>
        public bool Cut(Int16 numQst)                     
        {
            // The question is copied before removal, so the clipboard still holds it once it is
            // gone from the list.
            this.quiz.Questions.Copy(numQst);
            this.quiz.Questions.RemoveQuestion(numQst);
            this.quiz.NumOfQuestions = (short)this.quiz.Questions.Count;
            return true;
        }

        /// <summary>
        /// Gets the text format from an integer.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns></returns>
        public static QmakeTextFormat GetTextFormat(int type)
        {
            //gli enumeratori danno 0 per afhot, 1 per clasico, 2 senza prestabilito

            switch (type)
            {
                // 0 maps to text, 1 to HTML and 2 to RTF. Any other value falls back to text.
                case 0: return QmakeTextFormat.QMAKE_TXT_TEXT;               
                case 1: return QmakeTextFormat.QMAKE_TXT_HTML;
                case 2: return QmakeTextFormat.QMAKE_TXT_RTF;
            }
            return QmakeTextFormat.QMAKE_TXT_TEXT;
        }

        /// <summary>
        /// Exists the custom type into questions.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns></returns>
        public bool ExistCustomTypeIntoQuestions(string name)
        {
            foreach(Question question in this.quiz.Questions)
            {
                if(question.Type == QuestionType.QMAKE_CUSTOMQST)
                {
                    CustomAnswer answer = question.Answer as CustomAnswer;
                    // The match ignores case. An empty or null name on either side never matches.
                    if(!string.IsNullOrEmpty(answer.Name) && !string.IsNullOrEmpty(name)
                        && answer.Name.ToLower().Equals(name.ToLower()))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Existses the timed questions.
        /// </summary>
        /// <returns></returns>
        public bool ExistTimedQuestions()
        {
            foreach(Question question in this.quiz.Questions)
            {
                if(question.TimeToAnswer > 0)
                {
                    return true;
                }
            }

            return false;
        }

        #endregion

        #region Publish
        /// <summary>
        /// Numbers the of published files.
        /// restituisce il numero di file pubblicati
        /// </summary>
        /// <value>
        /// The num of published files.
        /// </value>
        public int NumOfPublishedFiles
        {
            get { return this.ftpManager.NumOfPublishedFiles; }
        }

        /// <summary>
        /// Pubblica su FTP
        /// </summary>
        /// <param name="bw">Il worker</param>
        /// <param name="proxy">The proxy.</param>
        /// <returns></returns>
        public bool Publish(BackgroundWorker bw, ProxySettings proxy)
        {
            this._errMsg   = null;
            this._errDescr = null;

            bool res = false;

            // copia tutti i file e pubblica
            List<string> list = new List<string>(this.quiz.QuizParams.QuizNamesList);
            try
            {
                // The file names are passed as a copy, so changes made during the transfer don't
                // reach QuizNamesList. Exceptions are caught below, and their message fills both
                // error fields.
                res  = ftpManager.CopyFiles(bw, this.quiz.QuizParams.QuizDir, list, proxy);
                if (!res)
                {
                    this._errMsg   = ftpManager.ErrorMessage;
                    this._errDescr = ftpManager.ErrorDescription;
                }
            }
            catch(Exception e)
            {
                this._errMsg = e.Message;
                this._errDescr = e.Message;

                LOGS.WriteError(e);
            }
            return res;
        }
        #endregion

        #region Layout
        /// <summary>
        /// Apre un layout
        /// </summary>
        /// <param name="fileName">Il nome file.</param>
        /// <returns>
        ///   <c>true</c> se è andato a buon fine, <c>false</c> in caso contrario.
        /// </returns>
        public bool OpenLayout(string fileName)
        {
            try
            {
                // The loaded layout is cloned before it replaces the current one. On null or an
                // exception the current layout stays and false is returned.
                QmakeLayout layout = new IniFile(fileName).OpenFile<QmakeLayout>();
                if (layout != null)
                {
                    this.layout = (QmakeLayout)layout.Clone();
                    return true;
                }
            }
            catch (Exception e) { LOGS.WriteError(e); }
            return false;
        }
        
        /// <summary>
        /// Salva un layout
        /// </summary>
        /// <param name="fileName">Il nome file.</param>
        /// <returns>
        ///   <c>true</c> se è andato a buon fine, <c>false</c> in caso contrario.
        /// </returns>
        public bool SaveLayout(string fileName)
        {
            try
            {
                return new IniFile(fileName).WriteFile<QmakeLayout>(this.layout);
            }
            catch (Exception e) { LOGS.WriteError(e); }
            return false;
        }

        /// <summary>
        /// Crea un layout nuovo from base.xqs
        /// </summary>
        public void NewLayout()
        {
            try
            {
                // The default layout is read from base.xqs in the executable's folder. A failure
                // is logged and leaves the current layout in place.
                string layoutDefFileName = Path.Combine(WinUtility.GetExecutablePath(), "base.xqs");
                QmakeLayout layout = new IniFile(layoutDefFileName).OpenFile<QmakeLayout>();
                if (layout != null)
                {
                    this.layout = (QmakeLayout)layout.Clone();
                }
            }
            catch (Exception e) { LOGS.WriteError(e); }
        }

        /// <summary>
        /// Copia un layout
        /// </summary>
        /// <param name="newLayout">Il nuovo layout.</param>
        public void CopyLayout(QmakeLayout newLayout)
        {
            if (newLayout != null)
            {
                this.layout = (QmakeLayout)newLayout.Clone();
            }
        }
        #endregion

        #region Proprietà ICollection
        /// <summary>
        /// Determina se ha un errore o meno
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance has error; otherwise, <c>false</c>.
        /// </value>
        public bool HasError
        {
            get
            {
                // Either field being non-empty counts as an error, so every operation must clear
                // both before it starts.
                return !string.IsNullOrEmpty(this._errDescr) || !string.IsNullOrEmpty(this._errMsg);
            }
        }

        /// <summary>
        /// Messaggio di errore
        /// </summary>
        /// <value>
        /// The error message.
        /// </value>
        public string ErrorMessage
        {
            get { return this._errMsg;  }
            set { this._errMsg = value; }
        }

        /// <summary>
        /// Descrizione completa dell'errore
        /// </summary>
        /// <value>
        /// The error message.
        /// </value>
        public string ErrorDescription
        {
            get { return this._errDescr;  }
            set { this._errDescr = value; }
        }

        /// <summary>
        /// Gets the warnings.
        /// </summary>
        /// <value>
        /// The warnings.
        /// </value>
        public List<string> Warnings
        {
            get { return this._warnMsg; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is synchronized.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is synchronized; otherwise, <c>false</c>.
        /// </value>
        public bool IsSynchronized
        {
            // The ICollection members delegate to the question collection, so the scenario counts,
            // copies and enumerates questions.
            get { return this.quiz.Questions.IsSynchronized; }
        }

        /// <summary>
        /// Gets the count.
        /// </summary>
        /// <value>
        /// The count.
        /// </value>
        public int Count
        {
            get { return this.quiz.Questions.Count; }
        }

        /// <summary>
        /// Copies to.
        /// </summary>
        /// <param name="array">The array.</param>
        /// <param name="index">The index.</param>
        public void CopyTo(Array array, int index)
        {
            this.quiz.Questions.CopyTo(array, index);
        }

        /// <summary>
        /// Gets the synchronize root.
        /// </summary>
        /// <value>
        /// The synchronize root.
        /// </value>
        public object SyncRoot
        {
            get { return this.quiz.Questions.SyncRoot; }
        }
        #endregion

        #region Methods IEnumerable
        /// <summary>
        /// Returns an enumerator that iterates through a collection.
        /// </summary>
        /// <returns>
        /// An <see cref="T:System.Collections.IEnumerator" /> object that can be used to iterate through the collection.
        /// </returns>
        public IEnumerator GetEnumerator()
        {
            return this.quiz.Questions.GetEnumerator();
        }
        #endregion

        #region Metodi IDisposable
        /// <summary>
        /// Rilascia le risorse delle domande.
        /// </summary>
        public void Dispose()
        {
            // Only the questions are disposed here. Loaders, report and FTP client are left as
            // they are.
            this.quiz.Questions.Dispose();
        }
        #endregion
    }
}
