/*
 * Carries a message tied to a question number and an answer number; the two-argument constructor
 * sets the answer to 0.
 */
namespace QuizFaber
{
    public struct QmakeWarning
    {
        public uint question;
        public uint answer;
        public string message;

        public QmakeWarning(uint question, string message)
        {
            this.question = question;
            this.answer = 0;
            this.message = message;
        }
    }
}
