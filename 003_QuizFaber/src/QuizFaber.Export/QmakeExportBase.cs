using System;
using System.Collections.Generic;

using QuizFaber.Common.Utils;
using QuizFaber.Model.Questions;

namespace QuizFaber.Export
{
    /// <summary>
    /// Classe base delle esportazioni del quiz su file (testo, XML, HTML, Excel, CSV, PDF, RTF)
    /// </summary>
    public abstract class QmakeExportBase
    {
        /// <summary>
        /// impostazioni generali di QuizFaber
        /// </summary>
        protected QmakeSettings settings;

        /// <summary>
        /// parametri dell'esportazione: scenario, domande incluse, formato, font, nome del file
        /// </summary>
        protected QmakeImportExportQuizParams exportParams;

        /// <summary>
        /// messaggio di errore
        /// </summary>
        protected string _errMsg;

        /// <summary>
        /// descrizione completa dell'errore
        /// </summary>
        protected string _errDescr;

        /// <summary>
        /// numero di domande esportate
        /// </summary>
        protected int numOfQuestions;

        public QmakeExportBase(QmakeSettings settings, QmakeImportExportQuizParams exportParams)
        {
            this.settings = settings;
            this.exportParams = exportParams;
            this._errMsg = null;
            this._errDescr = null;
            this.numOfQuestions = 0;
        }

        /// <summary>
        /// Esporta il quiz nel file exportParams.FileName
        /// </summary>
        /// <returns>il numero di domande esportate, -1 in caso di errore</returns>
        public abstract int Export();

        /// <summary>
        /// messaggio di errore (null se non ci sono errori)
        /// </summary>
        public string ErrorMessage
        {
            get { return _errMsg; }
        }

        /// <summary>
        /// descrizione completa dell'errore
        /// </summary>
        public string ErrorDescription
        {
            get { return _errDescr; }
        }

        /// <summary>
        /// il file esportato
        /// </summary>
        public string FileName
        {
            get { return exportParams.FileName; }
        }

        /// <summary>
        /// numero di domande esportate
        /// </summary>
        public int NumOfQuestions
        {
            get { return numOfQuestions; }
        }

        /// <summary>
        /// se l'esportazione non e' andata a buon fine
        /// </summary>
        public bool HasError()
        {
            return _errMsg != null;
        }

        /// <summary>
        /// se segnare le risposte giuste e le soluzioni
        /// </summary>
        protected bool MarkRight
        {
            get { return exportParams.ExportRightAnswer; }
        }

        /// <summary>
        /// Le domande da esportare
        /// </summary>
        internal List<Question> IncludedQuestions()
        {
            return QmakeExportContent.IncludedQuestions(exportParams);
        }

        /// <summary>
        /// Memorizza l'errore di un'eccezione
        /// </summary>
        protected int SetError(Exception ex)
        {
            LOGS.WriteError(ex);
            this._errMsg = ex.Message;
            this._errDescr = ex.ToString();
            return -1;
        }
    }
}
