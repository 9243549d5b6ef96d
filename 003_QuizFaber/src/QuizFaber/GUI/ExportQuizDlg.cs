/*
 * Lets the user pick an export format, a target file, the right-answer and option flags and a
 * font, editing a QmakeImportExportQuizParams in place. Init stores the params and settings, then
 * Write loads them into the controls. OK rejects an empty file name, then Read writes the control
 * values back into the same params object. The format combo index is cast straight to
 * QmakeExportFormat in both directions, so the combo's item order must match the enum order.
 * Changing the format enables the font controls and swaps the file extension, and Browse opens a
 * save dialog filtered to that format.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using QuizFaber.Common.Utils;
using QuizFaber.Utils;
using QuizFaber.Utils.Help;

namespace QuizFaber.GUI
{
    /// <summary>
    /// Esportazione del quiz in un file: formato, nome del file, contenuto (risposte giuste, opzioni) e font
    /// </summary>
    public partial class ExportQuizDlg : BaseDialog
    {
        private QmakeImportExportQuizParams exportParams;
        private QmakeSettings settings;

        /// <summary>
        /// Costruttore
        /// </summary>
        public ExportQuizDlg() : base(QmakeHelp.TopicId.IDH_EXPORT_QUIZ)
        {
            InitializeComponent();
            if (Utility.IsRunningOnMono())
            {
                RuntimeLocalizer.ChangeCulture(this, QuizFaber.Common.Constants.QUIZFABER_CULTURE);
            }
            // Fills the font combo with the installed family names, skipping any name already in
            // the list so none appears twice.
            foreach (FontFamily family in FontFamily.Families)
            {
                if (!cbFontName.Items.Contains(family.Name))
                {
                    cbFontName.Items.Add(family.Name);
                }
            }
        }

        /// <summary>
        /// Inizializza il dialogo con i parametri di esportazione (nome del file gia' proposto dal chiamante)
        /// </summary>
        public void Init(QmakeImportExportQuizParams exportParams, QmakeSettings settings)
        {
            base.Init();

            this.exportParams = exportParams;
            this.settings = settings;
            Write();
        }

        protected override void Read()
        {
            // This cast from index to enum relies on cbFormat's items following QmakeExportFormat
            // order.
            exportParams.ExportFormat = (QmakeExportFormat)cbFormat.SelectedIndex;
            exportParams.FileName = tbFileName.Text.Trim();
            exportParams.ExportRightAnswer = chkRightAnswer.Checked;
            exportParams.ExportOptions = chkOptions.Checked;
            // Uses Text rather than the selected item, so a typed font name that is not in the
            // list is kept.
            exportParams.FontName = cbFontName.Text;
            exportParams.FontSize = (float)nudFontSize.Value;
        }

        protected override void Write()
        {
            tbFileName.Text = exportParams.FileName;
            cbFormat.SelectedIndex = (int)exportParams.ExportFormat;
            chkRightAnswer.Checked = exportParams.ExportRightAnswer;
            chkOptions.Checked = exportParams.ExportOptions;
            cbFontName.Text = exportParams.FontName;
            // Clamps the stored size into the control's range, because assigning a NumericUpDown
            // Value outside Minimum..Maximum throws. For example, with a Maximum of 72, a stored
            // size of 200 becomes 72.
            nudFontSize.Value = Math.Max(nudFontSize.Minimum, Math.Min(nudFontSize.Maximum, (decimal)exportParams.FontSize));
        }

        /// <summary>
        /// Estensione (senza punto) del formato scelto
        /// </summary>
        private string SelectedExtension()
        {
            // Builds a throwaway params object only to ask GetExtension for the chosen format,
            // leaving exportParams untouched until OK.
            return new QmakeImportExportQuizParams { ExportFormat = (QmakeExportFormat)cbFormat.SelectedIndex }.GetExtension();
        }

        #region Event methods

        private void cbFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            QmakeExportFormat format = (QmakeExportFormat)cbFormat.SelectedIndex;
            // il font serve a HTML, Excel, PDF e RTF; la dimensione solo a PDF e RTF
            nudFontSize.Enabled = format == QmakeExportFormat.PDF || format == QmakeExportFormat.RTF;
            cbFontName.Enabled = nudFontSize.Enabled || format == QmakeExportFormat.HTML || format == QmakeExportFormat.EXCEL;
            // An empty name is skipped so that the box never ends up holding only an extension.
            if (tbFileName.Text.Trim().Length > 0)
            {
                // ChangeExtension adds the dot itself: for example, "C:\q\test.html" with "pdf"
                // becomes "C:\q\test.pdf".
                tbFileName.Text = Path.ChangeExtension(tbFileName.Text.Trim(), SelectedExtension());
            }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            string ext = SelectedExtension();
            // Starts in the current file's folder, or in the working directory from the settings
            // when the box is empty.
            string dir = tbFileName.Text.Trim().Length > 0 ? Path.GetDirectoryName(tbFileName.Text.Trim()) : settings.WorkingDir;
            // The filter "format label|*.ext" lists only files of the chosen format; a null result
            // means the user cancelled.
            string fileName = DLG.SaveFileName(GetString("DLG_SAVE_EXPORT_FILE"), cbFormat.Text + "|*." + ext,
                dir, Path.GetFileName(tbFileName.Text.Trim()));
            if (fileName != null)
            {
                tbFileName.Text = fileName;
            }
        }

        #endregion

        #region OK/Cancel

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Only emptiness is checked here; the path itself is not validated before Read.
            if (tbFileName.Text.Trim().Length == 0)
            {
                DLG.ShowWarning(GetString("DLG_EMPTY_FILENAME"));
                return;
            }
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
