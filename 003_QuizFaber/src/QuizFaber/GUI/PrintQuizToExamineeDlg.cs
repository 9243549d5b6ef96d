using System;
using System.Drawing;
using System.Windows.Forms;

using QuizFaber.Common.Utils;
using QuizFaber.Utils;
using QuizFaber.Utils.Help;

namespace QuizFaber.GUI
{
    /// <summary>
    /// Stampa del quiz, versione da dare a chi risponde (senza risposte giuste): font e pie' di pagina
    /// </summary>
    public partial class PrintQuizToExamineeDlg : BaseDialog
    {
        private QmakeImportExportQuizParams printParams;

        /// <summary>
        /// Costruttore
        /// </summary>
        public PrintQuizToExamineeDlg() : base(QmakeHelp.TopicId.IDH_PRINT)
        {
            InitializeComponent();
            if (Utility.IsRunningOnMono())
            {
                RuntimeLocalizer.ChangeCulture(this, QuizFaber.Common.Constants.QUIZFABER_CULTURE);
            }
            foreach (FontFamily family in FontFamily.Families)
            {
                if (!cbFontName.Items.Contains(family.Name))
                {
                    cbFontName.Items.Add(family.Name);
                }
            }
        }

        /// <summary>
        /// Inizializza il dialogo con i parametri di stampa (risposte giuste e opzioni gia' escluse dal chiamante)
        /// </summary>
        public void Init(QmakeImportExportQuizParams printParams)
        {
            base.Init();

            this.printParams = printParams;
            Write();
        }

        protected override void Read()
        {
            printParams.FontName = cbFontName.Text;
            printParams.FontSize = (float)nudFontSize.Value;
            printParams.IncludePageFooter = chkPageFooter.Checked;
        }

        protected override void Write()
        {
            cbFontName.Text = printParams.FontName;
            nudFontSize.Value = Math.Max(nudFontSize.Minimum, Math.Min(nudFontSize.Maximum, (decimal)printParams.FontSize));
            chkPageFooter.Checked = printParams.IncludePageFooter;
        }

        #region OK/Cancel

        private void btnOK_Click(object sender, EventArgs e)
        {
            Read();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #endregion
    }
}
