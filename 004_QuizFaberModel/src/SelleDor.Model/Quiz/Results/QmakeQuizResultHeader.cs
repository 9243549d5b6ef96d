/*
 * Summary data for a quiz result: name, title, author, argument, duration and number of questions.
 * The constructor sets every string to empty and both counts to zero, so none starts out null.
 */
namespace QuizFaber.Model.Quiz.Results
{
    /// <summary>
    /// header of a quiz result
    /// </summary>
    public class QmakeQuizResultHeader // data
    {
        public string Name { get; set; }
        public string Title { get; set; }
        public string Author { get; set; }
        public string Argument { get; set; }

        public int Duration { get; set; }
        public int NumOfQuestions { get; set; }

        public QmakeQuizResultHeader()
        {
            Name = "";
            Title = "";
            Author = "";
            Argument = "";

            Duration = 0;
            NumOfQuestions = 0;
        }
    }
}
