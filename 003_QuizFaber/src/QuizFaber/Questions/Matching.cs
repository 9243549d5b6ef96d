using System.Windows.Forms;
using QuizFaber.Utils;
using Itenso.Rtf.Converter.Html;


namespace QuizFaber.Questions
{
	/// <summary>
	/// Fornisce la possibilità di effettuare domande di tipo matching
	/// </summary>

	//Tipi di domande matching

	public enum MatchingAnswerType
	{
		/// <summary>
		/// QMAKE_MATCHING_TYPE_TEXT is 0 and is the value of an unset field.
		/// </summary>
		QMAKE_MATCHING_TYPE_TEXT			= 0, //matching su due colonne con testo
		QMAKE_MATCHING_TYPE_MM_TEXT			= 1  //matching su due colonne multi-risposta
	};
}
