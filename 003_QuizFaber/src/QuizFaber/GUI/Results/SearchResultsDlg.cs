using System;
using System.Linq;
using System.Windows.Forms;

using QuizFaber.Common;
using QuizFaber.Common.Utils;
using QuizFaber.Report;
using QuizFaber.Utils;
using QuizFaber.Utils.Help;

namespace QuizFaber.GUI.Results
{
    /// <summary>
    /// Filtri della lettura dei risultati: titolo del quiz (tra quelli letti dal server o dal file di log),
    /// utente, intervallo di date, di voti e numero massimo di risultati.
    /// </summary>
    public partial class SearchResultsDlg : BaseDialog
    {
        private QmakeQuizReport report;

        /// <summary>
        /// Filtri della ricerca: l'oggetto dato a Init, riempito con OK
        /// </summary>
        public QmakeSearchResultParams SearchParams { get; private set; }

        public SearchResultsDlg() : base(QmakeHelp.TopicId.IDH_VIEW_RESULTS)
        {
            InitializeComponent();
            if (Utility.IsRunningOnMono())
            {
                RuntimeLocalizer.ChangeCulture(this, Constants.QUIZFABER_CULTURE);
            }
        }

        /// <summary>
        /// Inizializza i filtri; i titoli proposti sono quelli dei riassunti (Abstracts) letti dal report
        /// </summary>
        public void Init(QmakeQuizReport report, QmakeSearchResultParams searchParams)
        {
            base.Init();
            this.report = report;
            SearchParams = searchParams;
            Write();
        }

        protected override void Write()
        {
            cbTitle.Items.AddRange(report.Abstracts.Select(a => a.Title).Where(t => !String.IsNullOrEmpty(t)).Distinct().ToArray<object>());
            cbTitle.Text = SearchParams.QuizTitle;
            tbUser.Text = SearchParams.QuizUser;
            dtpFrom.Value = SearchParams.FromDate;
            dtpTo.Value = SearchParams.ToDate;
            DialogFields.SetNumber(nudFromMark, SearchParams.FromMark);
            DialogFields.SetNumber(nudToMark, SearchParams.ToMark);
            DialogFields.SetNumber(nudTop, SearchParams.MaxResults);
        }

        protected override void Read()
        {
            SearchParams.QuizTitle = cbTitle.Text.Trim();
            SearchParams.QuizUser = tbUser.Text.Trim();
            SearchParams.FromDate = dtpFrom.Value;
            SearchParams.ToDate = dtpTo.Value;
            SearchParams.FromMark = (int)nudFromMark.Value;
            SearchParams.ToMark = (int)nudToMark.Value;
            SearchParams.MaxResults = (int)nudTop.Value;
        }

        #region OK/Cancel

        private void btnOK_Click(object sender, EventArgs e)
        {
            Read();
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        #endregion
    }
}
