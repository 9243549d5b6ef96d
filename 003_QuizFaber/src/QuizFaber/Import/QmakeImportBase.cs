using System;
using System.IO;
using System.Text;
using QuizFaber.Model.Layouts;
using QuizFaber.Model.Questions;

namespace QuizFaber.Import
{
    public abstract class QmakeImportBase
    {
        protected QmakeScenario scenario;
        /// <summary>
        /// Question that the next answer line is added to; it stays null until the first question
        /// line, so answer lines before any question are ignored.
        /// </summary>
        protected Question qst;
        protected AnswerItem answer;
        protected Category category;
        protected StreamReader reader;

        /// <summary>
        /// Set only when Import catches an exception; Import never clears these, so they keep the
        /// text of the last failure.
        /// </summary>
        protected string _errMsg;
        protected string _errDescr;

        // Functions
        protected abstract string GetCategory(string line);
        protected abstract string GetTextQuestion(string line);
        protected abstract string GetTextAnswer(string line);

        protected abstract bool IsTextCategory(string line);
        protected abstract bool IsTextQuestion(string line);
        protected abstract bool IsTextAnswer(string line);

        protected abstract QuestionType GetQuestionType(string line);
        protected abstract bool IsAnswerCorrect(string line);

        public QmakeImportBase(QmakeScenario scenario)
        {
            this.scenario = scenario;
            qst = null;
            category = null;
            answer = null;
            reader = null;


            _errMsg = null;
            _errDescr = null;
        }

        public bool Import(string fileName)
        {
            qst = null;
            category = null;
            answer = null;

            try
            {
                reader = new StreamReader(fileName, Encoding.Default);

                while (!reader.EndOfStream)
                {
                    string line = reader.ReadLine();
                    // A false result from an overriding handler stops the import at once;
                    // questions added so far are not removed.
                    if (!ManageLine(line))
                    {
                        reader.Close();
                        return false;
                    }
                }
                reader.Close();
                // elimino l'ultima domanda, creata dopo l'ultima risposta e rimasta senza risposte
                if (qst != null && qst.Answer.Num() == 0)
                {
                    scenario.RemoveQuestion(scenario.NumOfQuestions);
                }
            }
            catch (Exception ex)
            {
                _errMsg = ex.Message;
                _errDescr = ex.ToString();
                return false;
            }

            return true;
        }

        protected virtual bool ManageLine(string line)
        {
            if (IsTextCategory(line))
            {
                return this.ManageCategory(line);
            }

            if (IsTextQuestion(line))
            {
                return this.ManageQuestion(line);
            }

            if (IsTextAnswer(line) && qst != null)
            {
                return this.ManageAnswer(line);
            }

            return true;
        }

        protected virtual bool ManageCategory(string line)
        {
            string sCat = GetCategory(line);
            category = new Category(sCat);
            scenario.AddCategory(category);

            // Reads the line after a category heading as its description; at end of file ReadLine
            // returns null, and that null becomes the description.
            string sDescr = reader.ReadLine();
            category.Description = sDescr;

            return true;
        }

        protected virtual bool ManageQuestion(string line)
        {
            // elimino ultima domanda
            if (scenario.NumOfQuestions > 0)
            {
                // Within an import, the question removed here is the copy opened after the
                // previous answer, or a question line that got no answers.
                scenario.RemoveQuestion(scenario.NumOfQuestions);
            }

            qst = scenario.NewQuestion();

            qst.TextFormat = QmakeTextFormat.QMAKE_TXT_TEXT;
            qst.Text = GetTextQuestion(line);
            qst.Type = GetQuestionType(line);
            qst.SortAns = true;

            if (category != null)
            {
                qst.CategoryName = category.Name;
            }

            return true;
        }

        protected virtual bool ManageAnswer(string line)
        {
            // Answer lines only count for boolean questions; for any other type they are read and
            // skipped.
            if (qst.Type == QuestionType.QMAKE_BOOLEAN)
            {
                BooleanAnswer ans = (BooleanAnswer)qst.Answer;

                answer = qst.NewAnswerItem(QmakeTextFormat.QMAKE_TXT_TEXT);
                var answerItem = (BooleanItem)answer;
                answerItem.Sentence = GetTextAnswer(line);
                answerItem.IsTrue = IsAnswerCorrect(line);

                // Dopo ogni risposta creo una nuova domanda con lo stesso testo
                Question newQst = (Question)qst.Clone();
                // Example: a question line followed by a correct answer line A and a wrong answer
                // line B gives a question with true sentence A, a question with the same text and
                // false sentence B, and an empty copy that the next question line or the end of
                // Import removes.
                qst = scenario.NewQuestion();

                qst.TextFormat = QmakeTextFormat.QMAKE_TXT_TEXT;
                qst.Text = newQst.Text;
                qst.Type = newQst.Type;
                qst.SortAns = true;

                if (category != null)
                {
                    qst.CategoryName = category.Name;
                }
            }

            return true;
        }

        public string ErrorMessage
        {
            get { return _errMsg; }
        }

        public string ErrorDescription
        {
            get { return _errDescr; }
        }
    }
}
