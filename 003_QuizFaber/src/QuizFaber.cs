using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using QuizFaber.Utils;
using QuizFaber.Utils.Export;
using QuizFaber.Layout;
using QuizFaber.Questions;

namespace QuizFaber
{
	/// <summary>
	/// Struttura contenente i parametri da passarre al file governo
	/// </summary>

	public struct QmakeQZElearningSettings
	{
		/// <summary>
		/// No StructLayout is given, so these structs are laid out sequentially. The order and type
		/// of every field here defines the unmanaged layout, and moving or retyping one shifts all
		/// later offsets. Each 256-character ByValTStr buffer holds at most 255 characters plus the
		/// terminating null. Longer strings are truncated when marshaled.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
		public String phpStoreResultPage;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
		public String phpLoginPage;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
		public String phpHomePage;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
		public String phpErrorPage;
		public int disablePageReload; ///abilita o meno il refresh della pagina dopo l'invio del score
		public int enablePartiallySaveResults; ///se true permette se stare il quiz e di ricaricare i risultati rilasciati nel periodo del quiz
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
		public String phpSaveAndRestorePage;
	};

	/// <summary>
	/// Struttura contenente i parametri da passarre al file governo
	/// </summary>
	public struct QmakeQZFormMail
	{
		public int mode;  //0 simple - 1 docomposed;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
		public String ipAddress;
		public int portNum;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
		public String cgiBinDir;
		public int useLocalHost;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
		public String sendTo;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
		public String sendToSimple;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
		public String subjectSimple;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
		public String scriptName;
	};

	public struct QmakeQZMarkRem
	{
		public float fromMark;
		public float toMark;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
		public String rem;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
		public String link;
		public int typeOfSubstitution;
	}

	/// <summary>
	/// Struttura contenente le opzioni del quiz del Faber
	/// </summary>
	public struct QmakeQZOptions
	{ 
		/// ****************************************************
		/// Options "General settings"
		/// ****************************************************
		public int
		maxvoto,  ///voto massimo in caso di sconfitta
		minvoto,  ///voto minimo in caso di vittoria
		time;     //TotalTime

		/// <summary>
		/// This 4-byte float sits between two int groups. Keep it here, because moving it changes
		/// the offsets of every field after it.
		/// </summary>
		public float
		roundVoto;

		public int
		askName,  //chiede il nome dell'alunno
		silentAns,///risponde senza che il quiz vada nel fullscreen
		quizRetire,	///consente di ritirarsi dal quiz (se = 1 il quiz viene visto con valore passante)
		randQuest, //Abilita il random delle domande
		enableReload, //abilita l'utilizzo del tasto reload
		askPrint,  //abilita la stampa finale
		lockMatchingLeftCol, ///non scambia le colonne delle risposte
		hideStatusBar, ///Nasconde la status bar
		hideTitleBar,  ///nasconde la barra del titolo
		disableRightClickMenu, //disabilita il tasto destro del mouse
		questSlide,			//effettua lo slide si tra le domande
		noButtonConfirm,		//visualizza il bottone domanda successiva e non conferma
		lockRightAns,		//inibisce il cambio della risposta dopo il click del bottone OK
		confirmEachQst,		//Conferma la risposta domanda per domanda
		qstBorder;			//bordi destro e sinistro

		/// <summary>
		/// An attribute on a multi-variable field declaration applies to every variable. All three
		/// button texts therefore get their own 256-character buffer.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
		public String
		okButtonText,
		verifyButtonText,
		verifyLabel;

		public int
		uniqueButtonPosition, //Posiziona il bottone "Ok" sotto alla domanda (True) o al di la del valore numerico della width con limite 100
		pauseQuestSlide, // Regola la pausa che intercorre durante lo slide (Questo parametro influenza anche la modalità "alterna ed indovina") 
		needAnswer;		///richiede una risposa prima di andare a quella successiva

		/// ****************************************************
		/// Options "Exam"
		/// ****************************************************
		public int
		excludeSound;	//esclude i suoni

		/// <summary>
		/// Applies to all four sound paths, so each path is limited to 255 characters.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
		public String
		okSound,	///path del file audio di conferma
		errSound,	///path del file audio di errore
		warnSound,	///path del file audio di warning
		backSound;	///path del file audio di fondo

		///****************************************************
		///Options "Compute result"
		///****************************************************

		//Opzioni per submenu di compute results
		public int
		saveLevel,				//determina se il quiz viene storicizzato su web server o su mailserver
		enableSaveRes,			//determina se inviare o meno il risultato
		enableTopChart,			//abilita le top chart per quiz
		numHits;				//numero di quiz memorizzati nel top chart per utente specifico

		/// ****************************************************
		/// Options "Vote and Remark"
		/// ****************************************************
		public int
		valutaQuiz,			//abilita la valutazione del quiz
		valuateAfterRetire;	//valuta anche se si è richiesto il ritiro

		/// ****************************************************
		/// Options "Layout"
		/// ****************************************************

		public IntPtr
		finalRemark;		//link a remark finale

		/// ****************************************************
		/// Options "Report"
		/// ****************************************************

		public int
		showReport,		//visualizza il report
		nReportCols;	//numero di colonne da utilizzare per visualizz il report

		/// <summary>
		/// Applies to both linkBack and linkName.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
		public String
		linkBack,		//link in fine al report
		linkName;		//Nome del link finale

		public int openNewWin;

		/// Avanzate
		public int
		includeCloseBtn,// include il bottone chiudi nella pagina di report
		includePrintBtn,// include il bottone stampa nella pagina di report
		noLinkback,		//nella pagina di report non mostra link di ritorno automatico
		reportNotation,	//notazione usata per visualizzazione punti/punteggio in report
		fullQstText,	//mostra il testo completo della domanda nel report
		ansReportAlways,//visualizza sempre le risposte nel report
		remReportAlways,//visualizza sempre le remarks nel report
		markPercentage,			//Indica in quale formato visualizzare il voto
		compressReport,
		computeMarkFnType;		//se true si computa il voto attraverso la formula specificata 

		/// <summary>
		/// The formula gets a larger buffer of up to 1023 characters plus the terminator. Changing
		/// SizeConst changes the size of the whole struct.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
		public String
		computeMarkFunction;    //Formula per la computazione del voto

		public int
		repeatMode,		///Richiede il ripetersi totale dell'esercizio
		minRepeatMark,	///Voto minimo per la ripetizione automatica dell'esercizio
		maxRepeatTimes, ///Ripetizioni massime
		reviewQuiz,	///mostra le risposte date durante la ripetizione del quiz
		clearHistory,	//Mostra/nasconde sul report finale le risposte date quando si reitera il quiz
		los;			///QuizFaber o QuizFaber professional

		/// <summary>
		/// 41 is 40 characters plus the terminating null. A longer keyword is cut to 40 when
		/// marshaled.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 41)]
		public String
		keyword;	///la stringa di cifratura dei messaggi inviati all'utente. 
		/// La lunghezza massima della stringa è limitata a 40 caratteri.

		public int
		encryptCGI,			//codifica la chiamata verso il cgi criptando i parametri passati
		askKeyOnFirstPage;	//richiede la password prima o dopo la presentazione del quiz

		//Elearning-Settings
		public QmakeQZProfile profile;
		/// <summary>
		/// Nested structs are embedded by value, like profile above. Their fields become part of
		/// this struct's layout at this position, so their own field order matters here too.
		/// </summary>
		public QmakeQZWebServer webServer;
		public QmakeQZFormMail mailServer;
		public QmakeQZElearningSettings elearning;
	};

	public struct QmakeQZProfile
	{
		public int
		include;
		/// <summary>
		/// Applies to all four profile strings, each in a separate 256-character buffer.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
		public String
		author,
		argument,
		corporation,
		year;
	};

	public struct QmakeQZWebServer
	{
		/// Common Parameters
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
		public String
		ipAddress;	///indirizzo ip del server *

		public int
		portNum;	///porta di default del server*

		/// <summary>
		/// Applies to all four fields from cgiBinDir to script2.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
		public String
		cgiBinDir,			///directory dei file binari -> /cgi-bin/*
		logFile,			///file testuale contenente le varie immissioni
		script1,			///primo script php per l'inserimento dei dati
		script2;			///secondo script php per interrogare il server e/o debug

		public int
		useLocalHost,		///se true utilizza l'indirizzo ip localhost
		useDefScript;		///se true utilizza lo script di defualt

		//Opzioni avanzate

		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
		public String
		topChartFile;	///nome del file di log per le statistiche degli utenti *

	};

	/// <summary>
	/// The codes are fixed, non-contiguous numbers. A new code needs its own explicit value, and
	/// existing values must stay as they are.
	/// </summary>
	public enum QmakeQuizCodeError
	{
		QMAKE_HTML_NO_MAKE					= 14004,
		QMAKE_HTML_NO_MAKE_OUTFILE			= 14057,
		QMAKE_HTML_NO_MAKE_MEM				= 14058,
		QMAKE_HTML_NO_MAKE_JS				= 14059,
		QMAKE_NO_CREATE_MEDIA_DIR			= 14062
	 };

	/// <summary>
	/// The values are explicit and start at 0, so a zero-initialized value means no valuation.
	/// </summary>
	public enum QmakeValuationType
	{
		QMAKE_NO_VALUATION					= 0, //no voto nè remark
		QMAKE_VALUATION_NEAR_TO_MARK		= 1, // remark vicina al voto 
		QMAKE_VALUATION_REPLACE_MARK		= 2, // remark in sostituzione al voto
		QMAKE_VALUATION_REPLACE_RESULTS		= 3, // remark in sostituzione al risultato
		QMAKE_CREATE_A_LINK					= 4  // remark come link
	};

	/// <summary>
	/// The values are explicit, so inserting a member does not renumber the others. A
	/// zero-initialized value means no saving.
	/// </summary>
	public enum QmakeSavingLevel
	{
		QMAKE_NO_SAVE						= 0, //non salva a meno di compilazione senza ENABLE
		QMAKE_SEND_WEBFORM					= 1, //compila senza enable e salva
		QMAKE_SEND_EMAIL					= 2, //compila senza enable e invia via mail
		QMAKE_SEND_WEBFORM_LOCAL			= 3, //salva solo se in locale
		QMAKE_SEND_WEBAPP					= 4, //salva su Google Spreadheet
		QMAKE_SEND_ELEARNING_PLATFORM		= 5  //utilizza il profilo elearning
	};

	public enum QmakeQuizRepeatMode
	{
		QMAKE_NO_REPEAT_QUIZ				= 0, //non uitilizza la modalità repeat
		QMAKE_MAN_REPEAT_QUIZ				= 1, //cella modalità repeat senza controllo sul voto
		QMAKE_AUTO_REPEAT_QUIZ				= 2  //il quiz ricomincia se non viene raggiunto un certo voto minimo
	};

	public enum QmakeTextFormat
	{
		QMAKE_TXT_TEXT						= 0, // Testo in formato TEXT
		QMAKE_TXT_HTML						= 1, // Testo in formato HTML
		QMAKE_TXT_RTF						= 2  // Testo in formato RTF
	};

	/// <summary>
	/// Numbering starts at 1, so 0, which is the value of a zero-initialized field, matches no
	/// member.
	/// </summary>
	public enum QmakeReportNotationType
	{
		QMAKE_REPNOT_PT						= 1, // Risposte esatte/Numero di domande
		QMAKE_REPNOT_SIMPLE					= 2  // Risposte esatte solamente
	};
}
