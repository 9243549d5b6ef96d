/*
 * Holds the filters for searching quiz results (title, user, date range and mark range) and a cap
 * on how many results come back. The constructor calls Clear, so new and cleared instances share
 * the same defaults.
 */
using QuizFaber.Common.Utils;
using System;

namespace QuizFaber.Report
{
    public class QmakeSearchResultParams
	{
		public const int MAX_NUM_RESULTS = 1000;

		public const int DEFAULT_MIN_MARK = 0;
		public const int DEFAULT_MAX_MARK = 10;
		public const int DEFAULT_YEARS_SPAN = 1;

		public string QuizTitle { get; set; }

		public string QuizUser { get; set; }

		public DateTime FromDate { get; set; } 
		public DateTime ToDate { get; set; }

		public int FromMark { get; set; }
		public int ToMark { get; set; }

		public int MaxResults { get; set; }

		public QmakeSearchResultParams() : base()
		{
            Clear();
		}

        public void Clear()
        {
            QuizTitle = "";
            QuizUser = "";
            ToDate = DateTime.Now;
            // FromDate is derived from ToDate rather than from a second DateTime.Now call, so the
            // window spans exactly one year.
            FromDate = ToDate.AddYears(-1);
            FromMark = DEFAULT_MIN_MARK;
            ToMark = DEFAULT_MAX_MARK;
            MaxResults = MAX_NUM_RESULTS;
        }
    }
}
