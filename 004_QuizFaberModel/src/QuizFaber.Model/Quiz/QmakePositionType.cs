namespace QuizFaber.Model.Quiz
{
	// Circa la Posizione di Inizio risposte per la domanda
	public enum QmakePositionType
	{
		/// <summary>
		/// TOP is 0, the default value of an unassigned position.
		/// </summary>
		TOP = 0,
		BOTTOM = 1
	}
}
