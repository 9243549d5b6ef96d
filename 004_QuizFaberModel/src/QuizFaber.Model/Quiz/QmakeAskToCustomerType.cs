namespace QuizFaber.Model.Quiz
{
	// Documento di Specifica XML - Formato XML del Quiz-App - Revisione 1.0
	public enum QmakeAskToCustomerType
	{
		/// <summary>
		/// No member has the value 2; QMAKE_ENROLLED is 3.
		/// </summary>
		QMAKE_NO_ASKNAME = 0,     // NessunaRichiesta
		QMAKE_ASKNAME = 1,
		QMAKE_ENROLLED = 3,
	}
}
