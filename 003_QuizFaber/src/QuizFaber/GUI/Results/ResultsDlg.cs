using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using Qmake;
using QuizFaber.Common;
using QuizFaber.Common.Processes;
using QuizFaber.Common.Utils;
using QuizFaber.Database;
using QuizFaber.Model.Quiz;
using QuizFaber.Model.Quiz.Results;
using QuizFaber.Utils;
using QuizFaber.Utils.Help;

namespace QuizFaber.GUI.Results
{
    /// <summary>
    /// Risultati letti dal server dei risultati o da un file di log: elenco, risposte del risultato scelto,
    /// rapporto HTML e rapporti PDF, salvataggio dei risultati scelti nella base di dati dei quiz.
    /// OK = nuova ricerca, Annulla = chiudi.
    /// </summary>
    public partial class ResultsDlg : BaseDialog
    {
        private QmakeScenario scenario;
        private List<QmakeQuizResults> results;
        private SourceQuizResults source;
        private QmakeDatabaseIO database;
        private QmakeSettings settings;
        private bool isLocal;

        public ResultsDlg() : base(QmakeHelp.TopicId.IDH_VIEW_RESULTS)
        {
            InitializeComponent();
            if (Utility.IsRunningOnMono())
            {
                RuntimeLocalizer.ChangeCulture(this, Constants.QUIZFABER_CULTURE);
            }
        }

        /// <summary>
        /// Inizializza l'elenco dei risultati; isLocal: letti dal server locale (le risposte si leggono dallo stesso server)
        /// </summary>
        public void Init(QmakeScenario scenario, List<QmakeQuizResults> results, SourceQuizResults source, QmakeDatabaseIO database, QmakeSettings settings, bool isLocal)
        {
            base.Init();
            this.scenario = scenario;
            this.source = source;
            this.database = database;
            this.settings = settings;
            this.isLocal = isLocal;
            this.results = results;
            Write();
        }

        protected override void Write()
        {
            foreach (QmakeQuizResults r in results)
            {
                ListViewItem item = new ListViewItem(new[] { r.UserName, r.UserLogin, r.Header.Title, r.GetDateResultsToString(), r.GetMarkToString(),
                    r.GetPointsToString(), r.NumCorrectAnswers.ToString(), r.NumWrongAnswers.ToString(), r.GetElapsedTimeToString() });
                item.Tag = r;
                lvResults.Items.Add(item);
            }
        }

        private List<QmakeQuizResults> Selected
        {
            get { return lvResults.SelectedItems.Cast<ListViewItem>().Select(i => (QmakeQuizResults)i.Tag).ToList(); }
        }

        /// <summary>
        /// Le risposte dei risultati: lette dal server per i risultati del server che non le hanno ancora,
        /// gia' nel risultato per quelli di un file di log
        /// </summary>
        private bool ReadDetails(List<QmakeQuizResults> results)
        {
            List<QmakeQuizResults> missing = results.Where(r => r.Answers.Count == 0).ToList();
            if (source != SourceQuizResults.REMOTE || missing.Count == 0)
            {
                return true;
            }
            Cursor.Current = Cursors.WaitCursor;
            bool ok = scenario.ReadQuizResultsDetails(missing, isLocal);
            Cursor.Current = Cursors.Default;
            if (!ok)
            {
                DLG.ShowError(GetString("DLG_ERROR"), GetString("DLG_ERROR_DURING_CONNECT_WEB_SERVER"), scenario.ErrorMessage);
            }
            return ok;
        }

        /// <summary>
        /// Le risposte del risultato scelto
        /// </summary>
        private void lvResults_SelectedIndexChanged(object sender, EventArgs e)
        {
            lvAnswers.Items.Clear();
            if (lvResults.SelectedItems.Count != 1 || !ReadDetails(Selected))
            {
                return;
            }
            int num = 1;
            foreach (QmakeQuizResultItem a in Selected[0].Answers)
            {
                lvAnswers.Items.Add(new ListViewItem(new[] { (a.QuestNum > 0 ? a.QuestNum : num).ToString(), a.ShortTextQuestion, a.SelectedAnswers,
                    a.ValidExplanation, a.Weight.ToString(), a.GetPointsString() }));
                num++;
            }
        }

        #region Rapporti

        /// <summary>
        /// Rapporto HTML del risultato scelto, aperto nel browser: quello del server se c'e', altrimenti generato dalle risposte
        /// </summary>
        private void btnHtmlReport_Click(object sender, EventArgs e)
        {
            List<QmakeQuizResults> selected = Selected;
            if (selected.Count == 0 || !ReadDetails(selected))
            {
                return;
            }
            QmakeQuizResults result = selected[0];
            QmakeLanguage language = scenario.QuizParams.GetDefLanguage();
            QmakePageRevision revision = result.Revision ?? new QmakePageRevision();
            string report = revision.Report, charset = revision.Charset, lang = revision.Language;
            if (String.IsNullOrEmpty(report))
            {
                // scritto da ReportGenerator nella codifica predefinita
                new HtmlReportGenerator().ExportHTML(result, language, scenario.Options, GenerationType.FULL, out report);
                charset = Encoding.Default.WebName;
                lang = language.Code;
            }
            if (!scenario.Report.OpenResultHtmlReport(report, charset, lang))
            {
                DLG.ShowError(GetString("ERR_HTTPD_RESULTS_NOT_OPENED"));
            }
        }

        /// <summary>
        /// Rapporti PDF dei risultati scelti, scritti nella cartella scelta; si apre il rapporto (o la cartella se sono piu' d'uno)
        /// </summary>
        private void btnPdfReport_Click(object sender, EventArgs e)
        {
            List<QmakeQuizResults> selected = Selected;
            if (selected.Count == 0 || !ReadDetails(selected))
            {
                return;
            }
            string folder;
            using (FolderBrowserDialog dlg = new FolderBrowserDialog { Description = GetString("DLG_CHOOSE_FOLDER"), SelectedPath = settings.WorkingDir })
            {
                if (dlg.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                folder = dlg.SelectedPath;
            }
            Cursor.Current = Cursors.WaitCursor;
            List<QmakeQuizResults> failed;
            bool ok = scenario.Report.SaveResultsPdfReport(new BackgroundWorker { WorkerReportsProgress = true }, selected, WinUtility.GetExecutablePath(), folder,
                scenario.QuizParams.GetDefLanguage(), Encoding.Default.WebName, scenario.Options, scenario.Report.ReportOptions.Anonymize, out failed);
            Cursor.Current = Cursors.Default;
            if (!ok)
            {
                DLG.ShowError(String.Format(GetString("ERR_PDF_REPORT"), String.Join(", ", failed.Select(r => r.UserName))));
                return;
            }
            ProcessHelper.OpenDocument(selected.Count == 1 ? selected[0].PdfReportFileName : folder);
        }

        #endregion

        /// <summary>
        /// Salva i risultati scelti nella base di dati dei quiz (aperta dal menu Base di dati); i doppioni sono contati
        /// </summary>
        private void btnSaveDb_Click(object sender, EventArgs e)
        {
            List<QmakeQuizResults> selected = Selected;
            if (selected.Count == 0)
            {
                return;
            }
            if (!database.IsDBOpened())
            {
                DLG.ShowError(GetString("ERR_DATABASE_NOT_CONFIGURED"));
                return;
            }
            if (!ReadDetails(selected))
            {
                return;
            }
            int duplicated;
            if (!database.ExportQuizResults(selected, out duplicated))
            {
                DLG.ShowError(GetString("DLG_ERROR"), String.Format(GetString("DLG_EXPORT_ERROR"), ""), database.ErrorMessage);
                return;
            }
            DLG.ShowInfo(String.Format(GetString("DLG_RESULTS_SAVED_IN_DB"), selected.Count - duplicated, duplicated));
        }

        #region OK/Cancel

        private void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        #endregion
    }
}
