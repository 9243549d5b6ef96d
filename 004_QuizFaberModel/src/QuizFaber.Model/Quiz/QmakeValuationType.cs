namespace QuizFaber.Model.Quiz
{
	// Documento di Specifica XML - Formato XML del Quiz-App - Revisione 1.0
	public enum QmakeValuationType
	{
		/// <summary>
		/// The values run from 0 to 4 with no gaps. NO_VALUATION is 0, the default for an unset
		/// field.
		/// </summary>
		QMAKE_NO_VALUATION = 0,  // Nessuna valutazione del risultato ottenuto
		QMAKE_VALUATION_NEAR_TO_MARK = 1,  // Inserisce Valutazione con Marchio
		QMAKE_VALUATION_REPLACE_MARK = 2,  // Sostituisce Valutazione con Marchio
		QMAKE_VALUATION_REPLACE_RESULTS = 3,  // Elimina tabella risultati

		//  -  NON E' IN DOC SPEC  QUESTO QUI SOTTO -
		QMAKE_CREATE_A_LINK = 4 // prevede la creazione di un link per la valutazione...
	}
}
