using System.Web;
using System.Xml.Serialization;

namespace QuizFaber.Model.Quiz.Results
{
    /// <summary>
    /// la risposta a una domanda a risposta multipla
    /// </summary>
    public class QmakeQuizResultAnswer
    {
        /// <summary>
        /// id domanda sul result set
        /// </summary>
        public int IdResultQuestion { get; set; }

        /// <summary>
        /// numero della risposta (qdesigner puo mescolare le risposte della domanda)
        /// </summary>
        public int AnswerNum { get; set; }

        /// <summary>
        /// la scelta della risposta
        /// #f# falso
        /// #v# vero
        /// N# non valorizzato
        /// </summary>
        public string Choice { get; set; }

        /// <summary>
        /// la valutazione della risposta del corrige
        /// #t# Vero
        /// #f# Falso
        /// #n# Nil
        /// </summary>
        public string Valuation { get; set; }

        /// <summary>
        /// true se la risposta e una domanda di fortuna
        /// </summary>
        public bool IsGuess { get; set; }

        /// <summary>
        /// punteggio della risposta
        /// null if question is not valid
        /// 0 if answer is not valid
        /// 1 if answer is valid and corrector is not specified
        /// </summary>
        public double? Score { get; set; }

        /// <summary>
        /// testo aggiuntivo
        /// </summary>
        public string AdditionalText { get; set; }

        /// <summary>
        /// stringa che mi contiene la risposta a una domanda a risposta breve digitata dallo studente
        /// </summary>
        public string ShortTextAnswer { get; set; }

        /// <summary>
        /// commento del corrector a una risposta breve
        /// </summary>
        public string ShortTextRemark { get; set; }

        /// <summary>
        /// All text fields start as empty strings, never null, until a caller sets them.
        /// </summary>
        public QmakeQuizResultAnswer()
        {
            IdResultQuestion = 0;
            AnswerNum = 0;
            Choice = "";
            Valuation = "";
            IsGuess = false;
            // Defaults to 1, the value the Score summary gives for a valid answer with no
            // corrector. A fresh answer therefore scores as valid; null is reserved for a question
            // that is not valid.
            Score = 1;
            AdditionalText = "";
            ShortTextAnswer = "";
            ShortTextRemark = "";
        }
    }
}
