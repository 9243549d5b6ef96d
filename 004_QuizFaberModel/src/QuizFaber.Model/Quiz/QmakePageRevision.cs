using Newtonsoft.Json;
using System.Xml.Serialization;
using QuizFaber.Common;
using QuizFaber.Common.Utils;

namespace QuizFaber.Model.Quiz
{
    /// <summary>
    /// serve per gestire il codice di revisione nel form QMake.aspx
    /// </summary>
    public class QmakePageRevision
    {
        /// <summary>
        /// origine del testo: corrige, generaLog
        /// </summary>
        public string Report { get; set; }

        /// <summary>
        /// origine del quiz: runaq, qdesigner, insegna, csvReader
        /// </summary>
        public string Origin { get; set; }

        /// <summary>
        /// charset del file: utf8 ; iso-8859-1
        /// </summary>
        public string Charset { get; set; }

        /// <summary>
        /// linguaggio: italian ; english
        /// </summary>
        public string Language { get; set; }

        /// <summary>
        /// The parameterless constructor leaves all four strings null. QmakeQuizResults creates one
        /// in its constructor, so a Revision exists even when nothing is assigned to it.
        /// </summary>
        public QmakePageRevision()
        {
        }
    }
}
