namespace QuizFaber.Model.Quiz.Results
{
    /// <summary>
    /// short text of a question
    /// </summary>
    public class QmakeQuizTextQuestion // data
    {
        /// <summary>
        /// it match property QmakeQuizResultItem.QuestNum
        /// </summary>
        public int QuestNum { get; set; }

        /// <summary>
        /// it match property QmakeQuizResultItem.ShortTextQuestion
        /// </summary>
        public string ShortTextQuestion { get; set; }

        /// <summary>
        /// if true it represent an invalid text question
        /// </summary>
        public bool IsInvalid { get; set; }
    }
}
