using System.Windows.Forms;

using QuizFaber.Common;
using QuizFaber.Common.Utils;
using QuizFaber.Layout;
using QuizFaber.Model.Layouts;
using QuizFaber.Model.Questions;
using QuizFaber.Utils;
using QuizFaber.Utils.Help;

namespace QuizFaber.GUI.LocalProperty
{
    /// <summary>
    /// Proprieta' di una domanda: nome, categoria, peso, tempo per rispondere, inclusione, ordine casuale
    /// delle risposte, formato del testo, testi prima e dopo la domanda e commento
    /// </summary>
    public partial class QuestPropertyDlg : BaseDialog
    {
        private Question question;
        private QmakeLayout layout;
        private Categories categories;

        /// <summary>
        /// Costruttore
        /// </summary>
        /// <param name="isChoiceOrBool">domanda a scelta o vero/falso: le sue risposte possono essere mescolate</param>
        /// <param name="questSlide">una domanda per pagina: la domanda puo' avere un tempo per rispondere</param>
        public QuestPropertyDlg(bool isChoiceOrBool, bool questSlide) : base(QmakeHelp.TopicId.IDH_LOC_PROP)
        {
            InitializeComponent();
            cbSortAns.Enabled = isChoiceOrBool;
            nudTime.Enabled = questSlide;
            if (Utility.IsRunningOnMono())
            {
                RuntimeLocalizer.ChangeCulture(this, Constants.QUIZFABER_CULTURE);
            }
        }

        /// <summary>
        /// Inizializza il dialogo con la domanda, lo stile (per convertire i testi) e le categorie del quiz
        /// </summary>
        public void Init(Question question, QmakeLayout layout, Categories categories)
        {
            base.Init();

            this.question = question;
            this.layout = layout;
            this.categories = categories;
            Write();
        }

        /// <summary>
        /// Legge le proprieta' dai controlli; i testi cambiano formato se ne e' stato scelto un altro
        /// </summary>
        protected override void Read()
        {
            question.Name = tbName.Text;
            if (cbCategory.SelectedIndex >= 0)
            {
                question.CategoryName = (string)cbCategory.SelectedItem;
            }
            question.Weight = (int)nudWeight.Value;
            question.TimeToAnswer = (int)nudTime.Value;
            question.Include = cbInclude.Checked;
            question.SortAns = cbSortAns.Checked;
            question.TextAbove = DialogFields.ReadText(rtbTextAbove, question.TextAbove, question.TextFormat);
            question.TextBelow = DialogFields.ReadText(rtbTextBelow, question.TextBelow, question.TextFormat);
            question.Remark = DialogFields.ReadText(rtbRemark, question.Remark, question.TextFormat);
            question.ConvertTextTo((QmakeTextFormat)cbFormat.SelectedIndex, layout.QstFormat, layout.QstBeforeAfterFormat, layout.RemFormat);
        }

        /// <summary>
        /// Scrive le proprieta' nei controlli
        /// </summary>
        protected override void Write()
        {
            tbName.Text = question.Name;
            foreach (Category category in categories.Items)
            {
                cbCategory.Items.Add(category.Name);
            }
            Category current = categories.Find(question.CategoryName);
            cbCategory.SelectedItem = current != null ? current.Name : null;
            DialogFields.SetNumber(nudWeight, question.Weight);
            DialogFields.SetNumber(nudTime, question.TimeToAnswer);
            cbInclude.Checked = question.Include;
            cbSortAns.Checked = question.SortAns;
            cbFormat.SelectedIndex = (int)question.TextFormat;
            DialogFields.WriteText(rtbTextAbove, question.TextAbove, question.TextFormat);
            DialogFields.WriteText(rtbTextBelow, question.TextBelow, question.TextFormat);
            DialogFields.WriteText(rtbRemark, question.Remark, question.TextFormat);
        }

        #region OK/Cancel

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            Read();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #endregion
    }
}
