using System;
using System.Collections.Generic;
using System.Windows.Forms;

using QuizFaber.Common;
using QuizFaber.Common.Utils;
using QuizFaber.Model.Quiz;
using QuizFaber.Utils;
using QuizFaber.Utils.Help;

namespace QuizFaber.GUI
{
    /// <summary>
    /// Oggetti multimediali di una domanda o di una risposta: se ne sceglie uno da inserire nel testo,
    /// se ne modificano le proprieta', se ne eliminano
    /// </summary>
    public partial class MediaListDlg : BaseDialog
    {
        private List<QmakeMultimedia> mediaList;
        private QmakeSettings settings;
        private List<QmakeMultimedia> mediaDeleted = new List<QmakeMultimedia>();

        /// <summary>
        /// Costruttore
        /// </summary>
        public MediaListDlg() : base(QmakeHelp.TopicId.IDH_MANAGE_MM_LIST)
        {
            InitializeComponent();
            if (Utility.IsRunningOnMono())
            {
                RuntimeLocalizer.ChangeCulture(this, Constants.QUIZFABER_CULTURE);
            }
        }

        /// <summary>
        /// Oggetto scelto da inserire nel testo (null se nessuno)
        /// </summary>
        public QmakeMultimedia MediaSelected { get; private set; }

        /// <summary>
        /// Oggetti tolti dalla lista: il chiamante ne toglie i tag dal testo
        /// </summary>
        public IEnumerable<QmakeMultimedia> MediaDeleted
        {
            get { return mediaDeleted; }
        }

        /// <summary>
        /// Inizializza il dialogo con gli oggetti della domanda o della risposta
        /// </summary>
        public void Init(List<QmakeMultimedia> mediaList, QmakeSettings settings)
        {
            base.Init();
            this.mediaList = mediaList;
            this.settings = settings;
            Write();
        }

        /// <summary>
        /// Scrive gli oggetti nella lista
        /// </summary>
        protected override void Write()
        {
            lvMedia.Items.Clear();
            foreach (QmakeMultimedia media in mediaList)
            {
                lvMedia.Items.Add(new ListViewItem(new string[] { media.Name, media.FileName }) { Tag = media });
            }
            EnableButtons();
        }

        private QmakeMultimedia GetSelected()
        {
            return lvMedia.SelectedItems.Count == 1 ? (QmakeMultimedia)lvMedia.SelectedItems[0].Tag : null;
        }

        private void EnableButtons()
        {
            btnInsert.Enabled = btnProperty.Enabled = btnDelete.Enabled = GetSelected() != null;
        }

        #region Events

        private void lvMedia_SelectedIndexChanged(object sender, EventArgs e)
        {
            EnableButtons();
        }

        private void btnInsert_Click(object sender, EventArgs e)
        {
            MediaSelected = GetSelected();
            if (MediaSelected != null)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void btnProperty_Click(object sender, EventArgs e)
        {
            QmakeMultimedia media = GetSelected();
            if (media != null)
            {
                MediaObjectDlg dlg = new MediaObjectDlg();
                dlg.Init(media, settings, mediaList, false);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    lvMedia.SelectedItems[0].SubItems[1].Text = media.FileName;
                }
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            QmakeMultimedia media = GetSelected();
            if (media != null)
            {
                mediaList.Remove(media);
                mediaDeleted.Add(media);
                lvMedia.SelectedItems[0].Remove();
                EnableButtons();
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #endregion
    }
}
