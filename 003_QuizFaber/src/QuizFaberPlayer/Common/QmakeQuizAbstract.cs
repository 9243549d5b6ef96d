/*
 * Holds the summary of one quiz: its title, the user, a date and a numeric mark, as plain settable
 * properties with no logic.
 */
using System;
using System.Xml;
using System.Xml.Serialization;				// XmlIgnore
using QuizFaber.Model.Quiz;
using QuizFaber.Common.Utils;
using QuizFaber.Properties; 			// for Resources
using QuizFaber.Common.Logs;
using System.Net.Mime;

namespace QuizFaber
{
	public class QmakeQuizAbstract
	{
        public string Title { get; set; }
        public string User { get; set; }
        public DateTime Date { get; set; }
        public double Mark { get; set; }

    }
}
