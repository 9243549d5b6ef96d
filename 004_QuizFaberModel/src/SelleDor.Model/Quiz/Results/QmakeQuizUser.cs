/*
 * Pairs a user identity string with a person name; both start null.
 */
namespace QuizFaber.Model.Quiz.Results
{
    public class QmakeQuizUser
    {
        public string UserIdentity { get; set; }
        public string PersonName { get; set; }
    }
}
