using System.Windows.Forms;
using System.Security.Cryptography;

using QuizFaber.Utils;
using QuizFaber.Layout;
using Itenso.Rtf.Converter.Html;


namespace QuizFaber.Questions
{
	/// <summary>
	/// Fornisce le principali tipologie di domande utilizzabili per il quiz
	/// </summary>
	public enum FillGapAnswerType
	{
		/// <summary>
		/// 0 is the default, so an unset value hides the answer.
		/// </summary>
		QMAKE_FILLGAP_TYPE_HIDE		= 0, //Domanda di tipo FILLGAP in cui la risposta viene sostituita da una posizione
		QMAKE_FILLGAP_TYPE_OPEN		= 1  //Domanda di tipo FILLGAP in cui la risposta viene fornita in input
	};

	//Configurazione del quiz
	public enum QuestionType
	{
		/// <summary>
		/// Multi-answer starts at 1. Zero is taken by QMAKE_HIDDENQST, listed further down.
		/// </summary>
		QMAKE_MULTIANS	= 1,		//Domanda a risposta multipla
		QMAKE_BOOLEAN	= 2,		//Domanda con risposta si/no
		QMAKE_OPENANS	= 3,		//Domanda con risposta in input
		QMAKE_FILLGAP	= 4,		//Domanda con una o più risposte sostituite da input dati
		QMAKE_MATCHING	= 5,		//Domanda in cui si richiede di effettuare un collegamento
		/// <summary>
		/// Because this is 0, a default-initialized QuestionType is a hidden question, not a
		/// multi-answer one.
		/// </summary>
		QMAKE_HIDDENQST = 0,		//Domanda di inizializzazione del quiz
		QMAKE_CUSTOMQST = 6			//Domanda specificata dall'utente
	}

	public enum CustomParameterType
	{
		/// <summary>
		/// UNDEFINED is 0 and is the value of an unset parameter type.
		/// </summary>
		UNDEFINED	= 0,
		STRING		= 1,
		INTEGER		= 2,
		REAL		= 3
	}
}
