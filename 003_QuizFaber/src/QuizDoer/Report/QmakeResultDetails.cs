/*
 * Pairs a list of per-question result items with a page revision, as a plain data holder with
 * settable properties.
 */
using QuizFaber.Common.Utils;
using QuizFaber.Model.Quiz;
using QuizFaber.Model.Quiz.Results;
using System.Collections.Generic;

namespace QuizFaber.Report
{
    public class QmakeResultDetails
    {
		public List<QmakeQuizResultItem> Answers { get; set; }

		public QmakePageRevision Revision { get; set; }

	}
}
