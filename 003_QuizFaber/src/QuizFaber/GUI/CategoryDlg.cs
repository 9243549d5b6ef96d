using System.Windows.Forms;

using QuizFaber.Common;
using QuizFaber.Common.Utils;
using QuizFaber.Model.Questions;
using QuizFaber.Utils;
using QuizFaber.Utils.Help;

namespace QuizFaber.GUI
{
    /// <summary>
    /// Categoria di domande: nome (solo per una categoria nuova: le domande vi si riferiscono per nome),
    /// descrizione, numero massimo di domande nel quiz ed estrazione casuale
    /// </summary>
    public partial class CategoryDlg : BaseDialog
    {
        private Category category;

        /// <summary>
        /// Costruttore
        /// </summary>
        public CategoryDlg() : base(QmakeHelp.TopicId.IDH_INDEX)
        {
            InitializeComponent();
            if (Utility.IsRunningOnMono())
            {
                RuntimeLocalizer.ChangeCulture(this, Constants.QUIZFABER_CULTURE);
            }
        }

        /// <summary>
        /// Inizializza il dialogo con la categoria, nuova (senza nome) o esistente
        /// </summary>
        public void Init(Category category)
        {
            base.Init();

            this.category = category;
            Write();
        }

        /// <summary>
        /// Legge la categoria dai controlli
        /// </summary>
        protected override void Read()
        {
            category.Name = tbName.Text.Trim();
            category.Description = tbDescription.Text;
            category.MaxQuestForQuiz = (int)nudMaxQuest.Value;
            category.IsRandom = cbRandom.Checked;
        }

        /// <summary>
        /// Scrive la categoria nei controlli
        /// </summary>
        protected override void Write()
        {
            tbName.Text = category.Name;
            tbName.ReadOnly = category.IsValid();
            tbDescription.Text = category.Description;
            DialogFields.SetNumber(nudMaxQuest, category.MaxQuestForQuiz);
            cbRandom.Checked = category.IsRandom;
        }

        #region OK/Cancel

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            if (tbName.Text.Trim().Length == 0)
            {
                DLG.ShowWarning(GetString("ERR_EMPTY_NAME"));
                return;
            }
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
