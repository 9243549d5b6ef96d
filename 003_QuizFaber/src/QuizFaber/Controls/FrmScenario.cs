using System;
using System.IO;
using System.Resources;
using System.Windows.Forms;

using QuizFaber.Common;
using QuizFaber.GUI;
using QuizFaber.Utils;

namespace QuizFaber.Controls
{
    /// <summary>
    /// Pagina iniziale: i file recenti (un clic apre il quiz), nuovo quiz, apri un quiz;
    /// sceglie anche i file dei quiz da aprire e da salvare e tiene aggiornata la lista dei recenti
    /// </summary>
    public partial class FrmScenario : UserControl
    {
        /// <summary>
        /// Scelta dell'utente: fileName e' il quiz da aprire (null per un nuovo quiz)
        /// </summary>
        public delegate void SelectedScenarioEventHandler(object sender, string fileName);

        /// <summary>
        /// L'utente chiede un nuovo quiz
        /// </summary>
        public event SelectedScenarioEventHandler SelectedNew;

        /// <summary>
        /// L'utente sceglie un quiz da aprire (gia' in cima alla lista dei recenti)
        /// </summary>
        public event SelectedScenarioEventHandler SelectedLoad;

        private const string OPEN_FILTER = "QuizFaber (*.xqz, *.qbk, *.qz, *.txt)|*.xqz;*.qbk;*.qz;*.txt|QuizFaber (*.xqz)|*.xqz|Backup (*.qbk)|*.qbk|QuizFaber 2.x (*.qz)|*.qz|Texte (*.txt)|*.txt";
        private const string SAVE_FILTER = "QuizFaber (*.xqz)|*.xqz";

        private RecentFiles recentFiles;
        private ResourceManager resourceManager = DLG.ResourceManager;

        public FrmScenario()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Inizializza la pagina con la lista dei file recenti (caricata dalla finestra principale)
        /// </summary>
        public void Init(RecentFiles recentFiles)
        {
            this.recentFiles = recentFiles;
        }

        /// <summary>
        /// Applica la cultura come la finestra principale fa per se': i testi della pagina stanno
        /// nel designer (cultura del programma), resta la tabella delle stringhe dei messaggi
        /// </summary>
        public void ChangeCulture(string cultureStr)
        {
            resourceManager = new ResourceManager(Constants.QUIZFABER_RESOURCES + "-" + cultureStr, GetType().Assembly);
        }

        #region File recenti

        /// <summary>
        /// Riempie la lista dei file recenti, dal piu' recente
        /// </summary>
        public void ShowRecentFiles()
        {
            flpRecentFiles.SuspendLayout();
            while (flpRecentFiles.Controls.Count > 0)
            {
                flpRecentFiles.Controls[0].Dispose();
            }
            for (int i = 0; recentFiles != null && i < recentFiles.NumOfRecentFiles(); i++)
            {
                string fileName = recentFiles.At(i);
                Button btn = new Button();
                btn.Name = "btnRecent" + i;
                btn.Tag = fileName;
                btn.Text = Path.GetFileName(fileName) + Environment.NewLine + Path.GetDirectoryName(fileName);
                btn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                btn.AutoEllipsis = true;
                btn.FlatStyle = FlatStyle.Flat;
                btn.FlatAppearance.BorderSize = 0;
                btn.Cursor = Cursors.Hand;
                btn.AllowDrop = true;
                btn.Size = new System.Drawing.Size(RecentFileWidth(), 44);
                btn.Click += new EventHandler(btnRecent_Click);
                btn.DragEnter += new DragEventHandler(FrmScenario_DragEnter);
                btn.DragDrop += new DragEventHandler(FrmScenario_DragDrop);
                flpRecentFiles.Controls.Add(btn);
            }
            flpRecentFiles.ResumeLayout();
        }

        /// <summary>
        /// Toglie dai recenti l'ultimo quiz scelto (quello che non si e' potuto aprire)
        /// </summary>
        public void RemoveLastFromRecentFiles()
        {
            recentFiles.RemoveLastFromRecentFiles();
        }

        private int RecentFileWidth()
        {
            return flpRecentFiles.ClientSize.Width - SystemInformation.VerticalScrollBarWidth - 6;
        }

        #endregion

        #region Scelta dei file

        /// <summary>
        /// Sceglie un quiz da aprire o importare e lo mette in cima ai recenti; null se l'utente annulla
        /// </summary>
        public string OpenQuizName(string workingDir)
        {
            string fileName = DLG.OpenFileName(resourceManager.GetString("DLG_OPEN_QUIZ"), OPEN_FILTER, workingDir);
            if (fileName != null)
            {
                recentFiles.UpdateRecentFiles(fileName);
            }
            return fileName;
        }

        /// <summary>
        /// Sceglie il nome con cui salvare il quiz (.xqz); null se l'utente annulla
        /// </summary>
        public string SaveQuizName(string workingDir)
        {
            return DLG.SaveFileName(resourceManager.GetString("DLG_SAVE_AS_QUIZ"), SAVE_FILTER, workingDir, "");
        }

        /// <summary>
        /// Quiz scelto dall'utente: in cima ai recenti e poi alla finestra principale
        /// </summary>
        private void SelectLoad(string fileName)
        {
            recentFiles.UpdateRecentFiles(fileName);
            SelectedLoad?.Invoke(this, fileName);
        }

        #endregion

        #region Event methods

        private void btnRecent_Click(object sender, EventArgs e)
        {
            SelectLoad((string)((Control)sender).Tag);
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            SelectedNew?.Invoke(this, null);
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            // parte dalla cartella del quiz piu' recente
            string dir = recentFiles.NumOfRecentFiles() > 0 ? Path.GetDirectoryName(recentFiles.At(0)) : null;
            string fileName = DLG.OpenFileName(resourceManager.GetString("DLG_OPEN_QUIZ"), OPEN_FILTER, dir);
            if (fileName != null)
            {
                SelectLoad(fileName);
            }
        }

        private void flpRecentFiles_Resize(object sender, EventArgs e)
        {
            foreach (Control btn in flpRecentFiles.Controls)
            {
                btn.Width = RecentFileWidth();
            }
        }

        /// <summary>
        /// Un file .xqz trascinato sulla pagina (se la finestra lo permette con AllowDrop) si apre
        /// </summary>
        private void FrmScenario_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DroppedQuiz(e) != null ? DragDropEffects.Copy : DragDropEffects.None;
        }

        private void FrmScenario_DragDrop(object sender, DragEventArgs e)
        {
            string fileName = DroppedQuiz(e);
            if (fileName != null)
            {
                SelectLoad(fileName);
            }
        }

        private string DroppedQuiz(DragEventArgs e)
        {
            string[] files = e.Data.GetData(DataFormats.FileDrop) as string[];
            if (AllowDrop && files != null && files.Length == 1 && Path.GetExtension(files[0]).ToLower() == ".xqz")
            {
                return files[0];
            }
            return null;
        }

        #endregion
    }
}
