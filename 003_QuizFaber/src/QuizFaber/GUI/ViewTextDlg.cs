using System.Windows.Forms;

using QuizFaber.Common;
using QuizFaber.Common.Utils;
using QuizFaber.Utils;
using QuizFaber.Utils.Help;

namespace QuizFaber.GUI
{
    /// <summary>
    /// Mostra il contenuto di un file di testo (file JS e CSS di un tipo di domanda custom)
    /// </summary>
    public partial class ViewTextDlg : BaseDialog
    {
        /// <summary>
        /// Costruttore
        /// </summary>
        /// <param name="readOnly">il testo non si puo' modificare</param>
        public ViewTextDlg(bool readOnly) : base(QmakeHelp.TopicId.IDH_CUSTOM_HOW_TO)
        {
            InitializeComponent();
            tbText.ReadOnly = readOnly;
            if (Utility.IsRunningOnMono())
            {
                RuntimeLocalizer.ChangeCulture(this, Constants.QUIZFABER_CULTURE);
            }
        }

        /// <summary>
        /// Titolo della finestra, testo e sua lunghezza massima
        /// </summary>
        public void Init(string title, string text, int maxLength)
        {
            base.Init();
            Text = title;
            tbText.MaxLength = maxLength;
            tbText.Text = text;
            tbText.Select(0, 0);
        }
    }
}
