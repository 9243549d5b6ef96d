using System;
using System.Collections.Generic;
using System.Windows.Forms;

using QuizFaber.Common;
using QuizFaber.Common.Utils;
using QuizFaber.Utils;
using QuizFaber.Utils.Help;

namespace QuizFaber.GUI
{
    /// <summary>
    /// Elenco degli avvisi (verifica prima della creazione del quiz, domande non esportate):
    /// scelta una riga, OK indica la domanda e la risposta da mostrare.
    /// </summary>
    public partial class WarningsListDlg : BaseDialog
    {
        private List<QmakeWarning> warnings;

        /// <summary>
        /// Numero della domanda scelta (0 = nessuna)
        /// </summary>
        public int NumQuest { get; private set; }

        /// <summary>
        /// Numero della risposta scelta (0 = nessuna)
        /// </summary>
        public int NumAnswer { get; private set; }

        /// <summary>
        /// Costruttore: goToQuestion indica se si puo' saltare alla domanda scelta (verifica prima della creazione).
        /// </summary>
        public WarningsListDlg(bool goToQuestion) : base(goToQuestion ? QmakeHelp.TopicId.IDH_QUIZ : QmakeHelp.TopicId.IDH_MOODLE_EXPORT)
        {
            InitializeComponent();
            if (Utility.IsRunningOnMono())
            {
                RuntimeLocalizer.ChangeCulture(this, Constants.QUIZFABER_CULTURE);
            }
            if (!goToQuestion)
            {
                btnOK.Visible = false;
                AcceptButton = btnCancel;
            }
        }

        /// <summary>
        /// Inizializza l'elenco degli avvisi (il messaggio di ciascuno e' una chiave della tabella delle stringhe).
        /// </summary>
        public void Init(List<QmakeWarning> warnings)
        {
            base.Init();
            this.warnings = warnings;
            Write();
        }

        /// <summary>
        /// Testo sopra l'elenco.
        /// </summary>
        public void SetMessage(string message)
        {
            lblMessage.Text = message;
        }

        protected override void Write()
        {
            foreach (QmakeWarning warning in warnings)
            {
                string text = (GetString(warning.message) ?? warning.message).Replace("{0}", warning.question.ToString());
                ListViewItem item = new ListViewItem(warning.question > 0 ? warning.question.ToString() : "");
                item.SubItems.Add(warning.answer > 0 ? warning.answer.ToString() : "");
                item.SubItems.Add(String.Join(" ", text.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)));
                item.Tag = warning;
                lvWarnings.Items.Add(item);
            }
            if (lvWarnings.Items.Count > 0)
            {
                lvWarnings.Items[0].Selected = true;
            }
        }

        protected override void Read()
        {
            if (lvWarnings.SelectedItems.Count > 0)
            {
                QmakeWarning warning = (QmakeWarning)lvWarnings.SelectedItems[0].Tag;
                NumQuest = (int)warning.question;
                NumAnswer = (int)warning.answer;
            }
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

        private void lvWarnings_SelectedIndexChanged(object sender, EventArgs e)
        {
            lblDetail.Text = lvWarnings.SelectedItems.Count > 0 ? lvWarnings.SelectedItems[0].SubItems[2].Text : "";
        }

        private void lvWarnings_DoubleClick(object sender, EventArgs e)
        {
            if (btnOK.Visible)
            {
                btnOK_Click(sender, e);
            }
        }

        #endregion
    }
}
