using System;

using QuizFaber.Model.Questions;

namespace QuizFaber
{
    /// <summary>
    /// Da dove si importa o dove si esporta lo scenario
    /// </summary>
    public enum QmakeImpExpOriginDestination
    {
        NONE,
        FILE,           // file di quiz (.xqz, .qz, .txt) o file di esportazione
        MOODLE,         // file XML di Moodle
        DATABASE,       // database dei quiz
        OLD_ACCESS_DB   // vecchio archivio Access (Domande/Risposte)
    }

    /// <summary>
    /// Dove si inseriscono le domande importate
    /// </summary>
    public enum QmakeImportPosition
    {
        POSITION_LAST,      // in fondo al quiz
        POSITION_BEFORE,    // prima di tutte le domande del quiz
        POSITION            // dalla domanda FromQuest
    }

    /// <summary>
    /// Formato del file di esportazione
    /// </summary>
    public enum QmakeExportFormat
    {
        PLAIN_TEXT,
        XML,
        HTML,
        EXCEL,
        CSV,
        PDF,
        RTF,
        PS
    }

    /// <summary>
    /// Parametri per l'importazione di uno scenario in un altro, per l'esportazione e per la stampa
    /// </summary>
    public class QmakeImportExportQuizParams
    {
        /// <summary>
        /// Lo scenario da importare o da esportare/stampare
        /// </summary>
        public QmakeScenario Scenario { get; set; }

        /// <summary>
        /// Dove inserire le domande importate
        /// </summary>
        public QmakeImportPosition Position { get; set; }

        /// <summary>
        /// Numero della domanda da cui inserire le domande importate (con POSITION)
        /// </summary>
        public int FromQuest { get; set; }

        /// <summary>
        /// Formato del file di esportazione
        /// </summary>
        public QmakeExportFormat ExportFormat { get; set; }

        /// <summary>
        /// Nome del file di esportazione
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Famiglia, nome e dimensione del font (esportazione PDF e RTF)
        /// </summary>
        public string FontFamily { get; set; }
        public string FontName { get; set; }
        public float FontSize { get; set; }

        /// <summary>
        /// se true, esporta/stampa le risposte giuste (versione del docente)
        /// </summary>
        public bool ExportRightAnswer { get; set; }

        /// <summary>
        /// se true, esporta/stampa anche opzioni, commenti e pesi (versione del docente)
        /// </summary>
        public bool ExportOptions { get; set; }

        /// <summary>
        /// se true, stampa in fondo ad ogni pagina la data e il copyright
        /// </summary>
        public bool IncludePageFooter { get; set; }

        public QmakeImportExportQuizParams()
        {
            Scenario = null;
            Position = QmakeImportPosition.POSITION_LAST;
            FromQuest = 1;
            ExportFormat = QmakeExportFormat.PLAIN_TEXT;
            FileName = null;
            FontFamily = "Times";
            FontName = "Times New Roman";
            FontSize = 12;
            ExportRightAnswer = true;
            ExportOptions = true;
            IncludePageFooter = true;
        }

        /// <summary>
        /// Determina se la domanda dello scenario fa parte dell'importazione/esportazione:
        /// sono le domande incluse (Include) dello scenario
        /// </summary>
        /// <param name="num">numero della domanda</param>
        public bool IsIncluded(short num)
        {
            if (Scenario == null) return false;

            Question qst = Scenario.Questions[num];
            return qst != null && qst.Include;
        }

        /// <summary>
        /// Numero delle domande che fanno parte dell'importazione/esportazione
        /// </summary>
        public int NumOfQuestions()
        {
            if (Scenario == null) return 0;

            return Scenario.NumOfIncludedQuestions;
        }

        /// <summary>
        /// Estensione del file di esportazione (senza punto)
        /// </summary>
        public string GetExtension()
        {
            switch (ExportFormat)
            {
                case QmakeExportFormat.PLAIN_TEXT: return "txt";
                case QmakeExportFormat.XML:        return "xml";
                case QmakeExportFormat.HTML:       return "html";
                case QmakeExportFormat.EXCEL:      return "xls";
                case QmakeExportFormat.CSV:        return "csv";
                case QmakeExportFormat.PDF:        return "pdf";
                case QmakeExportFormat.RTF:        return "rtf";
                case QmakeExportFormat.PS:         return "ps";
            }
            return "txt";
        }
    }
}
