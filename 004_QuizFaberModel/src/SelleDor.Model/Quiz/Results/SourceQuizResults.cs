/*
 * Local log file or remote; zero, the default value, matches neither member.
 */
namespace SelleDor.Model.Quiz.Results
{
    public enum SourceQuizResults
    {
        LOCAL_FROM_LOG_FILE = 1,
        REMOTE = 2
    }
}
