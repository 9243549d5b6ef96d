/*
 * Lets the user set a jumbotron's background and logo, each as a file path in a text box plus
 * optional embedded file bytes. Init stores the jumbotron and settings, then calls Write to copy
 * the model's paths and byte arrays into the text boxes and the two temporary arrays. The Embed
 * buttons fill a temporary array from the file on disk, and the Clear buttons empty it. Only OK
 * calls Read, which copies the text boxes, the arrays and the logo size back into the jumbotron;
 * Cancel closes without changing it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using QuizFaber.Utils;
using QuizFaber.Model.Layouts;
using QuizFaber.Common.Utils;
using QuizFaber.Utils.Help;

namespace QuizFaber.GUI.Layout
{
    /// <summary>
    /// Jumbotron dialog.
    /// </summary>
    public partial class JumbotronDlg : BaseDialog
    {
        private QmakeJumbotron jumbotron;
        private QmakeSettings settings;

        // tmp data for case the user clicks on "Cancel".
        private byte[] tmpBgData = null;
        private byte[] tmpLogoData = null;

        /// <summary>
        /// Set only when a logo is picked with the browse button. While it is null, Read leaves the
        /// stored logo width and height unchanged, so a typed path does not update them.
        /// </summary>
        private Image imgLogo = null;

        /// <summary>
        /// Constructor.
        /// </summary>
        public JumbotronDlg() : base(QmakeHelp.TopicId.IDH_INDEX)
        {
            InitializeComponent();
            // Only under Mono is the form re-localized at run time to the program culture, after
            // the designer has built the controls.
            if (Utility.IsRunningOnMono())
            {
                RuntimeLocalizer.ChangeCulture(this, QuizFaber.Common.Constants.QUIZFABER_CULTURE);
            }
        }

        /// <summary>
        /// Init the jumbotron dialog.
        /// </summary>
        public void Init(QmakeJumbotron jumbotron, QmakeSettings settings)
        {
            base.Init();

            this.jumbotron = jumbotron;
            this.settings = settings;
            Write();
            // Write must run first, because these calls test the arrays it has just filled.
            // Existing embedded data disables the path controls and enables Clear.
            EnableChooseBkFilename(tmpBgData == null);
            EnableChooseLogoFilename(tmpLogoData == null);
        }

        /// <summary>
        /// Read jumbotron settings.
        /// </summary>
        protected override void Read()
        {
            jumbotron.LogoFilename = tbLogoFileName.Text;
            jumbotron.BackgroundFilename = tbBkFileName.Text;
            // A null array clears the jumbotron's embedded data, for example after Clear.
            jumbotron.BgData = tmpBgData;
            jumbotron.LogoData = tmpLogoData;
            if (imgLogo != null)
            {
                // Save image dimension which will be used to maintain proportion.
                jumbotron.LogoHeight = imgLogo.Height;
                jumbotron.LogoWidth = imgLogo.Width;
            }
        }

        /// <summary>
        /// Write jumbotron settings.
        /// </summary>
        protected override void Write()
        {
            tbLogoFileName.Text = jumbotron.LogoFilename;
            tbBkFileName.Text = jumbotron.BackgroundFilename;
            tmpBgData = jumbotron.BgData;
            tmpLogoData = jumbotron.LogoData;
        }

        #region OK/Cancel

        /// <summary>
        /// OK button clicked.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // DialogResult is set before Read and Close, so the caller sees OK after the model is
            // updated.
            DialogResult = DialogResult.OK;
            Read();
            Close();
        }

        /// <summary>
        /// Cancel button clicked.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // The temporary arrays and text box edits are discarded, so the jumbotron keeps the
            // values it had when Init ran.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #endregion

        #region background picture

        private void btnChooseBk_Click(object sender, EventArgs e)
        {
            string filename = DLG.OpenFileName(GetString("DLG_BACKGROUND_FILE"),
                "All Image Files|*.bmp;*.ico;*.gif;*.jpeg;*.jpg;*.png;*.tif;*.tiff|Windows Bitmap(*.bmp)|*.bmp|Windows Icon(*.ico)|*.ico|Graphics Interchange Format (*.gif)|*.gif|JPEG File Interchange Format (*.jpg)|*.jpg;*.jpeg|Portable Network Graphics (*.png)|*.png|Tag Image File Format (*.tif)|*.tif;*.tiff",
                settings.WorkingDir);
            // A null name means the file dialog was dismissed, and the text box keeps its current
            // path.
            if (filename != null)
            {
                tbBkFileName.Text = filename;
            }
        }

        private void btnEmbedBk_Click(object sender, EventArgs e)
        {
            // The path is whatever the text box holds, typed or browsed. If reading fails, the
            // error message names that path, tmpBgData stays null and the controls stay editable.
            string file = tbBkFileName.Text;
            // reading file as bytes[]
            tmpBgData = QuizFaber.Common.Utils.Utility.ReadFile(file);
            if (tmpBgData != null)
            {
                EnableChooseBkFilename(false);
            }
            else
            {
                DLG.ShowError(String.Format(resourceManager.GetString("DLG_FILE_NOT_COPIED"), file));
            }
        }

        private void btnClearBk_Click(object sender, EventArgs e)
        {
            tmpBgData = null;
            EnableChooseBkFilename(true);
        }

        /// <summary>
        /// True means nothing is embedded: the path can be edited and Clear is disabled. False is
        /// the reverse, which locks the path to the bytes that were read.
        /// </summary>
        private void EnableChooseBkFilename(bool bEnabled)
        {
            btnClearBk.Enabled = !bEnabled;
            btnEmbedBk.Enabled = bEnabled;
            tbBkFileName.Enabled = bEnabled;
            btnChooseBk.Enabled = bEnabled;
        }

        #endregion

        #region logo

        private void btnChooseLogo_Click(object sender, EventArgs e)
        {
            // The logo browser reuses the background dialog's title string and filter.
            string filename = DLG.OpenFileName(GetString("DLG_BACKGROUND_FILE"),
                "All Image Files|*.bmp;*.ico;*.gif;*.jpeg;*.jpg;*.png;*.tif;*.tiff|Windows Bitmap(*.bmp)|*.bmp|Windows Icon(*.ico)|*.ico|Graphics Interchange Format (*.gif)|*.gif|JPEG File Interchange Format (*.jpg)|*.jpg;*.jpeg|Portable Network Graphics (*.png)|*.png|Tag Image File Format (*.tif)|*.tif;*.tiff",
                settings.WorkingDir);
            if (filename != null)
            {
                tbLogoFileName.Text = filename;
                // The image is loaded only to learn its size for Read. Image.FromFile throws if
                // the file is not a readable image.
                imgLogo = Image.FromFile(filename);
            }
        }

        private void btnEmbedLogo_Click(object sender, EventArgs e)
        {
            string file = tbLogoFileName.Text;
            // reading file as bytes[]
            tmpLogoData = QuizFaber.Common.Utils.Utility.ReadFile(file);
            if (tmpLogoData != null)
            {
                EnableChooseLogoFilename(false);
            }
            else
            {
                DLG.ShowError(String.Format(resourceManager.GetString("DLG_FILE_NOT_COPIED"), file));
            }
        }

        private void btnClearLogo_Click(object sender, EventArgs e)
        {
            // Only the bytes are dropped. The path and imgLogo stay, so Read still writes the last
            // picked logo size.
            tmpLogoData = null;
            EnableChooseLogoFilename(true);
        }

        private void EnableChooseLogoFilename(bool bEnabled)
        {
            btnClearLogo.Enabled = !bEnabled;
            btnEmbedLogo.Enabled = bEnabled;
            tbLogoFileName.Enabled = bEnabled;
            btnChooseLogo.Enabled = bEnabled;
        }

        #endregion
    }
}
