/*
 * Edits one custom question type in a tabbed dialog. Init stores the model and settings and calls
 * Write, which copies the model into the controls. The user then edits name, version, scoring,
 * icon, head JS/CSS files, body JS/HTML, multimedia files and parameters. On OK, the name is
 * checked and Read copies the controls back into the same model object; Cancel never calls Read,
 * so the model keeps its values. File contents live in grid cells: text for JS/CSS, Base64 for
 * multimedia. Both Read and Write find the grid columns by name, so those names must match the
 * ones the designer code sets.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Khendys.Controls;
using QuizFaber.Common;
using QuizFaber.Common.FileSystem;
using QuizFaber.Common.Processes;
using QuizFaber.Common.Utils;
using QuizFaber.Model.Questions;
using QuizFaber.Utils;
using QuizFaber.Controls;
using QuizFaber.Utils.Help;

namespace QuizFaber.GUI
{
    public class CustomQstDlg : BaseDialog
    {
        /// <summary>
        /// The model being edited, supplied by Init; only Read writes to it, and only from the OK
        /// handler.
        /// </summary>
        private CustomQuestionType customQuestion;
        /// <summary>
        /// Supplies WorkingDir as the start folder for every file-open dialog, so Init must run
        /// before any add or choose button is used.
        /// </summary>
        private QmakeSettings settings;
        private bool isNew;
        /// <summary>
        /// Starts as the model's name in Init and then follows each change to the name text box.
        /// </summary>
        private string currentName;

        private IContainer components;
        private Button btnCancel;
        private Button btnOK;
        private TabControl tabControlCustom;
        private TabPage tabPageMain;
        private TextBox tbDescr;
        private Label label2;
        private TextBox tbName;
        private Label labelName;
        private TabPage tabPageHead;
        private TabControl tabControlHead;
        private TabPage tabPageJS;
        private TabPage tabPageCSS;
        private TabPage tabPageBody;
        private TabControl tabControlBody;
        private TabPage tabPageBodyJS;
        private TabPage tabPageBodyHTML;
        private Button btnDeleteJS;
        private Button btnAddJS;
        private DataGridView dataGridViewJS;
        private Button btnDeleteCSS;
        private Button btnAddCSS;
        private DataGridView dataGridViewCSS;
        private TextBox tbBodyJS;
        private TextBox tbBodyHTML;
        private Button btnViewJS;
        private Button btnViewCSS;
        private Label label4;
        private Label label3;
        private TextBox tbInputHiddenField;
        private Label label5;
        private TabPage tabPageMultimedia;
        private Button btnViewMM;
        private Button btnDeleteMM;
        private Button btnAddMM;
        private DataGridView dataGridViewMultimedia;
        private TabPage tabPageParameters;
        private DataGridView dataGridViewParameters;
        private Label label1;
        private Label label6;
        private TextBox tbObject;
        private Button btnValidate;
        private Button btnChooseIcon;
        private PictureBox pbCustomQstIcon;
        private Label label7;
        private Button btnDeleteIcon;
        private NumericTextBox ntbSubVersion;
        private Label label9;
        private NumericTextBox ntbVersion;
        private Label label8;
        private GroupBox groupBox1;
        private RadioButton rbRightWrong;
        private RadioButton rbScore;
        private CheckBox cbIncludeConfirmBtn;
        private NumericTextBox ntbMaxScore;
        private NumericTextBox ntbMinScore;
        private Label label11;
        private Label label10;
        private TextBox tbExplicitCall;
        private DataGridViewTextBoxColumn FileNameJS;
        private DataGridViewTextBoxColumn ContentJS;
        private DataGridViewTextBoxColumn FileNameCSS;
        private DataGridViewTextBoxColumn ContentCSS;
        private DataGridViewTextBoxColumn ParameterName;
        private DataGridViewComboBoxColumn Type;
        private DataGridViewTextBoxColumn DefValue;
        private DataGridViewCheckBoxColumn IsEncrypt;
        private DataGridViewTextBoxColumn FileNameOBJ;
        private DataGridViewTextBoxColumn ContentOBJ;
        private Label label12;
        private Label label13;
        private Label label14;

        /// <summary>
        /// The title, when given, is put in front of the resource-defined caption, e.g. "Quiz"
        /// gives "Quiz - " plus the existing Text.
        /// </summary>
        public CustomQstDlg(string title)
            : base(QmakeHelp.TopicId.IDH_CUSTOM_HOW_TO)
        {
            InitializeComponent();
            // Only under Mono is the culture switched explicitly; on other runtimes the resources
            // applied by InitializeComponent stay as loaded.
            if (Utility.IsRunningOnMono())
            {
                RuntimeLocalizer.ChangeCulture(this, Constants.QUIZFABER_CULTURE);
            }

            isNew = false;

            // These run after InitializeComponent, which sets AllowRealNumber to true on both
            // version boxes, so versions accept whole numbers only.
            ntbVersion.AllowRealNumber = false;
            ntbSubVersion.AllowRealNumber = false;

            if (!string.IsNullOrEmpty(title))
            {
                Text = title + " - " + Text;
            }

            // Read-only hint boxes showing the %NAME% and %NUM% placeholder pattern that
            // btnValidate_Click substitutes before checking the script.
            tbObject.Text = "$('#custom_%NAME%_%NUM%').val(......)";
            tbInputHiddenField.Text = "<INPUT type=\"hidden\" NAME=\"custom_%NAME%_%NUM%\" VALUE=\"0\">";
        }

        /// <summary>
        /// Must be called before the dialog is shown. It keeps a reference to the caller's model
        /// rather than a copy, so an accepted dialog changes that same object.
        /// </summary>
        public void Init(CustomQuestionType customQuestion, QmakeSettings settings, bool isNew)
        {
            Init();
            this.customQuestion = customQuestion;
            this.settings = settings;
            this.isNew = isNew;
            currentName = customQuestion.Name;
            Write();
        }

        /// <summary>
        /// Copies every control back into customQuestion. The three file lists and the parameter
        /// list are cleared and rebuilt from the grids, so grid order becomes model order.
        /// Parameter rows with blank names are dropped.
        /// </summary>
        protected override void Read()
        {
            customQuestion.Name = tbName.Text;
            customQuestion.Description = tbDescr.Text;
            customQuestion.IconData = null;

            customQuestion.Version = ntbVersion.IntValue;
            customQuestion.SubVersion = ntbSubVersion.IntValue;
            customQuestion.IncludeConfirmButton = cbIncludeConfirmBtn.Checked;
            customQuestion.ValuateRightWrong = rbRightWrong.Checked;

            customQuestion.MinScore = ntbMinScore.IntValue;
            customQuestion.MaxScore = ntbMaxScore.IntValue;

            // An empty picture box stores null icon data, which is how btnDeleteIcon_Click removes
            // an icon from the model.
            if (pbCustomQstIcon.Image != null)
            {
                customQuestion.IconData = Common.Utils.Utility.ImageToByteArray(pbCustomQstIcon.Image);
            }
            else
            {
                customQuestion.IconData = null;
            }

            ReadFileList(dataGridViewCSS, customQuestion.CssItems.Items, "CSS", HtmlHeadTagType.CSS_TYPE);
            ReadFileList(dataGridViewJS, customQuestion.JsItems.Items, "JS", HtmlHeadTagType.JS_TYPE);
            ReadFileList(dataGridViewMultimedia, customQuestion.MMItems.Items, "OBJ", HtmlHeadTagType.OBJ_TYPE);

            customQuestion.JScriptCode = tbBodyJS.Text;
            customQuestion.HtmlCode = tbBodyHTML.Text;

            ReadParameters(customQuestion.Parameters); 
        }

        /// <summary>
        /// Fills the controls from customQuestion; Init calls it once, before the dialog is shown.
        /// </summary>
        protected override void Write()
        {
            tbName.Text = customQuestion.Name;
            tbDescr.Text = customQuestion.Description;

            ntbVersion.Text = customQuestion.Version.ToString();
            ntbSubVersion.Text = customQuestion.SubVersion.ToString();
            cbIncludeConfirmBtn.Checked = customQuestion.IncludeConfirmButton;
            // Exactly one radio button is set, so the scoring choice always shows one of the two
            // modes.
            if (customQuestion.ValuateRightWrong)
            {
                rbRightWrong.Checked = true;
            }
            else
            {
                rbScore.Checked = true;
            }
            ntbMinScore.Text = customQuestion.MinScore.ToString();
            ntbMaxScore.Text = customQuestion.MaxScore.ToString();

            // Called directly because setting an already-checked radio button raises no
            // CheckedChanged, which would leave the score boxes in their old enabled state.
            EnableScores(!customQuestion.ValuateRightWrong);

            // With no icon data the picture box is left as it is, and only the delete button is
            // disabled.
            if (customQuestion.IconData != null)
            {
                pbCustomQstIcon.Image = Common.Utils.Utility.ByteArrayToImage(customQuestion.IconData);
                btnDeleteIcon.Enabled = true;
            }
            else
            {
                btnDeleteIcon.Enabled = false;
            }

            WriteFileList(dataGridViewCSS, customQuestion.CssItems.Items);
            WriteFileList(dataGridViewJS, customQuestion.JsItems.Items);
            WriteFileList(dataGridViewMultimedia, customQuestion.MMItems.Items);

            string scriptCode = customQuestion.JScriptCode;
            string htmlCode = customQuestion.HtmlCode;
            // A multi-line TextBox shows line breaks only for "\r\n". Text with no CRLF at all has
            // its bare LFs widened, e.g. "a\nb" becomes "a\r\nb". Text that already holds any CRLF
            // is left untouched.
            if (!scriptCode.Contains("\r\n"))
            {
                scriptCode = scriptCode.Replace("\n", "\r\n");
            }
            if (!htmlCode.Contains("\r\n"))
            {
                htmlCode = htmlCode.Replace("\n", "\r\n");
            }
            tbBodyJS.Text = scriptCode;
            tbBodyHTML.Text = htmlCode;

            WriteParameters();

            // View and Delete start enabled only for lists that have at least one file.
            EnableButtonsCSS(customQuestion.CssItems.Items.Count > 0);
            EnableButtonsJS(customQuestion.JsItems.Items.Count > 0);
            EnableButtonsMM(customQuestion.MMItems.Items.Count > 0);
        }

        /// <summary>
        /// Adds one row per tag, file name first and content second, matching the designer's
        /// two-column order.
        /// </summary>
        private void WriteFileList(DataGridView grid, List<CustomHeadTag> items)
        {
            grid.Rows.Clear();
            for (int i = 0; i < items.Count; i++)
            {
                CustomHeadTag tag = items[i];
                grid.Rows.Add(new object[] { tag.FileName, tag.Content });
            }
        }
        /// <summary>
        /// Rebuilds items from scratch, so rows removed in the grid disappear from the model. Cells
        /// are found by prefix plus suffix, e.g. "FileName" + "CSS" gives "FileNameCSS". Empty
        /// cells become "" through Convert.ToString. Every tag gets the given type, whatever the
        /// file name.
        /// </summary>
        private void ReadFileList(DataGridView grid, List<CustomHeadTag> items, string columnNameSuffix, HtmlHeadTagType type)
        {
            int rowCount = grid.Rows.Count;
            items.Clear();
            for (int i = 0; i < rowCount; i++)
            {
                DataGridViewRow row = grid.Rows[i];
                string fileName = Convert.ToString(row.Cells["FileName" + columnNameSuffix].Value);
                string content = Convert.ToString(row.Cells["Content" + columnNameSuffix].Value);

                CustomHeadTag tag = new CustomHeadTag();
                tag.FileName = fileName;
                tag.ContentType = type;
                tag.Content = content;
                items.Add(tag);
            }
        }
        /// <summary>
        /// The type is shown as its name so it matches the combo column items TEXT, INTEGER, REAL
        /// and UNDEFINED.
        /// </summary>
        private void WriteParameters()
        {
            dataGridViewParameters.Rows.Clear();
            foreach (CustomParameter parameter in customQuestion.Parameters)
            {
                dataGridViewParameters.Rows.Add(new object[] { parameter.Name, 
                                                               CustomParameter.GetNameFromType(parameter.Type),
                                                               parameter.DefValue, parameter.IsEncrypt});
            }
        }
        /// <summary>
        /// Used by Read to fill the model and by btnValidate_Click to fill a scratch list. The
        /// parameters grid lets users add rows, so its empty new-row line is counted too; the name
        /// check skips it, along with any name that is empty or only whitespace. An empty IsEncrypt
        /// cell converts to false.
        /// </summary>
        private void ReadParameters(List<CustomParameter> paramsList)
        {
            int rowCount = dataGridViewParameters.Rows.Count;
            paramsList.Clear();
            for (int i = 0; i < rowCount; i++)
            {
                DataGridViewRow row = dataGridViewParameters.Rows[i];
                string parameterName = Convert.ToString(row.Cells["ParameterName"].Value);
                if (!string.IsNullOrEmpty(parameterName) && parameterName.Trim().Length > 0)
                {
                    string type = Convert.ToString(row.Cells["Type"].Value);
                    string defValue = Convert.ToString(row.Cells["DefValue"].Value);
                    bool isEncrypt = Convert.ToBoolean(row.Cells["IsEncrypt"].Value);

                    CustomParameter parameter = new CustomParameter(parameterName, CustomParameter.GetTypeFromName(type), defValue, isEncrypt);
                    paramsList.Add(parameter);
                }
            }
        }

       

        /// <summary>
        /// Only the name is checked, and only for being empty. The warning text is the resource
        /// format filled with the name label's caption.
        /// </summary>
        private bool CheckValidity(out string msg)
        {
            string name = tbName.Text;
            msg = "";
            if (string.IsNullOrEmpty(name))
            {
                msg = string.Format(resourceManager.GetString("ERR_EMPTY_FIELD"), labelName.Text);
                return false;
            }
            return true;
        }
        #region BUTTONS
        private void btnOK_Click(object sender, EventArgs e)
        {
            string errMsg;
            // Read runs only after the check passes, so a rejected OK leaves the model unchanged
            // and the dialog open.
            if (CheckValidity(out errMsg))
            {
                Read();
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                DLG.ShowWarning(errMsg);

            }
        }
        /// <summary>
        /// Closing without Read means grid, text and icon edits never reach the model.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }
        /// <summary>
        /// The file name is lowercased before the checks. An exact jquery or bootstrap name, e.g.
        /// "JQuery.Min.js", is refused. Other names containing those words, e.g. "jquery-ui.js",
        /// only raise a warning and are still added. The grid stores the bare file name, not the
        /// path.
        /// </summary>
        private void btnAddJS_Click(object sender, EventArgs e)
        {
            string fileName;
            string content;
            if (ReadTextFile("Javascript files (*.js)|*.js", out fileName, out content))
            {
                string check = Path.GetFileName(fileName).ToLower();
                if (check.Equals("jquery.js") || check.Equals("jquery.min.js")
                    || check.Equals("bootstrap.js") || check.Equals("bootstrap.min.js"))
                {
                    DLG.ShowError(GetString("DLG_FILE_JS_LIBRARY_ALREADY_EXIST"));
                    return;
                }
                else if(check.Contains("jquery")
                     || check.Contains("bootstrap"))
                {
                    DLG.ShowWarning(GetString("DLG_FILE_JS_LIBRARY_MIGHT_EXIST"));
                }
                if (AddToGrid(dataGridViewJS, Path.GetFileName(fileName), content, "JS"))
                {
                    EnableButtonsJS(dataGridViewJS.Rows.Count > 0);
                }
            }
        }
        private void btnDeleteJS_Click(object sender, EventArgs e)
        {
            if (DeleteFromGrid(dataGridViewJS))
            {
                EnableButtonsJS(dataGridViewJS.Rows.Count > 0);
            }
        }
        /// <summary>
        /// CSS files get no library-name check: only the duplicate check in AddToGrid applies.
        /// </summary>
        private void btnAddCSS_Click(object sender, EventArgs e)
        {
            string fileName;
            string content;
            if (ReadTextFile("CSS - Cascading Style Sheet files (*.css)|*.css", out fileName, out content))
            {
                if (AddToGrid(dataGridViewCSS, Path.GetFileName(fileName), content, "CSS"))
                {
                    EnableButtonsCSS(dataGridViewCSS.Rows.Count > 0);
                }
            }
        }
        private void btnDeleteCSS_Click(object sender, EventArgs e)
        {
            if (DeleteFromGrid(dataGridViewCSS))
            {
                EnableButtonsCSS(dataGridViewCSS.Rows.Count > 0);
            }
        }
        private void btnViewCSS_Click(object sender, EventArgs e)
        {
            OpenCSS();
        }
        private void btnViewJS_Click(object sender, EventArgs e)
        {
            OpenJS();
        }
        private void dataGridViewJS_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            OpenJS();
        }
        private void dataGridViewCSS_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            OpenCSS();
        }
        /// <summary>
        /// Shows the selected row's file name and text in a viewer; nothing happens when no row is
        /// selected.
        /// </summary>
        private void OpenJS()
        {
            string fileName;
            string content;
            if (GetContentFromGrid(dataGridViewJS, out fileName, out content, "JS"))
            {
                ViewTextDlg dlg = new ViewTextDlg(true);
                dlg.Init(fileName, content, int.MaxValue);
                dlg.ShowDialog();
            }
        }
        private void OpenCSS()
        {
            string fileName;
            string content;
            if (GetContentFromGrid(dataGridViewCSS, out fileName, out content, "CSS"))
            {
                ViewTextDlg dlg = new ViewTextDlg(true);
                dlg.Init(fileName, content, int.MaxValue);
                dlg.ShowDialog();
            }
        }
        /// <summary>
        /// Requires exactly one selected row; the grids have MultiSelect off, so this really means
        /// "a row is selected". On false both outputs are empty strings.
        /// </summary>
        private bool GetContentFromGrid(DataGridView grid, out string fileName, out string content, string columnNameSuffix)
        {
            content = "";
            fileName = "";
            if (grid.SelectedRows.Count == 1)
            {
                int index = grid.SelectedRows[0].Index;
                DataGridViewRow row = grid.Rows[index];
                fileName = Convert.ToString(row.Cells["FileName" + columnNameSuffix].Value);
                content = Convert.ToString(row.Cells["Content" + columnNameSuffix].Value);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Duplicates are found by exact, case-sensitive file name, so "a.js" and "A.js" can both
        /// be added. The new row is then selected, so View and Delete act on it straight away.
        /// </summary>
        private bool AddToGrid(DataGridView grid, string fileName, string content, string columnNameSuffix)
        {
            int rowCount = grid.Rows.Count;
            for (int i = 0; i < rowCount; i++)
            {
                if (Convert.ToString(grid.Rows[i].Cells["FileName" + columnNameSuffix].Value).Equals(fileName))
                {
                    DLG.ShowError( String.Format( GetString("DLG_FILE_ALREADY_EXIST"), fileName ));
                    return false;
                }
            }
            grid.Rows.Add(new object[] { fileName, content });
            SelectLastRow(grid);
            return true;
        }
        /// <summary>
        /// Returns false when no row is selected, so the callers leave the button state alone.
        /// </summary>
        private bool DeleteFromGrid(DataGridView grid)
        {
            if (grid.SelectedRows.Count == 1)
            {
                int index = grid.SelectedRows[0].Index;
                grid.Rows.RemoveAt(index);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Assumes at least one row exists; AddToGrid calls it only after adding one.
        /// </summary>
        private void SelectLastRow(DataGridView grid)
        {
            grid.ClearSelection();
            grid.Rows[grid.Rows.Count - 1].Selected = true;
        }
        #endregion
        /// <summary>
        /// Returns false both when the file dialog is cancelled (null name) and when reading fails.
        /// A failure is logged and reported with the chosen file name.
        /// </summary>
        private bool ReadTextFile(string fileType, out string fileName, out string content)
        {
            content = null;
            fileName = DLG.OpenFileName(DLG.ResourceManager.GetString("DLG_CHOOSE_FILENAME"), fileType, settings.WorkingDir);
            if (fileName != null)
            {
                try
                {
                    using (StreamReader sr = File.OpenText(fileName))
                    {
                        content = sr.ReadToEnd();
                        return true;
                    }
                }
                catch (Exception e)
                {
                    LOGS.WriteError(e);
                    DLG.ShowError( String.Format(GetString("DLG_FILE_NOT_FOUND"), fileName ));
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Reads the whole file as bytes and stores it as Base64, so binary media fits the same
        /// string cell and model field as text files. For example, 3 bytes become 4 characters. The
        /// return value follows the same rules as ReadTextFile.
        /// </summary>
        private bool ReadFile(string fileType, out string fileName, out string content)
        {
            content = null;
            fileName = DLG.OpenFileName(DLG.ResourceManager.GetString("DLG_CHOOSE_FILENAME"), fileType, settings.WorkingDir);
            if (fileName != null)
            {
                try
                {
                    using (FileStream fs = new FileStream(fileName, FileMode.Open))
                    {
                        using (BinaryReader br = new BinaryReader(fs))
                        {
                            byte[] data = br.ReadBytes(Convert.ToInt32(fs.Length));
                            content = Convert.ToBase64String(data);
                        }
                    }
                    return true;
                }
                catch (Exception e)
                {
                    LOGS.WriteError(e);
                    DLG.ShowError(String.Format(GetString("DLG_FILE_NOT_FOUND"), fileName ));
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Each of the three EnableButtons helpers ties View and Delete to whether its grid has
        /// rows, and each is called again after every successful add or delete.
        /// </summary>
        private void EnableButtonsCSS(bool bEnable)
        {
            btnDeleteCSS.Enabled = bEnable;
            btnViewCSS.Enabled = bEnable;
        }
        private void EnableButtonsJS(bool bEnable)
        {
            btnDeleteJS.Enabled = bEnable;
            btnViewJS.Enabled = bEnable;
        }
        private void EnableButtonsMM(bool bEnable)
        {
            btnDeleteMM.Enabled = bEnable;
            btnViewMM.Enabled = bEnable;
        }

        private void tbName_TextChanged(object sender, EventArgs e)
        {
            currentName = tbName.Text;
        }

        /// <summary>
        /// Any file type is accepted; the content goes through ReadFile's Base64 encoding.
        /// </summary>
        private void btnAddMM_Click(object sender, EventArgs e)
        {
            string fileName;
            string content;
            if (ReadFile("All files (*.*)|*.*", out fileName, out content))
            {
                if (AddToGrid(dataGridViewMultimedia, Path.GetFileName(fileName), content, "OBJ"))
                {
                    EnableButtonsMM(dataGridViewMultimedia.Rows.Count > 0);
                }
            }
        }
        private void btnDeleteMM_Click(object sender, EventArgs e)
        {
            if (DeleteFromGrid(dataGridViewMultimedia))
            {
                EnableButtonsMM(dataGridViewMultimedia.Rows.Count > 0);
            }
        }
        private void btnViewMM_Click(object sender, EventArgs e)
        {
            OpenMM();
        }
        private void dataGridViewMultimedia_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            OpenMM();
        }
        /// <summary>
        /// Decodes the selected row's Base64 back to bytes and writes them to the temp folder under
        /// the stored file name, replacing any file of that name (FileMode.Create). It then opens
        /// the file with ProcessHelper. Any failure, including bad Base64, is only logged, with no
        /// message shown.
        /// </summary>
        private void OpenMM()
        {
            string fileName;
            string content;
            if (GetContentFromGrid(dataGridViewMultimedia, out fileName, out content, "OBJ"))
            {
                try
                {
                    string fullFileName = EnvironmentDirectory.GetTempFolder() + fileName;
                    byte[] data = Convert.FromBase64String(content);
                    using (FileStream fs = new FileStream(fullFileName, FileMode.Create))
                    {
                        using (BinaryWriter br = new BinaryWriter(fs))
                        {
                            br.Write(data);
                        }
                    }
                    ProcessHelper.OpenFile(fullFileName);
                }
                catch (Exception e)
                {
                    LOGS.WriteError(e);
                }
            }
        }

        /// <summary>
        /// Works on the text as typed, not the model. Each %Name% of a non-blank grid parameter
        /// becomes its test default value, then %NUM% becomes "0" and %NAME% becomes the name
        /// converted by GetNameAsParameter. For example, "x=%NUM%;" is checked as "x=0;".
        /// Parameters are replaced first, so a parameter named NUM takes over %NUM%.
        /// </summary>
        private void btnValidate_Click(object sender, EventArgs e)
        {
            string validateCode = tbBodyJS.Text.Trim();
            string error;
            List<CustomParameter> paramsList = new List<CustomParameter>();

            // Empty or whitespace-only code skips the check and goes straight to the success
            // message.
            if (!string.IsNullOrEmpty(validateCode))
            {
                ReadParameters(paramsList);
                foreach (CustomParameter param in paramsList)
                {
                    validateCode = validateCode.Replace("%" + param.Name + "%", param.GetTestDefValue());
                }
                validateCode = validateCode.Replace("%NUM%", "0");
                validateCode = validateCode.Replace("%NAME%", CustomQuestionType.GetNameAsParameter(tbName.Text));

                if (!Utility.CheckJavascriptValidity(validateCode, out error))
                {
                    DLG.ShowError(resourceManager.GetString("DLG_ERROR"), 
                        resourceManager.GetString("DLG_JAVASCRIPT_SYNTAX_ERROR"), error);
                    return;
                }
            }
            // The size shown is the untrimmed text length in KB to one decimal, e.g. 2560
            // characters show as 2.5.
            DLG.ShowInfo(string.Format(resourceManager.GetString("DLG_JAVASCRIPT_SYNTAX_OK"), Math.Round(tbBodyJS.Text.Length / 1024.0, 1)));
        }

        /// <summary>
        /// The picture box changes only when GetCustomIcon returns an image; otherwise its message
        /// is shown and the old icon stays.
        /// </summary>
        private void btnChooseIcon_Click(object sender, EventArgs e)
        {
            string fileName = DLG.OpenFileName(GetString("DLG_CHOOSE_FILENAME"),
                "All Image Files|*.bmp;*.ico;*.gif;*.jpeg;*.jpg;*.png;*.tif;*.tiff|"
                 + "Windows Bitmap(*.bmp)|*.bmp|"
                 + "Windows Icon(*.ico)|*.ico|"
                 + "Graphics Interchange Format (*.gif)|*.gif|"
                 + "JPEG File Interchange Format (*.jpg)|*.jpg;*.jpeg|"
                 + "Portable Network Graphics (*.png)|*.png|"
                 + "Tag Image File Format (*.tif)|*.tif;*.tiff", settings.WorkingDir);

            if (fileName != null)
            {
                string errMsg;
                Image image = GetCustomIcon(fileName, out errMsg);
                if (image != null)
                {
                    pbCustomQstIcon.Image = image;
                }else
                {
                    DLG.ShowError(errMsg);
                }
            }
        }

        /// <summary>
        /// Files larger than MAX_ICON_SIZE are refused before decoding. Decoded images wider or
        /// taller than 16 pixels are refused too, e.g. 16x32 fails on height. Exceptions from
        /// FileInfo or Image.FromFile return null, with the exception message as the error.
        /// </summary>
        private Image GetCustomIcon(string fileName, out string errMsg)
        {
            Image image = null;
            errMsg = "";
            try
            {
                FileInfo fInfo = new FileInfo(fileName);
                if (fInfo.Length > CustomQuestionType.MAX_ICON_SIZE)
                {
                    errMsg = string.Format(resourceManager.GetString("DLG_IMG_SIZE_TOO_BIG"), Math.Round(9.765625));
                }
                else
                {
                    image = Image.FromFile(fileName);
                    if (image.Width > 16 || image.Height > 16)
                    {
                        image = null;
                        errMsg = string.Format(resourceManager.GetString("DLG_ERR_IMAGE_SIZE"), 16, 16);
                    }
                    btnDeleteIcon.Enabled = true;
                }
            }
            catch (Exception e)
            {
                errMsg = e.Message;
                image = null;
                LOGS.WriteError(e);
            }
            return image;

        }

        /// <summary>
        /// Clearing the image here makes the next Read store null icon data.
        /// </summary>
        private void btnDeleteIcon_Click(object sender, EventArgs e)
        {
            pbCustomQstIcon.Image = null;
            btnDeleteIcon.Enabled = false;
        }

        /// <summary>
        /// Both radio handlers give the same result: the min and max score boxes are enabled only
        /// while score mode is selected.
        /// </summary>
        private void rbRightWrong_CheckedChanged(object sender, EventArgs e)
        {
            bool enable = rbRightWrong.Checked;
            EnableScores(!enable);
        }

        private void rbScore_CheckedChanged(object sender, EventArgs e)
        {
            bool enable = rbScore.Checked;
            EnableScores(enable);
        }

        private void EnableScores(bool bEnable)
        {
            ntbMinScore.Enabled = bEnable;
            ntbMaxScore.Enabled = bEnable;
        }

        /// <summary>
        /// The read-only explicit-call box is visible only while the confirm button is not
        /// included. This runs only on a change of the check state, so the box keeps its initial
        /// visibility when Write sets the value it already has.
        /// </summary>
        private void cbIncludeConfirmBtn_CheckedChanged(object sender, EventArgs e)
        {
            bool enable = cbIncludeConfirmBtn.Checked;
            tbExplicitCall.Visible = !enable;
        }

        /// <summary>
        /// Disposes the designer container's components only on explicit disposal, then hands over
        /// to the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The column Name values set here ("FileNameJS", "ContentCSS", "ParameterName", "Type",
        /// "DefValue", "IsEncrypt" and so on) are the keys that Read and the grid helpers look up,
        /// so renaming one breaks them. The JS, CSS and multimedia grids do not let users add or
        /// delete rows, so their rows come only from AddToGrid and DeleteFromGrid. The parameters
        /// grid leaves row adding on and offers the four type names as combo items.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CustomQstDlg));
            this.btnCancel = new Button();
            this.btnOK = new Button();
            this.tabControlCustom = new TabControl();
            this.tabPageMain = new TabPage();
            this.tbExplicitCall = new TextBox();
            this.groupBox1 = new GroupBox();
            this.ntbMaxScore = new NumericTextBox();
            this.ntbMinScore = new NumericTextBox();
            this.label11 = new Label();
            this.label10 = new Label();
            this.rbRightWrong = new RadioButton();
            this.rbScore = new RadioButton();
            this.cbIncludeConfirmBtn = new CheckBox();
            this.ntbSubVersion = new NumericTextBox();
            this.label9 = new Label();
            this.ntbVersion = new NumericTextBox();
            this.label8 = new Label();
            this.btnDeleteIcon = new Button();
            this.btnChooseIcon = new Button();
            this.pbCustomQstIcon = new PictureBox();
            this.label7 = new Label();
            this.tbDescr = new TextBox();
            this.label2 = new Label();
            this.tbName = new TextBox();
            this.labelName = new Label();
            this.tabPageHead = new TabPage();
            this.tabControlHead = new TabControl();
            this.tabPageJS = new TabPage();
            this.label14 = new Label();
            this.btnViewJS = new Button();
            this.btnDeleteJS = new Button();
            this.btnAddJS = new Button();
            this.dataGridViewJS = new DataGridView();
            this.FileNameJS = new DataGridViewTextBoxColumn();
            this.ContentJS = new DataGridViewTextBoxColumn();
            this.tabPageCSS = new TabPage();
            this.btnViewCSS = new Button();
            this.btnDeleteCSS = new Button();
            this.btnAddCSS = new Button();
            this.dataGridViewCSS = new DataGridView();
            this.FileNameCSS = new DataGridViewTextBoxColumn();
            this.ContentCSS = new DataGridViewTextBoxColumn();
            this.tabPageBody = new TabPage();
            this.tabControlBody = new TabControl();
            this.tabPageBodyJS = new TabPage();
            this.label13 = new Label();
            this.label12 = new Label();
            this.btnValidate = new Button();
            this.tbObject = new TextBox();
            this.label6 = new Label();
            this.label4 = new Label();
            this.label3 = new Label();
            this.tbBodyJS = new TextBox();
            this.tabPageBodyHTML = new TabPage();
            this.tbInputHiddenField = new TextBox();
            this.label5 = new Label();
            this.tbBodyHTML = new TextBox();
            this.tabPageMultimedia = new TabPage();
            this.btnViewMM = new Button();
            this.btnDeleteMM = new Button();
            this.btnAddMM = new Button();
            this.dataGridViewMultimedia = new DataGridView();
            this.FileNameOBJ = new DataGridViewTextBoxColumn();
            this.ContentOBJ = new DataGridViewTextBoxColumn();
            this.tabPageParameters = new TabPage();
            this.label1 = new Label();
            this.dataGridViewParameters = new DataGridView();
            this.ParameterName = new DataGridViewTextBoxColumn();
            this.Type = new DataGridViewComboBoxColumn();
            this.DefValue = new DataGridViewTextBoxColumn();
            this.IsEncrypt = new DataGridViewCheckBoxColumn();
            this.tabControlCustom.SuspendLayout();
            this.tabPageMain.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)(this.pbCustomQstIcon)).BeginInit();
            this.tabPageHead.SuspendLayout();
            this.tabControlHead.SuspendLayout();
            this.tabPageJS.SuspendLayout();
            ((ISupportInitialize)(this.dataGridViewJS)).BeginInit();
            this.tabPageCSS.SuspendLayout();
            ((ISupportInitialize)(this.dataGridViewCSS)).BeginInit();
            this.tabPageBody.SuspendLayout();
            this.tabControlBody.SuspendLayout();
            this.tabPageBodyJS.SuspendLayout();
            this.tabPageBodyHTML.SuspendLayout();
            this.tabPageMultimedia.SuspendLayout();
            ((ISupportInitialize)(this.dataGridViewMultimedia)).BeginInit();
            this.tabPageParameters.SuspendLayout();
            ((ISupportInitialize)(this.dataGridViewParameters)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // tabControlCustom
            // 
            resources.ApplyResources(this.tabControlCustom, "tabControlCustom");
            this.tabControlCustom.Controls.Add(this.tabPageMain);
            this.tabControlCustom.Controls.Add(this.tabPageHead);
            this.tabControlCustom.Controls.Add(this.tabPageBody);
            this.tabControlCustom.Name = "tabControlCustom";
            this.tabControlCustom.SelectedIndex = 0;
            // 
            // tabPageMain
            // 
            resources.ApplyResources(this.tabPageMain, "tabPageMain");
            this.tabPageMain.Controls.Add(this.tbExplicitCall);
            this.tabPageMain.Controls.Add(this.groupBox1);
            this.tabPageMain.Controls.Add(this.cbIncludeConfirmBtn);
            this.tabPageMain.Controls.Add(this.ntbSubVersion);
            this.tabPageMain.Controls.Add(this.label9);
            this.tabPageMain.Controls.Add(this.ntbVersion);
            this.tabPageMain.Controls.Add(this.label8);
            this.tabPageMain.Controls.Add(this.btnDeleteIcon);
            this.tabPageMain.Controls.Add(this.btnChooseIcon);
            this.tabPageMain.Controls.Add(this.pbCustomQstIcon);
            this.tabPageMain.Controls.Add(this.label7);
            this.tabPageMain.Controls.Add(this.tbDescr);
            this.tabPageMain.Controls.Add(this.label2);
            this.tabPageMain.Controls.Add(this.tbName);
            this.tabPageMain.Controls.Add(this.labelName);
            this.tabPageMain.Name = "tabPageMain";
            this.tabPageMain.UseVisualStyleBackColor = true;
            // 
            // tbExplicitCall
            // 
            resources.ApplyResources(this.tbExplicitCall, "tbExplicitCall");
            this.tbExplicitCall.Name = "tbExplicitCall";
            this.tbExplicitCall.ReadOnly = true;
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.ntbMaxScore);
            this.groupBox1.Controls.Add(this.ntbMinScore);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.rbRightWrong);
            this.groupBox1.Controls.Add(this.rbScore);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // ntbMaxScore
            // 
            resources.ApplyResources(this.ntbMaxScore, "ntbMaxScore");
            this.ntbMaxScore.AllowRealNumber = true;
            this.ntbMaxScore.AllowSpace = false;
            this.ntbMaxScore.Name = "ntbMaxScore";
            // 
            // ntbMinScore
            // 
            resources.ApplyResources(this.ntbMinScore, "ntbMinScore");
            this.ntbMinScore.AllowRealNumber = true;
            this.ntbMinScore.AllowSpace = false;
            this.ntbMinScore.Name = "ntbMinScore";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // rbRightWrong
            // 
            resources.ApplyResources(this.rbRightWrong, "rbRightWrong");
            this.rbRightWrong.Name = "rbRightWrong";
            this.rbRightWrong.TabStop = true;
            this.rbRightWrong.UseVisualStyleBackColor = true;
            this.rbRightWrong.CheckedChanged += new EventHandler(this.rbRightWrong_CheckedChanged);
            // 
            // rbScore
            // 
            resources.ApplyResources(this.rbScore, "rbScore");
            this.rbScore.Name = "rbScore";
            this.rbScore.TabStop = true;
            this.rbScore.UseVisualStyleBackColor = true;
            this.rbScore.CheckedChanged += new EventHandler(this.rbScore_CheckedChanged);
            // 
            // cbIncludeConfirmBtn
            // 
            resources.ApplyResources(this.cbIncludeConfirmBtn, "cbIncludeConfirmBtn");
            this.cbIncludeConfirmBtn.Name = "cbIncludeConfirmBtn";
            this.cbIncludeConfirmBtn.UseVisualStyleBackColor = true;
            this.cbIncludeConfirmBtn.CheckedChanged += new EventHandler(this.cbIncludeConfirmBtn_CheckedChanged);
            // 
            // ntbSubVersion
            // 
            resources.ApplyResources(this.ntbSubVersion, "ntbSubVersion");
            this.ntbSubVersion.AllowRealNumber = true;
            this.ntbSubVersion.AllowSpace = false;
            this.ntbSubVersion.Name = "ntbSubVersion";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // ntbVersion
            // 
            resources.ApplyResources(this.ntbVersion, "ntbVersion");
            this.ntbVersion.AllowRealNumber = true;
            this.ntbVersion.AllowSpace = false;
            this.ntbVersion.Name = "ntbVersion";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // btnDeleteIcon
            // 
            resources.ApplyResources(this.btnDeleteIcon, "btnDeleteIcon");
            this.btnDeleteIcon.Name = "btnDeleteIcon";
            this.btnDeleteIcon.UseVisualStyleBackColor = true;
            this.btnDeleteIcon.Click += new EventHandler(this.btnDeleteIcon_Click);
            // 
            // btnChooseIcon
            // 
            resources.ApplyResources(this.btnChooseIcon, "btnChooseIcon");
            this.btnChooseIcon.Name = "btnChooseIcon";
            this.btnChooseIcon.UseVisualStyleBackColor = true;
            this.btnChooseIcon.Click += new EventHandler(this.btnChooseIcon_Click);
            // 
            // pbCustomQstIcon
            // 
            resources.ApplyResources(this.pbCustomQstIcon, "pbCustomQstIcon");
            this.pbCustomQstIcon.BorderStyle = BorderStyle.FixedSingle;
            this.pbCustomQstIcon.Name = "pbCustomQstIcon";
            this.pbCustomQstIcon.TabStop = false;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // tbDescr
            // 
            resources.ApplyResources(this.tbDescr, "tbDescr");
            this.tbDescr.Name = "tbDescr";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // tbName
            // 
            resources.ApplyResources(this.tbName, "tbName");
            this.tbName.Name = "tbName";
            this.tbName.TextChanged += new EventHandler(this.tbName_TextChanged);
            // 
            // labelName
            // 
            resources.ApplyResources(this.labelName, "labelName");
            this.labelName.Name = "labelName";
            // 
            // tabPageHead
            // 
            resources.ApplyResources(this.tabPageHead, "tabPageHead");
            this.tabPageHead.Controls.Add(this.tabControlHead);
            this.tabPageHead.Name = "tabPageHead";
            this.tabPageHead.UseVisualStyleBackColor = true;
            // 
            // tabControlHead
            // 
            resources.ApplyResources(this.tabControlHead, "tabControlHead");
            this.tabControlHead.Controls.Add(this.tabPageJS);
            this.tabControlHead.Controls.Add(this.tabPageCSS);
            this.tabControlHead.Name = "tabControlHead";
            this.tabControlHead.SelectedIndex = 0;
            // 
            // tabPageJS
            // 
            resources.ApplyResources(this.tabPageJS, "tabPageJS");
            this.tabPageJS.Controls.Add(this.label14);
            this.tabPageJS.Controls.Add(this.btnViewJS);
            this.tabPageJS.Controls.Add(this.btnDeleteJS);
            this.tabPageJS.Controls.Add(this.btnAddJS);
            this.tabPageJS.Controls.Add(this.dataGridViewJS);
            this.tabPageJS.Name = "tabPageJS";
            this.tabPageJS.UseVisualStyleBackColor = true;
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // btnViewJS
            // 
            resources.ApplyResources(this.btnViewJS, "btnViewJS");
            this.btnViewJS.Name = "btnViewJS";
            this.btnViewJS.UseVisualStyleBackColor = true;
            this.btnViewJS.Click += new EventHandler(this.btnViewJS_Click);
            // 
            // btnDeleteJS
            // 
            resources.ApplyResources(this.btnDeleteJS, "btnDeleteJS");
            this.btnDeleteJS.Name = "btnDeleteJS";
            this.btnDeleteJS.UseVisualStyleBackColor = true;
            this.btnDeleteJS.Click += new EventHandler(this.btnDeleteJS_Click);
            // 
            // btnAddJS
            // 
            resources.ApplyResources(this.btnAddJS, "btnAddJS");
            this.btnAddJS.Name = "btnAddJS";
            this.btnAddJS.UseVisualStyleBackColor = true;
            this.btnAddJS.Click += new EventHandler(this.btnAddJS_Click);
            // 
            // dataGridViewJS
            // 
            resources.ApplyResources(this.dataGridViewJS, "dataGridViewJS");
            this.dataGridViewJS.AllowUserToAddRows = false;
            this.dataGridViewJS.AllowUserToDeleteRows = false;
            this.dataGridViewJS.AllowUserToResizeColumns = false;
            this.dataGridViewJS.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewJS.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewJS.Columns.AddRange(new DataGridViewColumn[] { this.FileNameJS, this.ContentJS });
            this.dataGridViewJS.MultiSelect = false;
            this.dataGridViewJS.Name = "dataGridViewJS";
            this.dataGridViewJS.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewJS.CellDoubleClick += new DataGridViewCellEventHandler(this.dataGridViewJS_CellDoubleClick);
            // 
            // FileNameJS
            // 
            resources.ApplyResources(this.FileNameJS, "FileNameJS");
            this.FileNameJS.Name = "FileNameJS";
            this.FileNameJS.ReadOnly = true;
            // 
            // ContentJS
            // 
            this.ContentJS.FillWeight = 1F;
            resources.ApplyResources(this.ContentJS, "ContentJS");
            this.ContentJS.Name = "ContentJS";
            this.ContentJS.ReadOnly = true;
            // 
            // tabPageCSS
            // 
            resources.ApplyResources(this.tabPageCSS, "tabPageCSS");
            this.tabPageCSS.Controls.Add(this.btnViewCSS);
            this.tabPageCSS.Controls.Add(this.btnDeleteCSS);
            this.tabPageCSS.Controls.Add(this.btnAddCSS);
            this.tabPageCSS.Controls.Add(this.dataGridViewCSS);
            this.tabPageCSS.Name = "tabPageCSS";
            this.tabPageCSS.UseVisualStyleBackColor = true;
            // 
            // btnViewCSS
            // 
            resources.ApplyResources(this.btnViewCSS, "btnViewCSS");
            this.btnViewCSS.Name = "btnViewCSS";
            this.btnViewCSS.UseVisualStyleBackColor = true;
            this.btnViewCSS.Click += new EventHandler(this.btnViewCSS_Click);
            // 
            // btnDeleteCSS
            // 
            resources.ApplyResources(this.btnDeleteCSS, "btnDeleteCSS");
            this.btnDeleteCSS.Name = "btnDeleteCSS";
            this.btnDeleteCSS.UseVisualStyleBackColor = true;
            this.btnDeleteCSS.Click += new EventHandler(this.btnDeleteCSS_Click);
            // 
            // btnAddCSS
            // 
            resources.ApplyResources(this.btnAddCSS, "btnAddCSS");
            this.btnAddCSS.Name = "btnAddCSS";
            this.btnAddCSS.UseVisualStyleBackColor = true;
            this.btnAddCSS.Click += new EventHandler(this.btnAddCSS_Click);
            // 
            // dataGridViewCSS
            // 
            resources.ApplyResources(this.dataGridViewCSS, "dataGridViewCSS");
            this.dataGridViewCSS.AllowUserToAddRows = false;
            this.dataGridViewCSS.AllowUserToDeleteRows = false;
            this.dataGridViewCSS.AllowUserToResizeColumns = false;
            this.dataGridViewCSS.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewCSS.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewCSS.Columns.AddRange(new DataGridViewColumn[] { this.FileNameCSS, this.ContentCSS });
            this.dataGridViewCSS.MultiSelect = false;
            this.dataGridViewCSS.Name = "dataGridViewCSS";
            this.dataGridViewCSS.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewCSS.CellDoubleClick += new DataGridViewCellEventHandler(this.dataGridViewCSS_CellDoubleClick);
            // 
            // FileNameCSS
            // 
            resources.ApplyResources(this.FileNameCSS, "FileNameCSS");
            this.FileNameCSS.Name = "FileNameCSS";
            this.FileNameCSS.ReadOnly = true;
            // 
            // ContentCSS
            // 
            this.ContentCSS.FillWeight = 1F;
            resources.ApplyResources(this.ContentCSS, "ContentCSS");
            this.ContentCSS.Name = "ContentCSS";
            this.ContentCSS.ReadOnly = true;
            // 
            // tabPageBody
            // 
            resources.ApplyResources(this.tabPageBody, "tabPageBody");
            this.tabPageBody.Controls.Add(this.tabControlBody);
            this.tabPageBody.Name = "tabPageBody";
            this.tabPageBody.UseVisualStyleBackColor = true;
            // 
            // tabControlBody
            // 
            resources.ApplyResources(this.tabControlBody, "tabControlBody");
            this.tabControlBody.Controls.Add(this.tabPageBodyJS);
            this.tabControlBody.Controls.Add(this.tabPageBodyHTML);
            this.tabControlBody.Controls.Add(this.tabPageMultimedia);
            this.tabControlBody.Controls.Add(this.tabPageParameters);
            this.tabControlBody.Name = "tabControlBody";
            this.tabControlBody.SelectedIndex = 0;
            // 
            // tabPageBodyJS
            // 
            resources.ApplyResources(this.tabPageBodyJS, "tabPageBodyJS");
            this.tabPageBodyJS.Controls.Add(this.label13);
            this.tabPageBodyJS.Controls.Add(this.label12);
            this.tabPageBodyJS.Controls.Add(this.btnValidate);
            this.tabPageBodyJS.Controls.Add(this.tbObject);
            this.tabPageBodyJS.Controls.Add(this.label6);
            this.tabPageBodyJS.Controls.Add(this.label4);
            this.tabPageBodyJS.Controls.Add(this.label3);
            this.tabPageBodyJS.Controls.Add(this.tbBodyJS);
            this.tabPageBodyJS.Name = "tabPageBodyJS";
            this.tabPageBodyJS.UseVisualStyleBackColor = true;
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.BorderStyle = BorderStyle.FixedSingle;
            this.label13.Name = "label13";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // btnValidate
            // 
            resources.ApplyResources(this.btnValidate, "btnValidate");
            this.btnValidate.Name = "btnValidate";
            this.btnValidate.UseVisualStyleBackColor = true;
            this.btnValidate.Click += new EventHandler(this.btnValidate_Click);
            // 
            // tbObject
            // 
            resources.ApplyResources(this.tbObject, "tbObject");
            this.tbObject.Name = "tbObject";
            this.tbObject.ReadOnly = true;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // tbBodyJS
            // 
            resources.ApplyResources(this.tbBodyJS, "tbBodyJS");
            this.tbBodyJS.Name = "tbBodyJS";
            // 
            // tabPageBodyHTML
            // 
            resources.ApplyResources(this.tabPageBodyHTML, "tabPageBodyHTML");
            this.tabPageBodyHTML.Controls.Add(this.tbInputHiddenField);
            this.tabPageBodyHTML.Controls.Add(this.label5);
            this.tabPageBodyHTML.Controls.Add(this.tbBodyHTML);
            this.tabPageBodyHTML.Name = "tabPageBodyHTML";
            this.tabPageBodyHTML.UseVisualStyleBackColor = true;
            // 
            // tbInputHiddenField
            // 
            resources.ApplyResources(this.tbInputHiddenField, "tbInputHiddenField");
            this.tbInputHiddenField.Name = "tbInputHiddenField";
            this.tbInputHiddenField.ReadOnly = true;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // tbBodyHTML
            // 
            resources.ApplyResources(this.tbBodyHTML, "tbBodyHTML");
            this.tbBodyHTML.Name = "tbBodyHTML";
            // 
            // tabPageMultimedia
            // 
            resources.ApplyResources(this.tabPageMultimedia, "tabPageMultimedia");
            this.tabPageMultimedia.Controls.Add(this.btnViewMM);
            this.tabPageMultimedia.Controls.Add(this.btnDeleteMM);
            this.tabPageMultimedia.Controls.Add(this.btnAddMM);
            this.tabPageMultimedia.Controls.Add(this.dataGridViewMultimedia);
            this.tabPageMultimedia.Name = "tabPageMultimedia";
            this.tabPageMultimedia.UseVisualStyleBackColor = true;
            // 
            // btnViewMM
            // 
            resources.ApplyResources(this.btnViewMM, "btnViewMM");
            this.btnViewMM.Name = "btnViewMM";
            this.btnViewMM.UseVisualStyleBackColor = true;
            this.btnViewMM.Click += new EventHandler(this.btnViewMM_Click);
            // 
            // btnDeleteMM
            // 
            resources.ApplyResources(this.btnDeleteMM, "btnDeleteMM");
            this.btnDeleteMM.Name = "btnDeleteMM";
            this.btnDeleteMM.UseVisualStyleBackColor = true;
            this.btnDeleteMM.Click += new EventHandler(this.btnDeleteMM_Click);
            // 
            // btnAddMM
            // 
            resources.ApplyResources(this.btnAddMM, "btnAddMM");
            this.btnAddMM.Name = "btnAddMM";
            this.btnAddMM.UseVisualStyleBackColor = true;
            this.btnAddMM.Click += new EventHandler(this.btnAddMM_Click);
            // 
            // dataGridViewMultimedia
            // 
            resources.ApplyResources(this.dataGridViewMultimedia, "dataGridViewMultimedia");
            this.dataGridViewMultimedia.AllowUserToAddRows = false;
            this.dataGridViewMultimedia.AllowUserToDeleteRows = false;
            this.dataGridViewMultimedia.AllowUserToResizeColumns = false;
            this.dataGridViewMultimedia.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewMultimedia.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewMultimedia.Columns.AddRange(new DataGridViewColumn[] { this.FileNameOBJ, this.ContentOBJ });
            this.dataGridViewMultimedia.MultiSelect = false;
            this.dataGridViewMultimedia.Name = "dataGridViewMultimedia";
            this.dataGridViewMultimedia.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewMultimedia.CellDoubleClick += new DataGridViewCellEventHandler(this.dataGridViewMultimedia_CellDoubleClick);
            // 
            // FileNameOBJ
            // 
            resources.ApplyResources(this.FileNameOBJ, "FileNameOBJ");
            this.FileNameOBJ.Name = "FileNameOBJ";
            this.FileNameOBJ.ReadOnly = true;
            // 
            // ContentOBJ
            // 
            this.ContentOBJ.FillWeight = 1F;
            resources.ApplyResources(this.ContentOBJ, "ContentOBJ");
            this.ContentOBJ.Name = "ContentOBJ";
            this.ContentOBJ.ReadOnly = true;
            // 
            // tabPageParameters
            // 
            resources.ApplyResources(this.tabPageParameters, "tabPageParameters");
            this.tabPageParameters.Controls.Add(this.label1);
            this.tabPageParameters.Controls.Add(this.dataGridViewParameters);
            this.tabPageParameters.Name = "tabPageParameters";
            this.tabPageParameters.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // dataGridViewParameters
            // 
            resources.ApplyResources(this.dataGridViewParameters, "dataGridViewParameters");
            this.dataGridViewParameters.AllowUserToOrderColumns = true;
            this.dataGridViewParameters.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewParameters.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewParameters.Columns.AddRange(new DataGridViewColumn[] { this.ParameterName, this.Type, this.DefValue, this.IsEncrypt });
            this.dataGridViewParameters.MultiSelect = false;
            this.dataGridViewParameters.Name = "dataGridViewParameters";
            this.dataGridViewParameters.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // 
            // ParameterName
            // 
            resources.ApplyResources(this.ParameterName, "ParameterName");
            this.ParameterName.MaxInputLength = 255;
            this.ParameterName.Name = "ParameterName";
            // 
            // Type
            // 
            this.Type.FillWeight = 80F;
            resources.ApplyResources(this.Type, "Type");
            this.Type.Items.AddRange(new object[] { "TEXT", "INTEGER", "REAL", "UNDEFINED" });
            this.Type.Name = "Type";
            this.Type.Resizable = DataGridViewTriState.True;
            this.Type.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // DefValue
            // 
            resources.ApplyResources(this.DefValue, "DefValue");
            this.DefValue.MaxInputLength = 255;
            this.DefValue.Name = "DefValue";
            // 
            // IsEncrypt
            // 
            this.IsEncrypt.FillWeight = 50F;
            resources.ApplyResources(this.IsEncrypt, "IsEncrypt");
            this.IsEncrypt.Name = "IsEncrypt";
            // 
            // CustomQstDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.tabControlCustom);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Name = "CustomQstDlg";
            this.tabControlCustom.ResumeLayout(false);
            this.tabPageMain.ResumeLayout(false);
            this.tabPageMain.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((ISupportInitialize)(this.pbCustomQstIcon)).EndInit();
            this.tabPageHead.ResumeLayout(false);
            this.tabControlHead.ResumeLayout(false);
            this.tabPageJS.ResumeLayout(false);
            this.tabPageJS.PerformLayout();
            ((ISupportInitialize)(this.dataGridViewJS)).EndInit();
            this.tabPageCSS.ResumeLayout(false);
            ((ISupportInitialize)(this.dataGridViewCSS)).EndInit();
            this.tabPageBody.ResumeLayout(false);
            this.tabControlBody.ResumeLayout(false);
            this.tabPageBodyJS.ResumeLayout(false);
            this.tabPageBodyJS.PerformLayout();
            this.tabPageBodyHTML.ResumeLayout(false);
            this.tabPageBodyHTML.PerformLayout();
            this.tabPageMultimedia.ResumeLayout(false);
            ((ISupportInitialize)(this.dataGridViewMultimedia)).EndInit();
            this.tabPageParameters.ResumeLayout(false);
            ((ISupportInitialize)(this.dataGridViewParameters)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
