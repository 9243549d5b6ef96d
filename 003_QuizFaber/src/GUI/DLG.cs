using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Resources;
using System.Windows.Forms;

using QuizFaber.Common;
using QuizFaber.Common.Utils;

namespace QuizFaber.GUI
{
    /// <summary>
    /// Finestre di dialogo comuni e tabella delle stringhe localizzate del programma.
    /// </summary>
    public static class DLG
    {
        /// <summary>
        /// Tabella delle stringhe nella cultura del programma ("QuizFaber.Properties.Resources-fr");
        /// la finestra principale la reimposta all'avvio (InitResourceManager)
        /// </summary>
        public static ResourceManager ResourceManager { get; set; } =
            new ResourceManager(Constants.QUIZFABER_RESOURCES + "-" + Constants.QUIZFABER_CULTURE, typeof(DLG).Assembly);

        #region Messaggi

        public static void ShowError(string msg)
        {
            MessageBox.Show(msg, ResourceManager.GetString("DLG_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ShowError(string title, string msg)
        {
            MessageBox.Show(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Errore con la sua descrizione completa (eccezione, dettagli) sotto il messaggio
        /// </summary>
        public static void ShowError(string title, string msg, string descr)
        {
            string text = String.IsNullOrEmpty(descr) ? msg : msg + Environment.NewLine + Environment.NewLine + descr;
            MessageBox.Show(text, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ShowError(string msg, Exception ex)
        {
            ShowError(ResourceManager.GetString("DLG_ERROR"), msg, ex.Message);
        }

        public static void ShowWarning(string msg)
        {
            MessageBox.Show(msg, ResourceManager.GetString("DLG_WARNING"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void ShowInfo(string msg)
        {
            MessageBox.Show(msg, ResourceManager.GetString("DLG_INFORMATION"), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Domanda con Si/No/Annulla
        /// </summary>
        public static DialogResult ShowQuery(string msg)
        {
            return MessageBox.Show(msg, ResourceManager.GetString("DLG_CONFIRM"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }

        /// <summary>
        /// Domanda con Si/No
        /// </summary>
        public static DialogResult ShowQueryYesNo(string msg)
        {
            return MessageBox.Show(msg, ResourceManager.GetString("DLG_CONFIRM"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        #endregion

        #region Scelta dei file

        /// <summary>
        /// Sceglie un file da aprire; null se l'utente annulla
        /// </summary>
        public static string OpenFileName(string title, string filter, string dir)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Title = title;
                dlg.Filter = filter;
                if (!String.IsNullOrEmpty(dir) && Directory.Exists(dir))
                {
                    dlg.InitialDirectory = dir;
                }
                return dlg.ShowDialog() == DialogResult.OK ? dlg.FileName : null;
            }
        }

        /// <summary>
        /// Sceglie il nome di un file da scrivere; null se l'utente annulla
        /// </summary>
        public static string SaveFileName(string title, string filter, string dir, string defaultName)
        {
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Title = title;
                dlg.Filter = filter;
                dlg.FileName = defaultName;
                if (!String.IsNullOrEmpty(dir) && Directory.Exists(dir))
                {
                    dlg.InitialDirectory = dir;
                }
                return dlg.ShowDialog() == DialogResult.OK ? dlg.FileName : null;
            }
        }

        /// <summary>
        /// Sceglie un'immagine da un file; null se l'utente annulla o il file non e' un'immagine
        /// </summary>
        public static Image SelectImage()
        {
            string fileName = OpenFileName(ResourceManager.GetString("DLG_CHOOSE_FILENAME"),
                "Images (*.bmp;*.gif;*.jpg;*.jpeg;*.png)|*.bmp;*.gif;*.jpg;*.jpeg;*.png", null);
            if (fileName == null)
            {
                return null;
            }
            try
            {
                return Image.FromFile(fileName);
            }
            catch (Exception ex)
            {
                LOGS.WriteError(ex);
                ShowError(ResourceManager.GetString("DLG_FILE_NOT_OPENED"));
                return null;
            }
        }

        #endregion

        #region Stampa

        public static void ShowPageSetupDialog(PrintDocument document)
        {
            using (PageSetupDialog dlg = new PageSetupDialog())
            {
                dlg.Document = document;
                dlg.ShowDialog();
            }
        }

        public static void ShowPrintPreviewDialog(PrintDocument document)
        {
            PrintController controller = document.PrintController; // con Mono l'anteprima lascia nel documento il suo controller: la stampa non andrebbe alla stampante
            document.PrintController = null; // con Mono l'anteprima userebbe il controller lasciato dalla stampa (PrintDialog): pagine vuote e stampa vera
            using (PrintPreviewDialog dlg = new PrintPreviewDialog())
            {
                dlg.Document = document;
                dlg.ShowDialog();
            }
            document.PrintController = controller;
        }

        #endregion
    }
}
