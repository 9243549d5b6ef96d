namespace QuizFaber.Model.Quiz
{
	// Documento di Specifica XML - Formato XML del Quiz-App - Revisione 1.0
	public enum QmakeComputeMarkFunctionType
	{
		/// <summary>
		/// BASIC is 0, the default value of an unassigned field.
		/// </summary>
		QMAKE_COMPUTE_MARK_BASIC = 0,    // Funzione base
		QMAKE_COMPUTE_MARK_PRECISE = 1,   // Funz. per il calcolo preciso
		QMAKE_COMPUTE_MARK_CUSTOM = 2,    // Funz. con voti arbitrari in positivo ed in negativo
	}
}
