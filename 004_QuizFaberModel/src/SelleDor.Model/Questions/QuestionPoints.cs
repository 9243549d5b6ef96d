/*
 * Holds the points given for a correct, wrong or blank answer and the range of question numbers
 * they apply to, with an all-questions flag. The defaults cover question 1 to MAX_QUESTIONS.
 */
using System;

namespace QuizFaber.Model.Questions
{
    public class QuestionPoints
    {
        public const decimal MIN_POINTS = -1000;
        public const decimal MAX_POINTS = 1000;
        public const int MAX_QUESTIONS = 99999;

        public decimal CorrectPoints { get; set; }
        public decimal WrongPoints { get; set; }
        public decimal BlankPoints { get; set; }
        public int FromQuestion { get; set; }
        public int ToQuestion { get; set; }
        public bool AllQuestions { get; set; }

        /// <summary>
        /// Defaults: 1 point for a correct answer, none for a wrong or blank one, applied to all
        /// questions.
        /// </summary>
        public QuestionPoints()
        {
            this.CorrectPoints = Decimal.One;
            this.WrongPoints = Decimal.Zero;
            this.BlankPoints = Decimal.Zero;
            this.FromQuestion = 1;
            this.ToQuestion = MAX_QUESTIONS;
            this.AllQuestions = true;
        }

        /// <summary>
        /// Copies all six values from the given instance; a null argument throws.
        /// </summary>
        public QuestionPoints(QuestionPoints points)
        {
            this.CorrectPoints = points.CorrectPoints;
            this.WrongPoints = points.WrongPoints;
            this.BlankPoints = points.BlankPoints;
            this.FromQuestion = points.FromQuestion;
            this.ToQuestion = points.ToQuestion;
            this.AllQuestions = points.AllQuestions;
        }
    }
}
