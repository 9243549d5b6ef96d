namespace SelleDor.Model.Quiz.Options
{
    /// <summary>
    /// defines how the quiz can be repeated
    /// </summary>
    public enum QmakeQuizRepeatMode
    {
        /// <summary>
        /// default setting. The quiz is not repeated
        /// </summary>
        QMAKE_NO_REPEAT_QUIZ = 0,

        /// <summary>
        /// the quiz is repeated manually
        /// </summary>
        QMAKE_MAN_REPEAT_QUIZ = 1,

        /// <summary>
        /// the quiz is repeated automatically
        /// </summary>
        QMAKE_AUTO_REPEAT_QUIZ = 2
    }
}
