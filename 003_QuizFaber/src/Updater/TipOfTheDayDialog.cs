using System;
using System.Windows.Forms;

using QuizFaber.Common;
using QuizFaber.Common.Utils;
using QuizFaber.GUI;
using QuizFaber.Utils;
using QuizFaber.Utils.Help;

namespace QuizFaber.Tips
{
    /// <summary>
    /// Suggerimento del giorno: il suggerimento corrente, il successivo, e la scelta di mostrarli all'avvio
    /// (conservata nelle impostazioni)
    /// </summary>
    public partial class TipOfTheDayDialog : BaseDialog
    {
        private TipOfTheDay tips;

        /// <summary>
        /// True se i suggerimenti sono stati letti (Init con un TipOfTheDay inizializzato)
        /// </summary>
        public bool IsInit
        {
            get { return tips != null && tips.IsInit; }
        }

        public TipOfTheDayDialog() : base(QmakeHelp.TopicId.IDH_INDEX)
        {
            InitializeComponent();
            if (Utility.IsRunningOnMono())
            {
                RuntimeLocalizer.ChangeCulture(this, Constants.QUIZFABER_CULTURE);
            }
        }

        public void Init(TipOfTheDay tips)
        {
            base.Init();
            this.tips = tips;
            Write();
        }

        protected override void Write()
        {
            tbTip.Text = tips.GetTip().Trim();
            cbShowOnStartUp.Checked = tips.ShowTipsOnStartUp;
        }

        protected override void Read()
        {
            tips.ShowTipsOnStartUp = cbShowOnStartUp.Checked;
        }

        /// <summary>
        /// Ad ogni apertura mostra il suggerimento corrente
        /// </summary>
        private void TipOfTheDayDialog_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible && tips != null)
            {
                Write();
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            tips.IncrementTipCount();
            tbTip.Text = tips.GetTip().Trim();
        }

        private void cbShowOnStartUp_CheckedChanged(object sender, EventArgs e)
        {
            Read();
        }
    }
}
