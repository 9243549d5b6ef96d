namespace QuizFaber.Model.Quiz
{
	// Documento di Specifica XML - Formato XML del Quiz-App - Revisione 1.0
	public enum QmakeSavingLevel
	{
		/// <summary>
		/// The values run from 0 to 6 with no gaps. NO_SAVE is 0, the default for an unset field.
		/// </summary>
		QMAKE_NO_SAVE = 0,  // Nessuna operazione di salvataggio => solo local preview.
		QMAKE_SEND_WEBFORM = 1,
		QMAKE_SEND_EMAIL = 2,  // Salvataggio section via Email.
		QMAKE_SEND_WEBFORM_LOCAL = 3,
		QMAKE_SEND_WEBAPP = 4,
		QMAKE_SEND_NODEJS = 5,	// Invio dati via send a Nodejs Server, che dovra' salvare su MySql 
		QMAKE_SEND_NODEJS_LOCAL = 6,// Invio dati a Nodejs Server, que dovra' salvare su disco in modo automatico 
	}
}
