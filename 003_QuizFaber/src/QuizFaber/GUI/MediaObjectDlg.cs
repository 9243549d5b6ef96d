using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using QuizFaber.Common;
using QuizFaber.Common.Utils;
using QuizFaber.Model.Quiz;
using QuizFaber.Utils;
using QuizFaber.Utils.Help;

namespace QuizFaber.GUI
{
    /// <summary>
    /// Oggetto multimediale di una domanda o di una risposta: nome, tipo, file (incorporato nel quiz o no),
    /// collegamento con miniatura e parametri del tag HTML
    /// </summary>
    public partial class MediaObjectDlg : BaseDialog
    {
        /// <summary>
        /// Tipi nell'ordine delle voci di cbType
        /// </summary>
        private static readonly QmakeMediaType[] mediaTypes =
        {
            QmakeMediaType.QMAKE_IMAGE_FILE, QmakeMediaType.QMAKE_SOUND_FILE, QmakeMediaType.QMAKE_VIDEO_FILE,
            QmakeMediaType.QMAKE_REALMEDIA_FILE, QmakeMediaType.QMAKE_GENERIC_MM_FILE, QmakeMediaType.QMAKE_MPLAYER_FILE,
            QmakeMediaType.QMAKE_EXCEL_HTML_FILE, QmakeMediaType.QMAKE_VLC_FILE
        };

        private QmakeMultimedia media;
        private QmakeSettings settings;
        private List<QmakeMultimedia> mediaList;

        /// <summary>
        /// Costruttore
        /// </summary>
        public MediaObjectDlg() : base(QmakeHelp.TopicId.IDH_OBJ_PROPERTY)
        {
            InitializeComponent();
            if (Utility.IsRunningOnMono())
            {
                RuntimeLocalizer.ChangeCulture(this, Constants.QUIZFABER_CULTURE);
            }
        }

        /// <summary>
        /// Inizializza il dialogo
        /// </summary>
        /// <param name="media">oggetto da modificare</param>
        /// <param name="settings">impostazioni (cartella di lavoro)</param>
        /// <param name="mediaList">oggetti della domanda o della risposta: il nome deve essere unico</param>
        /// <param name="isNew">oggetto nuovo; di uno esistente non si cambia il nome, citato nel testo</param>
        public void Init(QmakeMultimedia media, QmakeSettings settings, List<QmakeMultimedia> mediaList, bool isNew)
        {
            base.Init();
            this.media = media;
            this.settings = settings;
            this.mediaList = mediaList;
            Write();
            tbName.ReadOnly = !isNew;
            if (isNew && string.IsNullOrEmpty(media.Name))
            {
                tbName.Text = new QmakeMultimediaCollection(mediaList).GetNewName("media");
                if (tbName.Text.Length == 0)
                {
                    DLG.ShowError(GetString("DLG_OBJECT_NEW_NAME_FAIL"));
                }
            }
        }

        /// <summary>
        /// Scrive l'oggetto nei controlli
        /// </summary>
        protected override void Write()
        {
            lblWidth.Text = GetString("LABEL_HTMLTAG_WIDTH");
            lblHeight.Text = GetString("LABEL_HTMLTAG_HEIGHT");
            lblHSpace.Text = GetString("LABEL_HTMLTAG_HSPACE");
            lblVSpace.Text = GetString("LABEL_HTMLTAG_VSPACE");
            lblAlign.Text = GetString("LABEL_HTMLTAG_ALIGN");
            lblAlt.Text = GetString("LABEL_HTMLTAG_ALT");
            lblClear.Text = GetString("LABEL_HTMLTAG_CLEAR");
            lblOthers.Text = GetString("LABEL_HTMLTAG_OTHERSPARAMS");

            tbName.Text = media.Name;
            cbType.SelectedIndex = Math.Max(0, Array.IndexOf(mediaTypes, media.MediaType));
            tbFile.Text = media.FileName;
            cbEmbedded.Checked = media.HasData;
            cbLink.Checked = media.Import == QmakeMediaImportType.QMAKE_MM_LINK;
            SetValue(nudThumbWidth, media.ThumbWidth);
            SetValue(nudThumbHeight, media.ThumbHeight);
            SetValue(nudWidth, media.Tags.Width);
            SetValue(nudHeight, media.Tags.Height);
            SetValue(nudHSpace, media.Tags.HSpace);
            SetValue(nudVSpace, media.Tags.VSpace);
            cbAlign.Text = media.Tags.Align;
            cbClear.Text = media.Tags.Clear;
            tbAlt.Text = media.Tags.Alt;
            tbOthers.Text = media.Tags.OthersParams;
            UpdateOptions();
        }

        /// <summary>
        /// Valore nei limiti del controllo (un quiz importato puo' averne uno fuori)
        /// </summary>
        private static void SetValue(NumericUpDown control, int value)
        {
            control.Value = Math.Max(control.Minimum, Math.Min(control.Maximum, value));
        }

        /// <summary>
        /// Legge l'oggetto dai controlli
        /// </summary>
        protected override void Read()
        {
            media.Name = tbName.Text.Trim();
            media.MediaType = mediaTypes[cbType.SelectedIndex];
            media.FileName = tbFile.Text.Trim();
            media.HasData = cbEmbedded.Checked;
            if (cbLink.Checked)
            {
                media.Import = QmakeMediaImportType.QMAKE_MM_LINK;
            }
            else if (media.Import == QmakeMediaImportType.QMAKE_MM_LINK)
            {
                media.Import = QmakeMediaImportType.QMAKE_MM_IMPORT;
            }
            media.ThumbWidth = (int)nudThumbWidth.Value;
            media.ThumbHeight = (int)nudThumbHeight.Value;
            media.Tags.Width = (int)nudWidth.Value;
            media.Tags.Height = (int)nudHeight.Value;
            media.Tags.HSpace = (int)nudHSpace.Value;
            media.Tags.VSpace = (int)nudVSpace.Value;
            media.Tags.Align = cbAlign.Text;
            media.Tags.Clear = cbClear.Text;
            media.Tags.Alt = tbAlt.Text;
            media.Tags.OthersParams = tbOthers.Text;
        }

        /// <summary>
        /// Nome e file presenti, nome non usato da un altro oggetto della lista (i tag [[NOME]] ignorano le maiuscole)
        /// </summary>
        private bool CheckValidity()
        {
            string name = tbName.Text.Trim();
            if (name.Length == 0 || tbFile.Text.Trim().Length == 0)
            {
                DLG.ShowWarning(GetString("DLG_OBJECT_MISSING_NAME_OR_FILE"));
                return false;
            }
            foreach (QmakeMultimedia other in mediaList)
            {
                if (other != media && string.Equals(other.Name, name, StringComparison.OrdinalIgnoreCase))
                {
                    DLG.ShowWarning(string.Format(GetString("DLG_OBJECT_ALREADY_EXIST"), name));
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Nome e dimensione del file incorporato nel quiz; dimensioni della miniatura attive solo per un collegamento
        /// </summary>
        private void UpdateOptions()
        {
            string fileName = tbFile.Text.Trim();
            lblEmbedded.Text = cbEmbedded.Checked && File.Exists(fileName)
                ? string.Format(GetString("DLG_OBJECT_EMBEDDED"), Path.GetFileName(fileName), new FileInfo(fileName).Length) : "";
            nudThumbWidth.Enabled = nudThumbHeight.Enabled = cbLink.Checked;
        }

        #region Events

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            string fileName = DLG.OpenFileName(GetString("DLG_CHOOSE_FILENAME"), "All files (*.*)|*.*", settings.WorkingDir);
            if (fileName != null)
            {
                tbFile.Text = fileName;
            }
        }

        private void Options_Changed(object sender, EventArgs e)
        {
            UpdateOptions();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (CheckValidity())
            {
                Read();
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #endregion
    }
}
