/*
 * Shows the details of an available product version from a ProductInfo handed to the constructor,
 * filling six text boxes. Init has to be called after construction, because that is where Write
 * copies the values into the controls.
 */
using System;
using System.Windows.Forms;

using QuizFaber.Common;
using QuizFaber.Common.Utils;
using QuizFaber.GUI;
using QuizFaber.Utils;
using QuizFaber.Utils.Help;

namespace QuizFaber.Updater
{
    /// <summary>
    /// Nuova versione trovata da UpdaterManager.CheckUpdate: i suoi dati e la domanda se scaricarla (OK = scarica)
    /// </summary>
    public partial class CheckOnlineDlg : BaseDialog
    {
        private ProductInfo product;

        public CheckOnlineDlg(ProductInfo product) : base(QmakeHelp.TopicId.IDH_CHECK_UPDATE)
        {
            InitializeComponent();
            if (Utility.IsRunningOnMono())
            {
                RuntimeLocalizer.ChangeCulture(this, Constants.QUIZFABER_CULTURE);
            }
            this.product = product;
        }

        /// <summary>
        /// The new modifier hides BaseDialog.Init. Only calls made through a CheckOnlineDlg
        /// reference reach Write; a call through a BaseDialog reference runs the base Init alone.
        /// </summary>
        public new void Init()
        {
            base.Init();
            Write();
        }

        protected override void Write()
        {
            // Trimmed, so an empty ProductSpec does not leave a trailing space after the product
            // name.
            tbName.Text = (product.ProductName + " " + product.ProductSpec).Trim();
            tbVersion.Text = product.LastVersion;
            tbStage.Text = product.LastVersionStage;
            // ToShortDateString formats the date with the current culture's short pattern.
            tbDate.Text = product.PublishDate.ToShortDateString();
            tbLicence.Text = product.Licence;
            tbNote.Text = product.Note;
        }
    }
}
