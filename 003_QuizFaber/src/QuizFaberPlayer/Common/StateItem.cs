/*
 * Pairs a list of answer results with a report text; both properties start as null.
 */
using QuizFaber.Model.Quiz;
using System.Collections.Generic;

namespace QuizFaber
{
    public class ResultDetails
    {
        public List<QmakeResultItem> Answers { get; set; }
        public string Report { get; set; }
    }
}
