/*
 * Edits a document style on a working clone of the given layout. Init clones the layout and Write
 * fills the controls from the clone; the handlers then edit the controls and, for fonts, the
 * clone's own font objects. Read copies the clone's parts into the layout, and it runs only when
 * OK passes the CSS check. The format list shows one text or table format at a time: the shown one
 * is held in currentFormat and saved from the controls whenever the selection changes or the
 * controls are read. New, Open and Save replace the clone or export it through .xqs files, leaving
 * the original layout alone.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using QuizFaber.Common.Utils;
using QuizFaber.Layout;
using QuizFaber.Model.Layouts;
using QuizFaber.Utils;
using QuizFaber.Utils.Help;

namespace QuizFaber.GUI.Layout
{
    /// <summary>
    /// Stile del documento: formati dei testi, pagina (sfondo), separatore, jumbotron e CSS dell'utente;
    /// nuovo stile, apertura e salvataggio di uno stile .xqs
    /// </summary>
    public partial class LayoutDlg : BaseDialog
    {
        /// <summary>
        /// Filter strings for the file dialogs that open and save .xqs style files and pick
        /// background or separator images.
        /// </summary>
        private const string XQS_FILTER = "QuizFaber Style files (*.xqs)|*.xqs";
        private const string IMAGE_FILTER = "Images|*.bmp;*.gif;*.jpeg;*.jpg;*.png";

        // DisplayName dei formati, nell'ordine dell'elenco lbFormats
        private static readonly string[] FORMAT_NAMES = { "Title", "Subtitle", "Remarks", "Questions",
            "Text before and after question", "Answers", "Feedbacks", "Feedbacks table" };

        /// <summary>
        /// Layout handed to Init; only Read assigns its properties, and Read runs only when OK is
        /// accepted.
        /// </summary>
        private QmakeLayout layout;
        /// <summary>
        /// Settings that give the starting folder for image files and are passed on to
        /// JumbotronDlg.
        /// </summary>
        private QmakeSettings settings;

        // copia di lavoro: diventa il layout solo con OK
        private QmakeLayout work;
        /// <summary>
        /// Format whose values the format panels show. When it is null, ReadFormat writes nothing
        /// and WriteFormat hides both panels.
        /// </summary>
        private QmakeLayoutFormat currentFormat;

        /// <summary>
        /// Costruttore
        /// </summary>
        public LayoutDlg() : base(QmakeHelp.TopicId.IDH_PAGE_STYLE)
        {
            InitializeComponent();
            if (Utility.IsRunningOnMono())
            {
                RuntimeLocalizer.ChangeCulture(this, QuizFaber.Common.Constants.QUIZFABER_CULTURE);
            }
        }

        /// <summary>
        /// Inizializza il dialogo con il layout da modificare
        /// </summary>
        public void Init(QmakeLayout layout, QmakeSettings settings)
        {
            base.Init();

            this.layout = layout;
            this.settings = settings;
            // Edits go to this clone, so the layout's properties are assigned only by Read. Write
            // then fills every control from the clone.
            this.work = (QmakeLayout)layout.Clone();
            Write();
        }

        #region Read/Write

        /// <summary>
        /// Copia nel layout la copia di lavoro letta dai controlli
        /// </summary>
        protected override void Read()
        {
            ReadControls();
            // Copies the nine edited properties one by one from the working copy; any property of
            // the layout not listed here keeps its value.
            layout.Name = work.Name;
            layout.BKGround = work.BKGround;
            layout.Separator = work.Separator;
            layout.Jumbotron = work.Jumbotron;
            layout.Formats = work.Formats;
            layout.InnerCSS = work.InnerCSS;
            layout.IsAnswersOnSameLine = work.IsAnswersOnSameLine;
            layout.PageWidth = work.PageWidth;
            layout.DefaultFontName = work.DefaultFontName;
        }

        /// <summary>
        /// Scrive nei controlli la copia di lavoro
        /// </summary>
        protected override void Write()
        {
            tbName.Text = work.Name;
            cbAnswersOnSameLine.Checked = work.IsAnswersOnSameLine;
            tbCSS.Text = work.InnerCSS;

            QmakeBackground bg = work.BKGround;
            WriteFont(lblPageFont, bg.Font);
            btnPageFkColor.BackColor = bg.GetFkColor();
            btnPageBkColor.BackColor = bg.GetBkColor();
            SetValue(nudPageTop, bg.VMarginTop);
            SetValue(nudPageBottom, bg.VMarginBottom);
            SetValue(nudPageLeft, bg.HMarginLeft);
            SetValue(nudPageRight, bg.HMarginRight);
            SetValue(nudPadding, bg.Padding);
            tbBkFile.Text = bg.FileName;
            // The embed box reflects whether image bytes are held, not whether a file name is set.
            cbEmbedBk.Checked = bg.BgData != null;
            cmbRepeat.Text = bg.Repeat;
            cmbPosition.Text = bg.Position;
            cmbAttachment.Text = bg.Attachment;
            cmbBgSize.Text = bg.BackgroundSize;
            SetValue(nudBgWidth, bg.Width);
            SetValue(nudBgHeight, bg.Height);

            QmakeSeparator sep = work.Separator;
            cbSeparator.Checked = sep.IsEnabled;
            rbHR.Checked = sep.HasHRSeparator;
            // The two radio buttons exclude each other, so the image option is the complement of
            // the HR flag.
            rbImage.Checked = !sep.HasHRSeparator;
            SetValue(nudSepWidth, sep.WTable);
            SetValue(nudSepHeight, sep.Height);
            // The separator colour is read and set through the layout, not through the separator
            // object.
            btnSepColor.BackColor = work.GetSeparatorColor();
            tbSepFile.Text = sep.ImgFileName;
            cbEmbedSep.Checked = sep.ImgData != null;

            // After New or Open the panels may still show a format of the replaced working copy.
            // Clearing currentFormat first makes the handler's ReadFormat(null) do nothing, so
            // those stale controls are written into nothing.
            currentFormat = null;
            lbFormats.SelectedIndex = -1;
            // Passing through -1 means the change to index 0 always fires SelectedIndexChanged,
            // even if 0 was already selected. The format matching the first name is therefore
            // redisplayed from the current working copy.
            lbFormats.SelectedIndex = 0;
        }

        /// <summary>
        /// Legge i controlli nella copia di lavoro
        /// </summary>
        private void ReadControls()
        {
            work.Name = tbName.Text;
            work.IsAnswersOnSameLine = cbAnswersOnSameLine.Checked;
            work.InnerCSS = tbCSS.Text;

            QmakeBackground bg = work.BKGround;
            bg.SetFkColor(btnPageFkColor.BackColor);
            bg.SetBkColor(btnPageBkColor.BackColor);
            bg.VMarginTop = (int)nudPageTop.Value;
            bg.VMarginBottom = (int)nudPageBottom.Value;
            bg.HMarginLeft = (int)nudPageLeft.Value;
            bg.HMarginRight = (int)nudPageRight.Value;
            bg.Padding = (int)nudPadding.Value;
            bg.FileName = tbBkFile.Text;
            // With embedding on, the file is read again each time the controls are read. If
            // ReadFile returns null, the bytes already held are kept; unchecking the box drops
            // them.
            bg.BgData = cbEmbedBk.Checked ? (Utility.ReadFile(tbBkFile.Text) ?? bg.BgData) : null;
            bg.Repeat = cmbRepeat.Text;
            bg.Position = cmbPosition.Text;
            bg.Attachment = cmbAttachment.Text;
            bg.BackgroundSize = cmbBgSize.Text;
            bg.Width = (int)nudBgWidth.Value;
            bg.Height = (int)nudBgHeight.Value;

            QmakeSeparator sep = work.Separator;
            sep.IsEnabled = cbSeparator.Checked;
            sep.HasHRSeparator = rbHR.Checked;
            sep.WTable = (int)nudSepWidth.Value;
            sep.Height = (int)nudSepHeight.Value;
            work.SetSeparatorColor(btnSepColor.BackColor);
            sep.ImgFileName = tbSepFile.Text;
            sep.ImgData = cbEmbedSep.Checked ? (Utility.ReadFile(tbSepFile.Text) ?? sep.ImgData) : null;
            // ImgWidth and ImgHeight change only when image bytes are held and GetImageSize
            // returns true; otherwise they keep their values.
            if (sep.ImgData != null && Utility.GetImageSize(tbSepFile.Text, out int width, out int height))
            {
                // le dimensioni dell'immagine incorporata scrivono il CSS del separatore
                sep.ImgWidth = width;
                sep.ImgHeight = height;
            }

            // The shown format is otherwise saved only when the list selection changes, so this
            // call picks up edits made just before OK or Save.
            ReadFormat(currentFormat);
        }

        /// <summary>
        /// Scrive nei controlli un formato di testo o di tabella
        /// </summary>
        private void WriteFormat(QmakeLayoutFormat format)
        {
            // Only the panel matching the format's type is shown; a null format hides both panels.
            pnlStrFormat.Visible = format is QmakeLayoutStrFormat;
            pnlTableFormat.Visible = format is QmakeLayoutTableFormat;
            if (format is QmakeLayoutStrFormat)
            {
                QmakeStrFormat f = ((QmakeLayoutStrFormat)format).StrFormat;
                cbDefFont.Checked = f.IsDefFont;
                WriteFont(lblFontSample, f.Font);
                cbDefFkColor.Checked = f.IsDefFkColor;
                btnFkColor.BackColor = f.GetFkColor();
                cbDefBkColor.Checked = f.IsDefBkColor;
                btnBkColor.BackColor = f.GetBkColor();
                cmbAlign.Text = f.TextAlign;
                cbDefMargins.Checked = f.IsDefMargins;
                SetValue(nudTop, f.MarginTop);
                SetValue(nudBottom, f.MarginBottom);
                SetValue(nudLeft, f.MarginLeft);
                SetValue(nudRight, f.MarginRight);
            }
            else if (format is QmakeLayoutTableFormat)
            {
                QmakeTableFormat t = ((QmakeLayoutTableFormat)format).TableFormat;
                SetValue(nudBorderWidth, t.BorderWidth);
                cmbBorderStyle.Text = t.BorderStyle;
                btnBorderColor.BackColor = t.GetBorderColor();
                SetValue(nudRadius, t.Radius);
                SetValue(nudTableWidth, t.Width);
                SetValue(nudTableWidthPerc, t.WidthPerc);
                cbUseInnerColor.Checked = t.UseInnerColor;
                btnInnerColor.BackColor = t.GetInnerColor();
                cbCentered.Checked = t.IsCentered;
            }
        }

        /// <summary>
        /// Legge dai controlli un formato di testo o di tabella
        /// </summary>
        private void ReadFormat(QmakeLayoutFormat format)
        {
            if (format is QmakeLayoutStrFormat)
            {
                QmakeStrFormat f = ((QmakeLayoutStrFormat)format).StrFormat;
                f.IsDefFont = cbDefFont.Checked;
                f.IsDefFkColor = cbDefFkColor.Checked;
                f.SetFkColor(btnFkColor.BackColor);
                f.IsDefBkColor = cbDefBkColor.Checked;
                f.SetBkColor(btnBkColor.BackColor);
                f.TextAlign = cmbAlign.Text.Trim();
                f.IsDefMargins = cbDefMargins.Checked;
                f.MarginTop = (int)nudTop.Value;
                f.MarginBottom = (int)nudBottom.Value;
                f.MarginLeft = (int)nudLeft.Value;
                f.MarginRight = (int)nudRight.Value;
            }
            else if (format is QmakeLayoutTableFormat)
            {
                QmakeTableFormat t = ((QmakeLayoutTableFormat)format).TableFormat;
                t.BorderWidth = (int)nudBorderWidth.Value;
                t.BorderStyle = cmbBorderStyle.Text;
                t.SetBorderColor(btnBorderColor.BackColor);
                t.Radius = (int)nudRadius.Value;
                t.Width = (int)nudTableWidth.Value;
                t.WidthPerc = (int)nudTableWidthPerc.Value;
                t.UseInnerColor = cbUseInnerColor.Checked;
                t.SetInnerColor(btnInnerColor.BackColor);
                t.IsCentered = cbCentered.Checked;
            }
        }

        /// <summary>
        /// Mostra un font nell'etichetta di esempio, che lo tiene per FontDialog
        /// </summary>
        private static void WriteFont(Label sample, QmakeFont qfont)
        {
            // Neither ReadControls nor ReadFormat reads fonts back. Keeping the QmakeFont in Tag
            // lets btnFont_Click write a chosen font straight into that object of the working
            // copy.
            QmakeStrFormat.ConvertQmakeFontToFont(qfont, out Font font);
            sample.Font = font;
            sample.Tag = qfont;
        }

        private static void SetValue(NumericUpDown nud, int value)
        {
            // NumericUpDown.Value throws for values outside Minimum..Maximum, so stored values are
            // clamped first. With a range of 0 to 100, 150 shows as 100 and -5 as 0, and reading
            // the controls back then stores the clamped value.
            nud.Value = Math.Max(nud.Minimum, Math.Min(nud.Maximum, value));
        }

        /// <summary>
        /// Controlla il CSS dell'utente con il parser del layout; ne mostra gli errori
        /// </summary>
        private bool CheckCSS()
        {
            // Parses the CSS text with the BoneSoft parser only to collect errors; the parsed
            // result is not kept.
            BoneSoft.CSS.CSSParser parser = new BoneSoft.CSS.CSSParser();
            parser.ParseText(tbCSS.Text);
            if (parser.Errors.Count > 0)
            {
                // Switches to the CSS tab so the text is in view while its errors are listed one
                // per line.
                tabControl.SelectedTab = tpCSS;
                DLG.ShowError(String.Format(GetString("DLG_CSS_ERRORS"), String.Join(Environment.NewLine, parser.Errors)));
                // A false result makes btnOK_Click leave the dialog open and the layout untouched.
                return false;
            }
            return true;
        }

        #endregion

        #region Eventi

        private void lbFormats_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Saves the controls into the format being left, before switching. When currentFormat
            // is null, as on the first selection, nothing is saved.
            ReadFormat(currentFormat);
            // The list index picks a name from FORMAT_NAMES, so the list and the array must keep
            // the same order. Index 4 shows the format named "Text before and after question"; if
            // no format has that name, currentFormat becomes null and both panels hide.
            currentFormat = lbFormats.SelectedIndex < 0 ? null : work.Formats.FirstOrDefault(f => f.DisplayName == FORMAT_NAMES[lbFormats.SelectedIndex]);
            WriteFormat(currentFormat);
        }

        private void btnFont_Click(object sender, EventArgs e)
        {
            // One handler serves two buttons: btnFont edits the shown text format's font, and any
            // other sender edits the page font.
            Label sample = (sender == btnFont) ? lblFontSample : lblPageFont;
            using (FontDialog dlg = new FontDialog { Font = sample.Font })
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // il font scelto va nella copia di lavoro (un font non scelto resta com'e')
                    QmakeStrFormat.ConvertFontToQmakeFont(dlg.Font, (QmakeFont)sample.Tag);
                    // The label's font is updated as well, so the next FontDialog opens on this
                    // choice.
                    sample.Font = dlg.Font;
                }
            }
        }

        private void btnColor_Click(object sender, EventArgs e)
        {
            Button button = (Button)sender;
            using (ColorDialog dlg = new ColorDialog { Color = button.BackColor, FullOpen = true })
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // Colour buttons hold their value only in BackColor; ReadControls and
                    // ReadFormat read it from there.
                    button.BackColor = dlg.Color;
                }
            }
        }

        private void btnImageFile_Click(object sender, EventArgs e)
        {
            // Shared by the background and separator browse buttons; only the target text box and
            // the dialog title differ.
            TextBox tb = (sender == btnBkFile) ? tbBkFile : tbSepFile;
            string fileName = DLG.OpenFileName(GetString(sender == btnBkFile ? "DLG_BACKGROUND_FILE" : "DLG_CHOOSE_FILENAME"), IMAGE_FILTER, settings.WorkingDir);
            // A null result leaves the text box as it was. The file itself is read only later,
            // when embedding is on and the controls are read.
            if (fileName != null)
            {
                tb.Text = fileName;
            }
        }

        private void btnJumbotron_Click(object sender, EventArgs e)
        {
            using (JumbotronDlg dlg = new JumbotronDlg())
            {
                // The working copy's jumbotron is handed over, so it reaches the layout only when
                // OK runs Read.
                dlg.Init(work.Jumbotron, settings);
                dlg.ShowDialog(this);
            }
        }

        private void btnCheckCSS_Click(object sender, EventArgs e)
        {
            if (CheckCSS())
            {
                // The size reported is the UTF-8 byte count of the CSS, so a non-ASCII letter such
                // as é counts as two bytes.
                DLG.ShowInfo(String.Format(GetString("DLG_CSS_VALIDATE_OK"), System.Text.Encoding.UTF8.GetByteCount(tbCSS.Text)));
            }
        }

        /// <summary>
        /// Nuovo stile: il layout predefinito accanto al programma (come QmakeScenario.NewLayout)
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            // The default style base.xqs is looked for in the folder returned by
            // WinUtility.GetExecutablePath.
            QmakeLayout newLayout = new IniFile(Path.Combine(WinUtility.GetExecutablePath(), "base.xqs")).OpenFile<QmakeLayout>();
            // If it cannot be opened, the current working copy and the controls stay as they were.
            if (newLayout == null)
            {
                DLG.ShowError(GetString("ERR_DEFAULT_LAYOUT_NOT_FOUND"));
                return;
            }
            // The new style replaces the working copy, so edits not yet read from the controls are
            // dropped; Write then refreshes every control.
            work = newLayout;
            Write();
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            // Style files are browsed from the installation path; a null result changes nothing.
            string fileName = DLG.OpenFileName(GetString("DLG_IMPORT"), XQS_FILTER, WinUtility.GetQFInstallationPath());
            if (fileName != null)
            {
                QmakeLayout opened = new IniFile(fileName).OpenFile<QmakeLayout>();
                if (opened == null)
                {
                    DLG.ShowError(String.Format(GetString("DLG_LAYOUT_ERROR_OPENING"), fileName));
                    return;
                }
                work = opened;
                Write();
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The controls are read first so the exported file matches what is on screen, and the
            // style name is offered as the file name.
            ReadControls();
            string fileName = DLG.SaveFileName(GetString("DLG_EXPORT"), XQS_FILTER, WinUtility.GetQFInstallationPath(), work.Name);
            if (fileName != null)
            {
                // The boolean result of WriteFile chooses between the success message and the
                // error message.
                if (new IniFile(fileName).WriteFile<QmakeLayout>(work))
                {
                    DLG.ShowInfo(GetString("DLG_LAYOUT_SAVE_DONE"));
                }
                else
                {
                    DLG.ShowError(String.Format(GetString("DLG_LAYOUT_ERROR_SAVING"), fileName));
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // CSS errors keep the dialog open without touching the layout; only valid CSS lets
            // Read copy the working copy over.
            if (CheckCSS())
            {
                Read();
                DialogResult = DialogResult.OK;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Read is not called, so none of the layout's properties are reassigned.
            DialogResult = DialogResult.Cancel;
        }

        #endregion
    }
}
