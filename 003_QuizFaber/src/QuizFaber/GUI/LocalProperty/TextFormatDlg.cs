/*
 * Lets the user pick one of three text formats with radio buttons. The caller sets Format before
 * showing the dialog and reads it back after OK.
 */
using System.Windows.Forms;

using QuizFaber.Common;
using QuizFaber.Common.Utils;
using QuizFaber.Model.Layouts;
using QuizFaber.Utils;
using QuizFaber.Utils.Help;

namespace QuizFaber.GUI.LocalProperty
{
    /// <summary>
    /// Formato di un testo (testo semplice, HTML o RTF): risposte vero/falso, frasi a buchi, associazioni
    /// </summary>
    public partial class TextFormatDlg : BaseDialog
    {
        /// <summary>
        /// Costruttore
        /// </summary>
        public TextFormatDlg() : base(QmakeHelp.TopicId.IDH_LOC_PROP)
        {
            InitializeComponent();
            if (Utility.IsRunningOnMono())
            {
                RuntimeLocalizer.ChangeCulture(this, Constants.QUIZFABER_CULTURE);
            }
        }

        /// <summary>
        /// Formato scelto
        /// </summary>
        public QmakeTextFormat Format
        {
            get
            {
                // Text wins if checked, then HTML; when neither is checked the getter answers RTF,
                // even if no button at all is checked.
                if (rbText.Checked) return QmakeTextFormat.QMAKE_TXT_TEXT;
                return rbHtml.Checked ? QmakeTextFormat.QMAKE_TXT_HTML : QmakeTextFormat.QMAKE_TXT_RTF;
            }
            set
            {
                // Each button is set from its own comparison, so a value outside the three formats
                // unchecks all of them, and the getter then reports RTF.
                rbText.Checked = value == QmakeTextFormat.QMAKE_TXT_TEXT;
                rbHtml.Checked = value == QmakeTextFormat.QMAKE_TXT_HTML;
                rbRtf.Checked = value == QmakeTextFormat.QMAKE_TXT_RTF;
            }
        }

        #region OK/Cancel

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // OK reads nothing; the choice stays in the radio buttons until Format is read.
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
