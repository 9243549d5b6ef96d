using QuizFaber.Model.Questions;

namespace QuizFaber.Import
{
    public class QmakeImportPatenteB : QmakeImportBase
    {
        public QmakeImportPatenteB(QmakeScenario scenario)
            : base(scenario)
        { }

        /// <summary>
        /// IndexOf finds the first ')', so a ')' earlier in the line makes it not a question.
        /// </summary>
        protected override bool IsTextQuestion(string line)
        {
             // Nuova domanda riconosciuta dal numero ordinale delle domanda
             // e la parentesi tonda ")"
             if (!string.IsNullOrEmpty(line) && line.IndexOf(')') == 5)
             {
                 return true;
             }
             
             return false;
        }

        protected override string GetTextQuestion(string line)
        {
             // Nuova domanda riconosciuta dal numero ordinale delle domanda
             // e la parentesi tonda ")"
             if (!string.IsNullOrEmpty(line) && (line.IndexOf(')') == 5) && (line.Length > 6))
             {
                 // For "12345) Text" this returns " Text" with the leading space kept. A line that
                 // ends at the ')' gives ".".
                 return line.Substring(6);
             }
             
             return ".";
        }

        protected override QuestionType GetQuestionType(string line)
        {
            return QuestionType.QMAKE_BOOLEAN;
        }

        protected override bool IsTextAnswer(string line)
        {
             // Risposta riconosciuta dalla parentesi tonda ")" in quarta posizione
             if (!string.IsNullOrEmpty(line) && (line.IndexOf(')') == 3))
             {
                 return true;
             }
             
             return false;
        }

        protected override string GetTextAnswer(string line)
        {
             // Risposta riconosciuta dalla parentesi tonda ")" in quarta posizione
             if (!string.IsNullOrEmpty(line) && (line.IndexOf(')') == 3) && (line.Length > 5))
             {
                 return line.Substring(5);
             }
             
             return "";
        }

        protected override bool IsAnswerCorrect(string line)
        {
            // La risposta giusta è segnalata dalla V o F all'inzio della stringa "V)" oppure "F)"
            if (!string.IsNullOrEmpty(line) && (line[0] == 'V'))
            {
                return true;
            }

            return false;
        }

        protected override bool IsTextCategory(string line)
        {
            // Ogni titolo di capitolo inizia per CAPITOLO
             if (!string.IsNullOrEmpty(line) && line.ToUpper().StartsWith("CAPITOLO "))
             {
                 return true;
             }
             
             return false;
        }

        protected override string GetCategory(string line)
        {
            if (!string.IsNullOrEmpty(line))
            {
                // The whole upper-cased line, prefix included, becomes the category name. The
                // fallback cannot come from ManageLine, which only calls this for non-empty lines.
                return line.ToUpper();
            }
            
            return Category.STANDARD_CAT;
        }
    }
}
