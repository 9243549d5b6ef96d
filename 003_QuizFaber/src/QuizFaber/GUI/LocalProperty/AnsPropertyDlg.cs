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
    /// Proprieta' di una risposta a scelta: giusta o sbagliata, oppure i suoi punti, formato del testo,
    /// suggerimento e commento
    /// </summary>
    public partial class AnsPropertyDlg : BaseDialog
    {
        private ChoiceAnswerItem answer;
        private QmakeLayout layout;

        /// <summary>
        /// Costruttore
        /// </summary>
        /// <param name="byPoints">risposte valutate a punti (ChoiceAnswerType.QMAKE_ANS_TYPE_PT), altrimenti giuste o sbagliate</param>
        public AnsPropertyDlg(bool byPoints) : base(QmakeHelp.TopicId.IDH_LOC_PROP)
        {
            InitializeComponent();
            cbCorrect.Enabled = !byPoints;
            nudPointsIn.Enabled = byPoints;
            nudPointsOut.Enabled = byPoints;
            if (Utility.IsRunningOnMono())
            {
                RuntimeLocalizer.ChangeCulture(this, Constants.QUIZFABER_CULTURE);
            }
        }

        /// <summary>
        /// Inizializza il dialogo con la risposta e lo stile (per convertire il suo testo)
        /// </summary>
        public void Init(ChoiceAnswerItem answer, QmakeLayout layout)
        {
            base.Init();

            this.answer = answer;
            this.layout = layout;
            Write();
        }

        /// <summary>
        /// Legge le proprieta' dai controlli; il testo cambia formato se ne e' stato scelto un altro
        /// </summary>
        protected override void Read()
        {
            answer.Correct = cbCorrect.Checked;
            answer.PointsIn = (int)nudPointsIn.Value;
            answer.PointsOut = (int)nudPointsOut.Value;
            answer.Hint = tbHint.Text;
            answer.Remark = tbRemark.Text;
            QmakeTextFormat format = (QmakeTextFormat)cbFormat.SelectedIndex;
            answer.ConverTextTo(format, layout.AnsFormat);
            answer.TextFormat = format; // una risposta vuota non viene convertita
        }

        /// <summary>
        /// Scrive le proprieta' nei controlli
        /// </summary>
        protected override void Write()
        {
            cbCorrect.Checked = answer.Correct;
            DialogFields.SetNumber(nudPointsIn, answer.PointsIn);
            DialogFields.SetNumber(nudPointsOut, answer.PointsOut);
            cbFormat.SelectedIndex = (int)answer.TextFormat;
            tbHint.Text = answer.Hint;
            tbRemark.Text = answer.Remark;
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
