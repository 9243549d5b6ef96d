/*
 * Edits the quiz's list of custom question types on working copies. Init clones every type into
 * types, and new, edit, delete and import all act only on those copies. The OK button's Read then
 * replaces the caller's list contents with them, while Cancel leaves the caller's list as it was.
 * AddType keeps type names unique, and a type still named by a question in the quiz cannot be
 * deleted. Init must run before the dialog is shown, since every handler uses the fields it sets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using QuizFaber.Common;
using QuizFaber.Common.Utils;
using QuizFaber.Loader;
using QuizFaber.Model.Questions;
using QuizFaber.Utils;
using QuizFaber.Utils.Help;

namespace QuizFaber.GUI
{
    /// <summary>
    /// Tipi di domanda custom del quiz: nuovo, modifica (CustomQstDlg), eliminazione, importazione ed esportazione in XML
    /// </summary>
    public partial class CustomQstListDlg : BaseDialog
    {
        private const string XML_FILTER = "XML files (*.xml)|*.xml";

        /// <summary>
        /// The caller's list; only Read writes to it.
        /// </summary>
        private List<CustomQuestionType> items;
        private QmakeSettings settings;
        private QmakeScenario scenario;

        /// <summary>
        /// Copie dei tipi modificate nel dialogo, riportate nell'elenco con OK
        /// </summary>
        private List<CustomQuestionType> types;

        /// <summary>
        /// Costruttore
        /// </summary>
        public CustomQstListDlg() : base(QmakeHelp.TopicId.IDH_CUSTOM_INTRO)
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
        /// <param name="items">tipi custom del quiz</param>
        /// <param name="settings">impostazioni (cartella di lavoro)</param>
        /// <param name="scenario">quiz: un tipo usato dalle sue domande non si elimina</param>
        public void Init(List<CustomQuestionType> items, QmakeSettings settings, QmakeScenario scenario)
        {
            base.Init();
            this.items = items;
            this.settings = settings;
            this.scenario = scenario;
            // Example: with items A and B, deleting B in the dialog leaves types holding only A,
            // while items still holds A and B until OK.
            types = items.Select(t => (CustomQuestionType)t.Clone()).ToList();
            Write();
        }

        /// <summary>
        /// Scrive i tipi nella lista
        /// </summary>
        protected override void Write()
        {
            lvTypes.Items.Clear();
            foreach (CustomQuestionType type in types)
            {
                // Tag keeps the object so GetSelected can return it; version 1 and subversion 2
                // show as 1.2.
                lvTypes.Items.Add(new ListViewItem(new string[] { type.Name, type.Description, type.Version + "." + type.SubVersion }) { Tag = type });
            }
            EnableButtons();
        }

        /// <summary>
        /// Riporta i tipi nell'elenco del quiz
        /// </summary>
        protected override void Read()
        {
            // Clearing and refilling keeps the same list instance the caller holds, so no new list
            // needs to be returned.
            items.Clear();
            items.AddRange(types);
        }

        private CustomQuestionType GetSelected()
        {
            // Returns null when nothing is selected or more than one row is selected, which
            // disables edit, delete and export.
            return lvTypes.SelectedItems.Count == 1 ? (CustomQuestionType)lvTypes.SelectedItems[0].Tag : null;
        }

        /// <summary>
        /// Aggiunge un tipo; uno con il nome di un tipo presente e' ignorato, come nell'importazione di un quiz
        /// </summary>
        private void AddType(CustomQuestionType type)
        {
            // The name match is exact and case-sensitive; a duplicate is dropped after the warning
            // and the list is not rebuilt.
            if (types.Exists(t => t.Name.Equals(type.Name)))
            {
                DLG.ShowWarning(string.Format(GetString("DLG_OBJECT_ALREADY_EXIST"), type.Name));
                return;
            }
            types.Add(type);
            // Rebuilding the list clears its selection, so EnableButtons then turns the
            // single-item buttons off.
            Write();
        }

        private void EnableButtons()
        {
            btnEdit.Enabled = btnDelete.Enabled = btnExport.Enabled = GetSelected() != null;
        }

        #region Events

        private void lvTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            EnableButtons();
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            CustomQuestionType type = new CustomQuestionType();
            CustomQstDlg dlg = new CustomQstDlg(null);
            dlg.Init(type, settings, true);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // The name is checked only after the editor closes with OK, so a new type with a
                // name already in use is discarded.
                AddType(type);
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            CustomQuestionType type = GetSelected();
            if (type != null)
            {
                CustomQstDlg dlg = new CustomQstDlg(type.Name);
                dlg.Init(type, settings, false);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // The editor receives the working copy from the list, not a new object, so
                    // refreshing the list is all that follows OK.
                    Write();
                }
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            CustomQuestionType type = GetSelected();
            if (type != null)
            {
                // Checked by name against the quiz's current questions; deletion is refused with a
                // warning.
                if (scenario.ExistCustomTypeIntoQuestions(type.Name))
                {
                    DLG.ShowWarning(GetString("DLG_CUSTOM_TYPE_EXIST_IN_QUESTIONS"));
                    return;
                }
                types.Remove(type);
                Write();
            }
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            string fileName = DLG.OpenFileName(GetString("DLG_IMPORT"), XML_FILTER, settings.WorkingDir);
            if (fileName != null)
            {
                CustomQuestionType type = new CustomQuestionType();
                CustomQstLoader loader = new CustomQstLoader(type);
                // The loader fills the fresh type; only on success does the type go through the
                // duplicate-name check in AddType.
                if (loader.ImportCustomQst(fileName))
                {
                    AddType(type);
                }
                else
                {
                    DLG.ShowError(GetString("DLG_IMPORT"), GetString("DLG_IMPORT_ERROR"), loader.ErrorMessage);
                }
            }
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            CustomQuestionType type = GetSelected();
            if (type != null)
            {
                string fileName = DLG.SaveFileName(GetString("DLG_EXPORT"), XML_FILTER, settings.WorkingDir, type.Name + ".xml");
                CustomQstLoader loader = new CustomQstLoader(type);
                // Nothing is written when the save dialog returns null; the suggested file name is
                // the type name plus .xml.
                if (fileName != null && !loader.ExportCustomQst(fileName))
                {
                    DLG.ShowError(string.Format(GetString("DLG_EXPORT_ERROR"), loader.ErrorMessage));
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Read();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Read is not called, so the caller's list keeps its contents and the copies are
            // dropped.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #endregion
    }
}
