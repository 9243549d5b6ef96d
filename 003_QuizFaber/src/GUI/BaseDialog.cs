using System;
using System.Resources;
using System.Windows.Forms;

using QuizFaber.Utils.Help;

namespace QuizFaber.GUI
{
    /// <summary>
    /// Finestra di dialogo di base: argomento della guida (tasto F1), tabella delle stringhe,
    /// scrittura dei dati nei controlli (Write) e lettura dai controlli (Read)
    /// </summary>
    public class BaseDialog : Form
    {
        /// <summary>
        /// Tabella delle stringhe localizzate del programma
        /// </summary>
        protected ResourceManager resourceManager;

        /// <summary>
        /// Argomento della guida aperto con F1
        /// </summary>
        private QmakeHelp.TopicId helpTopic;

        public BaseDialog() : this(QmakeHelp.TopicId.IDH_INDEX)
        {
        }

        public BaseDialog(QmakeHelp.TopicId helpTopic)
        {
            this.helpTopic = helpTopic;
            this.resourceManager = DLG.ResourceManager;
            this.HelpRequested += new HelpEventHandler(BaseDialog_HelpRequested);
        }

        /// <summary>
        /// Inizializza il dialogo prima di mostrarlo: la tabella delle stringhe della finestra principale
        /// </summary>
        public void Init()
        {
            this.resourceManager = DLG.ResourceManager;
        }

        /// <summary>
        /// Legge i dati dai controlli
        /// </summary>
        protected virtual void Read()
        {
        }

        /// <summary>
        /// Scrive i dati nei controlli
        /// </summary>
        protected virtual void Write()
        {
        }

        /// <summary>
        /// Stringa localizzata della tabella del programma
        /// </summary>
        protected string GetString(string name)
        {
            return resourceManager.GetString(name);
        }

        /// <summary>
        /// Apre la guida all'argomento del dialogo
        /// </summary>
        protected void ShowHelp()
        {
            QmakeHelp.OpenHelp(helpTopic);
        }

        private void BaseDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            ShowHelp();
            hlpevent.Handled = true;
        }

        /// <summary>
        /// F1 da qualunque controllo del dialogo: Mono non passa la richiesta d'aiuto del controllo attivo al dialogo
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.F1)
            {
                ShowHelp();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
