/*
 * Edits one question slide in a modal dialog. Init stores the settings, the slide and the quiz's
 * slide names, bounds the question spinner and copies the slide into the controls through Write.
 * The two content radios choose between inline text and an external file, and EnableContent keeps
 * only the matching editor active. The OK handler checks the name, its uniqueness and the external
 * file name before Read copies the controls back into the same Slide object. Because Read runs
 * nowhere else, Cancel leaves the slide as it was. Init must run before the dialog is shown, since
 * Write and the OK checks dereference slide and slideNames.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using QuizFaber.Common;
using QuizFaber.Common.Utils;
using QuizFaber.Model.Questions;
using QuizFaber.Utils;
using QuizFaber.Utils.Help;

namespace QuizFaber.GUI
{
    /// <summary>
    /// Diapositiva di una domanda: nome (unico nel quiz), domanda a cui appartiene, contenuto (testo o file
    /// esterno), audio e documento collegato
    /// </summary>
    public partial class SlideDlg : BaseDialog
    {
        /// <summary>
        /// Appended as the last pair of every filter passed to ChooseFile, so the chooser can
        /// always fall back to files of any type.
        /// </summary>
        private const string ALL_FILES = "All files (*.*)|*.*";

        /// <summary>
        /// Only used for WorkingDir, the starting folder of every file chooser opened by this
        /// dialog.
        /// </summary>
        private QmakeSettings settings;
        private Slide slide;
        /// <summary>
        /// Names of the quiz's slides, including this slide's current name. btnOK_Click compares
        /// against them ignoring case. The field is null until Init runs.
        /// </summary>
        private List<string> slideNames;

        /// <summary>
        /// Costruttore
        /// </summary>
        public SlideDlg() : base(QmakeHelp.TopicId.IDH_INDEX)
        {
            InitializeComponent();
            if (Utility.IsRunningOnMono())
            {
                RuntimeLocalizer.ChangeCulture(this, Constants.QUIZFABER_CULTURE);
            }
        }

        /// <summary>
        /// Numero della domanda a cui appartiene la diapositiva
        /// </summary>
        public int QstNum
        {
            // Read straight from the spinner, so after Cancel it returns whatever the spinner
            // shows, not necessarily the qstNum given to Init.
            get { return (int)nudQuestion.Value; }
        }

        /// <summary>
        /// Inizializza il dialogo con la diapositiva, il numero delle domande, i nomi delle diapositive
        /// del quiz e la domanda a cui appartiene
        /// </summary>
        public void Init(QmakeSettings settings, Slide slide, short numOfQuestions, List<string> slideNames, short qstNum)
        {
            base.Init();

            this.settings = settings;
            this.slide = slide;
            this.slideNames = slideNames;
            // The maximum is the question count, but never below 1. With zero questions the
            // spinner still allows question 1 instead of having a maximum of 0.
            nudQuestion.Maximum = Math.Max((short)1, numOfQuestions);
            // Set after the maximum, so qstNum is placed against the new range rather than the
            // designer default.
            DialogFields.SetNumber(nudQuestion, qstNum);
            Write();
        }

        /// <summary>
        /// Legge la diapositiva dai controlli
        /// </summary>
        protected override void Read()
        {
            slide.Name = tbName.Text.Trim();
            slide.Timeout = (int)nudTimeout.Value;
            slide.BeforeQuest = cbBeforeQuest.Checked;
            slide.IsExternal = rbExternal.Checked;
            slide.Text = DialogFields.ReadText(rtbText, slide.Text, slide.TextFormat);
            slide.HtmlFileName = tbHtmlFile.Text;
            slide.SpeechFileName = tbSpeechFile.Text;
            slide.Doc.LinkName = tbDocLink.Text;
            slide.Doc.DocFileName = tbDocFile.Text;
        }

        /// <summary>
        /// Scrive la diapositiva nei controlli
        /// </summary>
        protected override void Write()
        {
            tbName.Text = slide.Name;
            DialogFields.SetNumber(nudTimeout, slide.Timeout);
            cbBeforeQuest.Checked = slide.BeforeQuest;
            rbExternal.Checked = slide.IsExternal;
            // Both radios are set explicitly, so exactly one of them shows the stored choice;
            // EnableContent then applies it.
            rbText.Checked = !slide.IsExternal;
            DialogFields.WriteText(rtbText, slide.Text, slide.TextFormat);
            tbHtmlFile.Text = slide.HtmlFileName;
            tbSpeechFile.Text = slide.SpeechFileName;
            tbDocLink.Text = slide.Doc.LinkName;
            tbDocFile.Text = slide.Doc.DocFileName;
            EnableContent();
        }

        private void EnableContent()
        {
            // Only the content editor for the selected source is enabled. The speech and document
            // fields are not touched here and stay usable in both modes.
            rtbText.Enabled = rbText.Checked;
            tbHtmlFile.Enabled = btnHtmlFile.Enabled = rbExternal.Checked;
        }

        private void rbText_CheckedChanged(object sender, EventArgs e)
        {
            EnableContent();
        }

        #region Scelta dei file

        private void ChooseFile(TextBox textBox, string filter)
        {
            string fileName = DLG.OpenFileName(GetString("DLG_CHOOSE_FILENAME"), filter, settings.WorkingDir);
            // When OpenFileName returns null, the text box keeps its previous file name.
            if (fileName != null)
            {
                textBox.Text = fileName;
            }
        }

        private void btnHtmlFile_Click(object sender, EventArgs e)
        {
            ChooseFile(tbHtmlFile, "Images, HTML, PDF|*.bmp;*.gif;*.jpg;*.jpeg;*.png;*.htm;*.html;*.pdf|" + ALL_FILES);
        }

        private void btnSpeechFile_Click(object sender, EventArgs e)
        {
            ChooseFile(tbSpeechFile, "Audio (*.mp3;*.wav;*.ogg)|*.mp3;*.wav;*.ogg|" + ALL_FILES);
        }

        private void btnDocFile_Click(object sender, EventArgs e)
        {
            ChooseFile(tbDocFile, ALL_FILES);
        }

        #endregion

        #region OK/Cancel

        private void btnOK_Click(object sender, EventArgs e)
        {
            string name = tbName.Text.Trim();
            // The name was trimmed, so a name made only of spaces is rejected as empty.
            if (name.Length == 0)
            {
                DLG.ShowWarning(GetString("ERR_EMPTY_NAME"));
                return;
            }
            // i nomi del quiz comprendono quello della diapositiva stessa
            if (!name.Equals(slide.Name, StringComparison.OrdinalIgnoreCase)
                && slideNames.Exists(x => x.Equals(name, StringComparison.OrdinalIgnoreCase)))
            {
                // Reached only when the new name differs from the slide's current name ignoring
                // case and matches another entry in slideNames. For example, renaming "Intro" to
                // "INTRO" passes, but renaming it to "map" while "Map" exists stops here.
                DLG.ShowWarning(GetString("ERR_SLIDE_ALREADY_EXIST"));
                return;
            }
            // External content needs a non-blank file name. Inline text may be left empty.
            if (rbExternal.Checked && tbHtmlFile.Text.Trim().Length == 0)
            {
                DLG.ShowWarning(GetString("DLG_EMPTY_FILENAME"));
                return;
            }
            // Read runs only after every check passes. A rejected OK therefore returns early,
            // leaves the Slide unchanged and keeps the dialog open.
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
