namespace QuizFaber.Model.Quiz
{
	/*
	 * Documento di Specifica XML - Formato XML dei Media/Resources - Rev. 1.0
	 */
	// Relativo alla sola importazione dei files
	public enum QmakeMediaImportType
	{
		/// <summary>
		/// LINK is 0, the default when no import mode is set.
		/// </summary>
		QMAKE_MM_LINK = 0,			 // Solo linkato
		QMAKE_MM_IMPORT = 1,		 // Immagine di rete da includere come file
		QMAKE_MM_EMBED = 2			 // Immagine di rete da includere come codice base64
	}
}
