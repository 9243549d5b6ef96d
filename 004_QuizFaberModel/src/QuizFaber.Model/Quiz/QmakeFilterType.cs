namespace QuizFaber.Model.Quiz
{
	// Documento di Specifica XML - Formato XML del Quiz-App - Revisione 1.0
	public enum QmakeFilterType
	{

		/// <summary>
		/// NONE is 0, the default for an unset field. All values are explicit.
		/// </summary>
		QMAKE_FILTER_QST_NONE = 0,     // Non filtrate
		QMAKE_FILTER_QST_EVEN = 1,     // Estrae solo domande pari
		QMAKE_FILTER_QST_ODD = 2,      // Estrae solo domande dispari
		QMAKE_FILTER_QST_MIN_MAX = 3,   // Range max e min
		QMAKE_FILTER_QST_SUBSET = 4,    // ( QMAKE_FILTERED_QST )
	}
}
