/*
 * Edits the print parameters of a quiz in a dialog. The constructor fills the font list once. Init
 * stores the parameter object and Write copies its values into the controls. OK copies the
 * controls back with Read before closing, so Cancel leaves the object as it was handed in. The
 * settings for a copy without answers reuse this form through the subclass that hides the content
 * box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using QuizFaber.Common.Utils;
using QuizFaber.Utils;
using QuizFaber.Utils.Help;

namespace QuizFaber.GUI
{
    /// <summary>
    /// Stampa del quiz, versione del docente: risposte giuste, profilo e osservazioni, font e pie' di pagina
    /// </summary>
    public partial class PrintQuizDlg : BaseDialog
    {
        private QmakeImportExportQuizParams printParams;

        /// <summary>
        /// Costruttore
        /// </summary>
        public PrintQuizDlg() : base(QmakeHelp.TopicId.IDH_PRINT)
        {
            InitializeComponent();
            if (Utility.IsRunningOnMono())
            {
                RuntimeLocalizer.ChangeCulture(this, QuizFaber.Common.Constants.QUIZFABER_CULTURE);
            }
            // Adds the name of every installed font family to the font box, skipping names already
            // in the list so no entry appears twice.
            foreach (FontFamily family in FontFamily.Families)
            {
                if (!cbFontName.Items.Contains(family.Name))
                {
                    cbFontName.Items.Add(family.Name);
                }
            }
        }

        /// <summary>
        /// Inizializza il dialogo con i parametri di stampa
        /// </summary>
        public void Init(QmakeImportExportQuizParams printParams)
        {
            base.Init();

            this.printParams = printParams;
            Write();
        }

        protected override void Read()
        {
            printParams.ExportRightAnswer = chkRightAnswer.Checked;
            printParams.ExportOptions = chkOptions.Checked;
            printParams.FontName = cbFontName.Text;
            printParams.FontSize = (float)nudFontSize.Value;
            printParams.IncludePageFooter = chkPageFooter.Checked;
        }

        protected override void Write()
        {
            chkRightAnswer.Checked = printParams.ExportRightAnswer;
            chkOptions.Checked = printParams.ExportOptions;
            cbFontName.Text = printParams.FontName;
            // Clamps the stored size into the control's range, because NumericUpDown throws when
            // Value is set outside Minimum..Maximum; a size above Maximum shows as Maximum and is
            // saved that way on OK.
            nudFontSize.Value = Math.Max(nudFontSize.Minimum, Math.Min(nudFontSize.Maximum, (decimal)printParams.FontSize));
            chkPageFooter.Checked = printParams.IncludePageFooter;
        }

        #region OK/Cancel

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The parameter object is changed only here, so closing any other way keeps the
            // caller's values.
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
