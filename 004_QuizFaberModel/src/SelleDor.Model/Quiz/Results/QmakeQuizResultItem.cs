using Newtonsoft.Json;
using QuizFaber.Model.Questions;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace QuizFaber.Model.Quiz.Results
{
    /// <summary>
    /// STORES the ANSWER of a quiz QUESTION
    /// </summary>
    public class QmakeQuizResultItem
    {
        /// <summary>
        /// identifier of the result item
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// type of the question (see Question.GetTypeOfQuestion)
        /// </summary>
        public int TypeOfQuest { get; set; }     // Normal, multiple-choise, true-false...

        /// <summary>
        /// number of the question
        /// </summary>
        public int QuestNum { get; set; }

        /// <summary>
        /// short text of the question
        /// </summary>
        public string ShortTextQuestion { get; set; }

        /// <summary>
        /// the answers selected by the student
        /// </summary>
        public string SelectedAnswers { get; set; }

        /// <summary>
        /// the correct answers
        /// </summary>
        public string CorrectedAnswers { get; set; }

        /// <summary>
        /// the full response
        /// </summary>
        public string Response { get; set; }         // Full response

        /// <summary>
        /// the weight of the answer
        /// </summary>
        public double Weight { get; set; }           // weight of answer

        /// <summary>
        ///  this collecion store the sets of answers
        /// </summary>
        public List<QmakeQuizResultAnswer> Answers { get; set; } // answers

        /// <summary>
        /// this property indicate the correctness of the answer. Allowed following values:
        ///  -Not Answered = 0
        ///  -Right = 1
        ///  -Wrong = -1
        ///  -Not Valuated = 2
        ///  -Partially Correct = 3
        /// </summary>
        public int Valid { get; set; }

        /// <summary>
        /// this property indicate the textual string to show according with the value of the Valid property, in the current language
        /// </summary>
        public string ValidExplanation { get; set; }     // Explanation of valid string

        /// <summary>
        /// this property indicate the score points of the answer
        /// </summary>
        public double? Points { get; set; }        // score point

        /// <summary>
        /// this property indicate the Feedback of the answer
        /// </summary>
        public string Feedback { get; set; }  // feedback

        /// <summary>
        /// the score of the answer
        /// </summary>
        public double Score { get; set; }
        /// <summary>
        /// Upper bound of the score range. ResponseFromScore prints it after MinScore.
        /// </summary>
        public double MaxScore { get; set; }

        /// <summary>
        /// the minimum score of the answer
        /// </summary>
        public double MinScore { get; set; }

        /// <summary>
        /// it is used to indicate if the answer has changed
        /// </summary>
        public bool HasChanged { get; set; }

        /// <summary>
        /// it is used to indicate if the answer need to recompute his valutation
        /// </summary>
        public bool NeedComputeMark { get; set; }

        /// <summary>
        /// thi property indicate if the question is cancelled from valutation
        /// </summary>
        public bool? IsCancelled { get; set; }

        /// <summary>
        /// Weight defaults to 1. Points starts at 0 rather than null, so GetPointsString returns
        /// "0" instead of its default. A null IsCancelled means cancellation was never set.
        /// </summary>
        public QmakeQuizResultItem()
        {
            this.Id = 0;
            this.QuestNum = 0;
            this.TypeOfQuest = 0;

            this.SelectedAnswers = "";
            this.CorrectedAnswers = "";

            this.Response = "";
            this.Weight = 1;
            this.ShortTextQuestion = "";

            this.Answers = new List<QmakeQuizResultAnswer>();   // Answers

            // for score   
            this.Valid = 0;
            this.ValidExplanation = "";
            this.Points = 0;                          // score of point.
            this.Feedback = "";

            this.Score = 0;
            this.MaxScore = 0;
            this.MinScore = 0;

            this.HasChanged = false;
            this.NeedComputeMark = false;              // it is used to indicare if the answer need to recompute his valutation
            this.IsCancelled = null;                   // it is used to indicare if the question is cancelled from valutation
        }

        /// <summary>
        /// this method clean up the values of SelectedAnswers 
        /// </summary>
        /// <param name="language">QmakeLanguage obj to access labels in the current lang</param>
        public void NormalizeSelectedAnswers(QmakeLanguage language)
        {
            // Only the multi-answer and boolean types are rewritten. Any other type leaves
            // SelectedAnswers unchanged.
            QuestionType currType = Question.GetTypeOfQuestion(this.TypeOfQuest);
            if (currType == QuestionType.QMAKE_MULTIANS)
            {
                var res = "";
                var letter = 'A';
                // The input is a " ; "-separated list of flags, one per option in order. The
                // letter advances for every entry, and only entries equal to "1" are kept. For
                // example, "0 ; 1 ; 1" becomes "B ; C". A second call on "B ; C" yields "" because
                // no entry equals "1".
                foreach (var sel in this.SelectedAnswers.Split(new string[] { " ; " }, StringSplitOptions.None))
                {
                    if (sel == "1")
                    {
                        if (res.Length > 0)
                            res += " ; ";
                        res += letter.ToString();
                    }
                    ++letter;
                }
                this.SelectedAnswers = res;
            }
            else if (currType == QuestionType.QMAKE_BOOLEAN)
            {
                var res = "";
                // "1" maps to the true label and "0" to the false label. Any other entry still
                // adds a separator but no label, so positions stay aligned: "1 ; x ; 0" gives
                // "True ;  ; False".
                foreach (var sel in this.SelectedAnswers.Split(new string[] { " ; " }, StringSplitOptions.None))
                {
                    if (res.Length > 0)
                        res += " ; ";
                    if (sel == "1")
                        res += language.GetLocalizedString("LABEL_TRUE");
                    else if (sel == "0")
                        res += language.GetLocalizedString("LABEL_FALSE");
                }
                this.SelectedAnswers = res;
            }
        }

        /// <summary>
        /// Precedence is cancelled, then no answer, then Valid. A cancelled item shows the
        /// cancelled label even if it was answered. An unknown Valid value clears the text.
        /// </summary>
        public void SetValidExplanation(QmakeLanguage language)
        {

            string notAnsweredLabel = language.GetLocalizedString("LABEL_NOT_ANSWERED");
            string rightLabel = language.GetLocalizedString("LABEL_RIGHT_ANSWER");
            string wrongLabel = language.GetLocalizedString("LABEL_WRONG_ANSWER");
            string partiallyCorrectLabel = language.GetLocalizedString("LABEL_PARTIALLY_CORRECT_ANSWER");
            string noPointLabel = language.GetLocalizedString("LABEL_NOT_VALUATED");
            string cancelledLabel = language.GetLocalizedString("LABEL_QUESTION_CANCELLED");

            // check for cancellazione
            if (this.IsCancelled.HasValue && this.IsCancelled.Value == true)
                this.ValidExplanation = cancelledLabel;

            // check for empty answer
            else if (this.NoAnswer == true)
                this.ValidExplanation = notAnsweredLabel;

            // check for not empty
            else
                switch (this.Valid)
                {
                    // Valid 0 and an empty SelectedAnswers both map to the not-answered label.
                    case 0: this.ValidExplanation = notAnsweredLabel; break; // not answered
                    case QmakeAnswer.QMAKE_VALIDANS_RIGHT: this.ValidExplanation = rightLabel; break;   // right answer
                    case QmakeAnswer.QMAKE_VALIDANS_WRONG: this.ValidExplanation = wrongLabel; break;   // wrong ansewr
                    case QmakeAnswer.QMAKE_VALIDANS_NOT_VALUATED: this.ValidExplanation = noPointLabel; break; // not valuated question
                    case QmakeAnswer.QMAKE_VALIDANS_PARTIAL: this.ValidExplanation = partiallyCorrectLabel; break; // partially correct answer
                    default: this.ValidExplanation = ""; break;
                }
        }

        #region Valid strings

        /// <summary>
        /// The text is derived from the score fields, so it is left out of JSON. Score 2, MinScore
        /// -1 and MaxScore 3 give "2 [-1 - 3]". All three at zero give "0", and a cancelled item
        /// gives "". The numbers use the current culture, unlike GetPointsString.
        /// </summary>
        [JsonIgnore]
        public string ResponseFromScore
        {
            get
            {
                if (this.IsCancelled.HasValue && this.IsCancelled.Value == true)
                    return "";
                return this.Score == 0 && this.MinScore == 0 && this.MaxScore == 0 ? "0" : this.Score.ToString() + " [" + this.MinScore.ToString() + " - " + this.MaxScore.ToString() + "]";
            }
        }

        /// <summary>
        /// The order is fixed: not answered, right, wrong, partially correct, not valuated. The
        /// cancelled label is not in the list.
        /// </summary>
        public List<string> GetAllValidExplanations(QmakeLanguage language)
        {
            string notAnsweredLabel = language.GetLocalizedString("LABEL_NOT_ANSWERED");
            string rightLabel = language.GetLocalizedString("LABEL_RIGHT_ANSWER");
            string wrongLabel = language.GetLocalizedString("LABEL_WRONG_ANSWER");
            string partiallyCorrectLabel = language.GetLocalizedString("LABEL_PARTIALLY_CORRECT_ANSWER");
            string noPointLabel = language.GetLocalizedString("LABEL_NOT_VALUATED");

            var ret = new List<string>();
            ret.Add(notAnsweredLabel);
            ret.Add(rightLabel);
            ret.Add(wrongLabel);
            ret.Add(partiallyCorrectLabel);
            ret.Add(noPointLabel);

            return ret;
        }

        #endregion

        /// <summary>
        /// A null or empty SelectedAnswers counts as no answer. After normalization, a multi-answer
        /// item with no "1" flags becomes empty and counts as no answer.
        /// </summary>
        public bool NoAnswer => string.IsNullOrEmpty(this.SelectedAnswers);

        /// <summary>
        /// Valid is set before SetValidExplanation so the label reflects the not-valuated state,
        /// unless the item is cancelled or empty. MinScore, MaxScore and SelectedAnswers are left
        /// unchanged.
        /// </summary>
        public void NullifyAnswer(QmakeLanguage language)
        {
            this.Valid = QmakeAnswer.QMAKE_VALIDANS_NOT_VALUATED;
            this.Score = 0;
            this.Points = 0;
            this.SetValidExplanation(language);
        }

        /// <summary>
        /// A cancelled item gives "" and a null Points gives defaultValue. Otherwise the invariant
        /// culture is used, so 1.5 prints as "1.5" in every locale.
        /// </summary>
        public string GetPointsString(string defaultValue = "")
        {
            if (this.IsCancelled.HasValue && this.IsCancelled.Value == true)
                return "";
            if (!this.Points.HasValue)
                return defaultValue;
            return this.Points.Value.ToString(CultureInfo.InvariantCulture);
        }


    }
}
