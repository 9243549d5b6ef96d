namespace QuizFaber.Properties {
    using System;
    
    
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder.
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources_en {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources_en() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("QuizFaber.Properties.Resources-en", typeof(Resources_en).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Esegue l'override della proprietà CurrentCulture del thread corrente per tutte le
        ///   ricerche di risorse eseguite utilizzando questa classe di risorse fortemente tipizzata.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Vuoi ripristinare il file di quiz al momento dell&apos;ultimo salvataggio?.
        /// </summary>
        internal static string ASK_RESTORE_QUIZ_FILE {
            get {
                return ResourceManager.GetString("ASK_RESTORE_QUIZ_FILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a fill-gap - lascia una casella vuota.
        /// </summary>
        internal static string CB_FILLGAP_CASELLA_VUOTA {
            get {
                return ResourceManager.GetString("CB_FILLGAP_CASELLA_VUOTA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a fill-gap - mostra una lista di valori.
        /// </summary>
        internal static string CB_FILLGAP_CON_LISTA {
            get {
                return ResourceManager.GetString("CB_FILLGAP_CON_LISTA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a matching - Section with column A and B.
        /// </summary>
        internal static string CB_MATCHING_BOTH_TEXT {
            get {
                return ResourceManager.GetString("CB_MATCHING_BOTH_TEXT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a matching - Section with column A simple text.
        /// </summary>
        internal static string CB_MATCHING_TEXT_ON_RIGHT {
            get {
                return ResourceManager.GetString("CB_MATCHING_TEXT_ON_RIGHT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a multiple risposte - veniva dato il punteggio al termine del quiz.
        /// </summary>
        internal static string CB_MULTIANS_POINT {
            get {
                return ResourceManager.GetString("CB_MULTIANS_POINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a multiple risposte - risposta a scelta multipla semplice.
        /// </summary>
        internal static string CB_MULTIANS_SIMPLE {
            get {
                return ResourceManager.GetString("CB_MULTIANS_SIMPLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a vero e falso.
        /// </summary>
        internal static string CB_TYPE_BOOLEANANS {
            get {
                return ResourceManager.GetString("CB_TYPE_BOOLEANANS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a image in html.
        /// </summary>
        internal static string CB_TYPE_CUSTOMQST {
            get {
                return ResourceManager.GetString("CB_TYPE_CUSTOMQST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a domande con la lacuna.
        /// </summary>
        internal static string CB_TYPE_FILLGAP {
            get {
                return ResourceManager.GetString("CB_TYPE_FILLGAP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a domande abbinamento.
        /// </summary>
        internal static string CB_TYPE_MATCHING {
            get {
                return ResourceManager.GetString("CB_TYPE_MATCHING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a multiple risposte.
        /// </summary>
        internal static string CB_TYPE_MULTIANS {
            get {
                return ResourceManager.GetString("CB_TYPE_MULTIANS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a risposta aperta.
        /// </summary>
        internal static string CB_TYPE_OPENANS {
            get {
                return ResourceManager.GetString("CB_TYPE_OPENANS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a risposta multipla con una correttà.
        /// </summary>
        internal static string CB_TYPE_SINGLEANS {
            get {
                return ResourceManager.GetString("CB_TYPE_SINGLEANS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Non è stato possibile scaricare l&apos;aggiornamento..
        /// </summary>
        internal static string CHECKUPD_ERR_DOWNLOAD {
            get {
                return ResourceManager.GetString("CHECKUPD_ERR_DOWNLOAD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Impossibile controllare gli aggiornamenti.
        ///Controllare la connessione internet.
        ///
        ///(programma di aggiornamento non trovato).
        /// </summary>
        internal static string CHECKUPD_ERR_UNABLE_CHECK_UPDATE {
            get {
                return ResourceManager.GetString("CHECKUPD_ERR_UNABLE_CHECK_UPDATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Il download è terminato.
        ///{0}
        ///
        ///Eseguire l&apos;aggiornamento?.
        /// </summary>
        internal static string CHECKUPD_MSG_DOWNLOAD_COMPLETED {
            get {
                return ResourceManager.GetString("CHECKUPD_MSG_DOWNLOAD_COMPLETED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a QuizFaber non necessita di aggiornamenti..
        /// </summary>
        internal static string CHECKUPD_MSG_NO_UPDATE {
            get {
                return ResourceManager.GetString("CHECKUPD_MSG_NO_UPDATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Verranno installati i seguenti aggiornamenti:
        ///{0}
        ///Proseguire?.
        /// </summary>
        internal static string CHECKUPD_QUERY_INSTALL {
            get {
                return ResourceManager.GetString("CHECKUPD_QUERY_INSTALL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Si desidera salvare i dati del quiz?.
        /// </summary>
        internal static string DLG_ASK_SAVE_QUIZ {
            get {
                return ResourceManager.GetString("DLG_ASK_SAVE_QUIZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Scegliere un&apos;immagine per lo sfondo del Quiz.
        /// </summary>
        internal static string DLG_BACKGROUND_FILE {
            get {
                return ResourceManager.GetString("DLG_BACKGROUND_FILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Un browser con questo nome è già presente!.
        /// </summary>
        internal static string DLG_BROWSER_ESISTE_GIA {
            get {
                return ResourceManager.GetString("DLG_BROWSER_ESISTE_GIA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Nessun browser è stato trovato nel sistema!.
        /// </summary>
        internal static string DLG_BROWSER_NON_TROVATO {
            get {
                return ResourceManager.GetString("DLG_BROWSER_NON_TROVATO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Scegliere il file eseguibile (.exe).
        /// </summary>
        internal static string DLG_CHOOSE_FILE_EXE {
            get {
                return ResourceManager.GetString("DLG_CHOOSE_FILE_EXE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Scegliere il nome del file.
        /// </summary>
        internal static string DLG_CHOOSE_FILENAME {
            get {
                return ResourceManager.GetString("DLG_CHOOSE_FILENAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Scegliere un nuovo percorso.
        /// </summary>
        internal static string DLG_CHOOSE_FOLDER {
            get {
                return ResourceManager.GetString("DLG_CHOOSE_FOLDER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Scegliere il percorso del quiz.
        /// </summary>
        internal static string DLG_CHOOSE_QUIZ_FOLDER {
            get {
                return ResourceManager.GetString("DLG_CHOOSE_QUIZ_FOLDER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Conferma.
        /// </summary>
        internal static string DLG_CONFIRM {
            get {
                return ResourceManager.GetString("DLG_CONFIRM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sicuri di voler cancellare definitivamente il file?.
        /// </summary>
        internal static string DLG_CONFIRM_DELETE {
            get {
                return ResourceManager.GetString("DLG_CONFIRM_DELETE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Ricordarsi di ricreare il quiz in modo da includere le modifiche..
        /// </summary>
        internal static string DLG_CREATE_QUIZ_AGAIN {
            get {
                return ResourceManager.GetString("DLG_CREATE_QUIZ_AGAIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Password = {0}
        ///
        ///ATTENZIONE: la password non verrà mai salvata!
        ///Scrivine una copia e riponila in un luogo sicuro..
        /// </summary>
        internal static string DLG_CREATED_NEW_PASSWORD {
            get {
                return ResourceManager.GetString("DLG_CREATED_NEW_PASSWORD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a ATTENZIONE!
        ///ERRORE DI SINTASSI
        ///
        ///Riga: {0} Col: {1}
        ///Errore: {2}.
        /// </summary>
        internal static string DLG_CSS_VALIDATE_ERR {
            get {
                return ResourceManager.GetString("DLG_CSS_VALIDATE_ERR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Nessun errore rilevato.
        ///Dimensione: {0} Byte.
        /// </summary>
        internal static string DLG_CSS_VALIDATE_OK {
            get {
                return ResourceManager.GetString("DLG_CSS_VALIDATE_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Il tipo personalizzato esiste ancora nel file.
        ///
        ///Modificare o cancellare manualmente i tipi delle domande..
        /// </summary>
        internal static string DLG_CUSTOM_TYPE_EXIST_IN_QUESTIONS {
            get {
                return ResourceManager.GetString("DLG_CUSTOM_TYPE_EXIST_IN_QUESTIONS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Il database è stato configurato correntamente!
        ///Elimino i file temporanei..
        /// </summary>
        internal static string DLG_DB_CONFIGURE_SUCCESS {
            get {
                return ResourceManager.GetString("DLG_DB_CONFIGURE_SUCCESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Percorso non trovato!.
        /// </summary>
        internal static string DLG_DIR_NOT_FOUND {
            get {
                return ResourceManager.GetString("DLG_DIR_NOT_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Il contenuto dell&apos;e-mail è stato importato nel Quiz..
        /// </summary>
        internal static string DLG_EMAIL_READ_OK {
            get {
                return ResourceManager.GetString("DLG_EMAIL_READ_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Non è stato indicato alcun nome di file!.
        /// </summary>
        internal static string DLG_EMPTY_FILENAME {
            get {
                return ResourceManager.GetString("DLG_EMPTY_FILENAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Impossibile inserire l&apos;immagine.
        ///Il limite massimo è di {0} Kb (dimensione del file {1} Kb)..
        /// </summary>
        internal static string DLG_ERR_IMAGE_SIZE {
            get {
                return ResourceManager.GetString("DLG_ERR_IMAGE_SIZE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Errore.
        /// </summary>
        internal static string DLG_ERROR {
            get {
                return ResourceManager.GetString("DLG_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Errore durante la chiusura del database del quiz.
        ///Riprovare o chiudere il programma..
        /// </summary>
        internal static string DLG_ERROR_DURING_CLOSING_DB {
            get {
                return ResourceManager.GetString("DLG_ERROR_DURING_CLOSING_DB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Errore durante la connessione con il server web.
        ///Controllare i parametri..
        /// </summary>
        internal static string DLG_ERROR_DURING_CONNECT_WEB_SERVER {
            get {
                return ResourceManager.GetString("DLG_ERROR_DURING_CONNECT_WEB_SERVER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Errore durante la creazione del quiz.
        /// </summary>
        internal static string DLG_ERROR_DURING_CREATING_QUIZ {
            get {
                return ResourceManager.GetString("DLG_ERROR_DURING_CREATING_QUIZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Errore durante il download.
        /// </summary>
        internal static string DLG_ERROR_DURING_DOWNLOAD {
            get {
                return ResourceManager.GetString("DLG_ERROR_DURING_DOWNLOAD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Errore durante l&apos;esportazione del Quiz.
        /// </summary>
        internal static string DLG_ERROR_DURING_EXPORTING_QUIZ {
            get {
                return ResourceManager.GetString("DLG_ERROR_DURING_EXPORTING_QUIZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Errore durante il tentativo di convertire il file di quiz selezionato..
        /// </summary>
        internal static string DLG_ERROR_DURING_IMPORTING_QUIZ {
            get {
                return ResourceManager.GetString("DLG_ERROR_DURING_IMPORTING_QUIZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Errore durante il caricamente del quiz.
        ///
        ///{0}.
        /// </summary>
        internal static string DLG_ERROR_DURING_LOADING_QUIZ {
            get {
                return ResourceManager.GetString("DLG_ERROR_DURING_LOADING_QUIZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Errore durante l&apos;apertura del database del quiz.
        ///Il file è forse corrotto o criptato..
        /// </summary>
        internal static string DLG_ERROR_DURING_OPENING_DB {
            get {
                return ResourceManager.GetString("DLG_ERROR_DURING_OPENING_DB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Errore durante la stampa del Quiz.
        /// </summary>
        internal static string DLG_ERROR_DURING_PRINTING_QUIZ {
            get {
                return ResourceManager.GetString("DLG_ERROR_DURING_PRINTING_QUIZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Errore durante la pubblicazione del quiz.
        /// </summary>
        internal static string DLG_ERROR_DURING_PUBLISHING_QUIZ {
            get {
                return ResourceManager.GetString("DLG_ERROR_DURING_PUBLISHING_QUIZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Errore durante il salvataggio del Quiz.
        /// </summary>
        internal static string DLG_ERROR_DURING_SAVING_QUIZ {
            get {
                return ResourceManager.GetString("DLG_ERROR_DURING_SAVING_QUIZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Eccezione.
        /// </summary>
        internal static string DLG_EXCEPTION {
            get {
                return ResourceManager.GetString("DLG_EXCEPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Esporta.
        /// </summary>
        internal static string DLG_EXPORT {
            get {
                return ResourceManager.GetString("DLG_EXPORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a L&apos;esportazione è già stata eseguita..
        /// </summary>
        internal static string DLG_EXPORT_ALREADY_DONE {
            get {
                return ResourceManager.GetString("DLG_EXPORT_ALREADY_DONE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Si sono verificati degli errori durante l&apos;esportazione.
        ///
        ///{0}.
        /// </summary>
        internal static string DLG_EXPORT_ERROR {
            get {
                return ResourceManager.GetString("DLG_EXPORT_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Errore durante la conversione:
        ///la domanda n.{0} è di tipo diverso dal multiple.
        /// </summary>
        internal static string DLG_EXPORT_ERROR_MOODLE_CONV {
            get {
                return ResourceManager.GetString("DLG_EXPORT_ERROR_MOODLE_CONV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a L&apos;esportazione in formato Moodle supporta solo i quiz di tipo multiple (risposta singola o a scelta multipla)!.
        /// </summary>
        internal static string DLG_EXPORT_ERROR_MOODLE_TYPE {
            get {
                return ResourceManager.GetString("DLG_EXPORT_ERROR_MOODLE_TYPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Il quiz è stato convertito con successo.
        /// </summary>
        internal static string DLG_EXPORT_OK {
            get {
                return ResourceManager.GetString("DLG_EXPORT_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Il quiz è stato convertito ma ci sono come minimo 2 in stesso nome di file..
        /// </summary>
        internal static string DLG_EXPORT_OK_WITH_DUPLICATE {
            get {
                return ResourceManager.GetString("DLG_EXPORT_OK_WITH_DUPLICATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Esportazione dei quiz con avvisi.
        /// </summary>
        internal static string DLG_EXPORT_WARNINGS {
            get {
                return ResourceManager.GetString("DLG_EXPORT_WARNINGS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Esportate {0} domande..
        /// </summary>
        internal static string DLG_EXPORTED_NUM_QST {
            get {
                return ResourceManager.GetString("DLG_EXPORTED_NUM_QST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Non è riuscito a convertire nessuna domanda di tipo Multiple da E-Mail (HTML/text/plain)..
        /// </summary>
        internal static string DLG_FAIL_IMPORT_EMAIL {
            get {
                return ResourceManager.GetString("DLG_FAIL_IMPORT_EMAIL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Il file è già esistente nella destinazione.
        /// </summary>
        internal static string DLG_FILE_ALREADY_EXIST {
            get {
                return ResourceManager.GetString("DLG_FILE_ALREADY_EXIST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a JavaScript già presente: {0}
        ///Salta.
        /// </summary>
        internal static string DLG_FILE_JS_LIBRARY_ALREADY_EXIST {
            get {
                return ResourceManager.GetString("DLG_FILE_JS_LIBRARY_ALREADY_EXIST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a La stessa libreria JavaScript potrebbe essere stata inserita..
        /// </summary>
        internal static string DLG_FILE_JS_LIBRARY_MIGHT_EXIST {
            get {
                return ResourceManager.GetString("DLG_FILE_JS_LIBRARY_MIGHT_EXIST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Problemi durante la copia di {0}
        ///
        ///Riprovare.
        /// </summary>
        internal static string DLG_FILE_NOT_COPIED {
            get {
                return ResourceManager.GetString("DLG_FILE_NOT_COPIED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Problemi durante la copia di {0} in {1}.
        ///.
        /// </summary>
        internal static string DLG_FILE_NOT_COPIED_FROM_TO {
            get {
                return ResourceManager.GetString("DLG_FILE_NOT_COPIED_FROM_TO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Impossibile aprire il file indicato.
        /// </summary>
        internal static string DLG_FILE_NOT_FOUND {
            get {
                return ResourceManager.GetString("DLG_FILE_NOT_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Impossibile aprire il file indicato..
        /// </summary>
        internal static string DLG_FILE_NOT_OPENED {
            get {
                return ResourceManager.GetString("DLG_FILE_NOT_OPENED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Cerca.
        /// </summary>
        internal static string DLG_FIND {
            get {
                return ResourceManager.GetString("DLG_FIND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Immagine di dimensione superiore a 256 kb.
        /// </summary>
        internal static string DLG_IMG_SIZE_TOO_BIG {
            get {
                return ResourceManager.GetString("DLG_IMG_SIZE_TOO_BIG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Importa.
        /// </summary>
        internal static string DLG_IMPORT {
            get {
                return ResourceManager.GetString("DLG_IMPORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Errore durante l&apos;importazione.
        ///Tipo di file non riconoscibile..
        /// </summary>
        internal static string DLG_IMPORT_ERROR {
            get {
                return ResourceManager.GetString("DLG_IMPORT_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a L&apos;importazione è avvenuta con successo.
        /// </summary>
        internal static string DLG_IMPORT_OK {
            get {
                return ResourceManager.GetString("DLG_IMPORT_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Importate {0} domande..
        /// </summary>
        internal static string DLG_IMPORTED_NUM_QST {
            get {
                return ResourceManager.GetString("DLG_IMPORTED_NUM_QST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Informazione.
        /// </summary>
        internal static string DLG_INFORMATION {
            get {
                return ResourceManager.GetString("DLG_INFORMATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Inserire la frase da cercare..
        /// </summary>
        internal static string DLG_INSERT_TEXT_TO_FIND {
            get {
                return ResourceManager.GetString("DLG_INSERT_TEXT_TO_FIND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a ATTENZIONE!
        ///ERRORE DI SINTASSI
        ///
        ///Riga: {0}
        ///Col: {1}
        ///Errore: {2}.
        /// </summary>
        internal static string DLG_JAVASCRIPT_SYNTAX_ERROR {
            get {
                return ResourceManager.GetString("DLG_JAVASCRIPT_SYNTAX_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Nessun errore rilevato.
        ///Dimensione: {0} Kb.
        /// </summary>
        internal static string DLG_JAVASCRIPT_SYNTAX_OK {
            get {
                return ResourceManager.GetString("DLG_JAVASCRIPT_SYNTAX_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Il file non è un file di lingua!.
        /// </summary>
        internal static string DLG_LANGUAGE_FILE_NOT_FOUND {
            get {
                return ResourceManager.GetString("DLG_LANGUAGE_FILE_NOT_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Si vuole creare un quiz con layout definito dalle preferenze del Quiz?.
        /// </summary>
        internal static string DLG_LAYOUT_CONFIRM_NEW {
            get {
                return ResourceManager.GetString("DLG_LAYOUT_CONFIRM_NEW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Proseguendo il file corrente verrà sostituito..
        /// </summary>
        internal static string DLG_LAYOUT_CONFIRM_REPLACE {
            get {
                return ResourceManager.GetString("DLG_LAYOUT_CONFIRM_REPLACE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Si desidera ripristinare le impostazioni<br/>ai valori predefiniti?.
        /// </summary>
        internal static string DLG_LAYOUT_CONFIRM_RESTORE_ALL {
            get {
                return ResourceManager.GetString("DLG_LAYOUT_CONFIRM_RESTORE_ALL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Impossibile cancellare il file {0}..
        /// </summary>
        internal static string DLG_LAYOUT_ERROR_DELETE {
            get {
                return ResourceManager.GetString("DLG_LAYOUT_ERROR_DELETE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Impossibile aprire il file {0}.
        /// </summary>
        internal static string DLG_LAYOUT_ERROR_OPENING {
            get {
                return ResourceManager.GetString("DLG_LAYOUT_ERROR_OPENING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Impossibile rinominare il file: .
        /// </summary>
        internal static string DLG_LAYOUT_ERROR_RENAME {
            get {
                return ResourceManager.GetString("DLG_LAYOUT_ERROR_RENAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Si è verificato un errore durante il salvataggio del Layout. {0}.
        /// </summary>
        internal static string DLG_LAYOUT_ERROR_SAVING {
            get {
                return ResourceManager.GetString("DLG_LAYOUT_ERROR_SAVING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Esiste già un file con questo nome: {0}
        ///Cambiare nome..
        /// </summary>
        internal static string DLG_LAYOUT_NAME_ALREADY_EXIST {
            get {
                return ResourceManager.GetString("DLG_LAYOUT_NAME_ALREADY_EXIST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Il layout è stato caricato. {0}.
        /// </summary>
        internal static string DLG_LAYOUT_OPEN_DONE {
            get {
                return ResourceManager.GetString("DLG_LAYOUT_OPEN_DONE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Il layout è stato salvato..
        /// </summary>
        internal static string DLG_LAYOUT_SAVE_DONE {
            get {
                return ResourceManager.GetString("DLG_LAYOUT_SAVE_DONE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Per effettuare questa operazione è necessario creare almeno un quiz..
        /// </summary>
        internal static string DLG_NEED_MAKE_FIRST {
            get {
                return ResourceManager.GetString("DLG_NEED_MAKE_FIRST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Nodejs è stato configurato correntamente!
        ///Elimino i file temporanei..
        /// </summary>
        internal static string DLG_NODEJS_CONFIGURE_SUCCESS {
            get {
                return ResourceManager.GetString("DLG_NODEJS_CONFIGURE_SUCCESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Numero di sostituzioni nel testo: {0}.
        /// </summary>
        internal static string DLG_NUM_OF_REPLACEMENT {
            get {
                return ResourceManager.GetString("DLG_NUM_OF_REPLACEMENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Oggetto già presente {0}
        ///Salta.
        /// </summary>
        internal static string DLG_OBJECT_ALREADY_EXIST {
            get {
                return ResourceManager.GetString("DLG_OBJECT_ALREADY_EXIST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a {0} ({1} byte)
        ///Incorporato nel file.
        /// </summary>
        internal static string DLG_OBJECT_EMBEDDED {
            get {
                return ResourceManager.GetString("DLG_OBJECT_EMBEDDED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Impossibile incorporare il file!
        ///inserire un nome e scegliere il file.
        /// </summary>
        internal static string DLG_OBJECT_MISSING_NAME_OR_FILE {
            get {
                return ResourceManager.GetString("DLG_OBJECT_MISSING_NAME_OR_FILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Impossibile inserire un nuovo nome nella directory dell&apos;oggetto!.
        /// </summary>
        internal static string DLG_OBJECT_NEW_NAME_FAIL {
            get {
                return ResourceManager.GetString("DLG_OBJECT_NEW_NAME_FAIL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Seleziona un allegato.
        /// </summary>
        internal static string DLG_OPEN_ATTACHMENT_FILE {
            get {
                return ResourceManager.GetString("DLG_OPEN_ATTACHMENT_FILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Apri database.
        /// </summary>
        internal static string DLG_OPEN_DB {
            get {
                return ResourceManager.GetString("DLG_OPEN_DB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Il database contiene {0} domande..
        /// </summary>
        internal static string DLG_OPEN_DB_OK {
            get {
                return ResourceManager.GetString("DLG_OPEN_DB_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Apri.
        /// </summary>
        internal static string DLG_OPEN_QUIZ {
            get {
                return ResourceManager.GetString("DLG_OPEN_QUIZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Operazione annullata..
        /// </summary>
        internal static string DLG_OPERATION_WAS_CANCELED {
            get {
                return ResourceManager.GetString("DLG_OPERATION_WAS_CANCELED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Stampa.
        /// </summary>
        internal static string DLG_PRINT {
            get {
                return ResourceManager.GetString("DLG_PRINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a La stampa è stata completata..
        /// </summary>
        internal static string DLG_PRINT_COMPLETED {
            get {
                return ResourceManager.GetString("DLG_PRINT_COMPLETED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Problemi con il driver della stampante..
        /// </summary>
        internal static string DLG_PRINT_ERROR {
            get {
                return ResourceManager.GetString("DLG_PRINT_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Anteprima di stampa.
        /// </summary>
        internal static string DLG_PRINT_PREVIEW {
            get {
                return ResourceManager.GetString("DLG_PRINT_PREVIEW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Nessuna stampante trovata nel sistema..
        /// </summary>
        internal static string DLG_PRINTERS_NOT_FOUND {
            get {
                return ResourceManager.GetString("DLG_PRINTERS_NOT_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Generati {0} files.
        /// </summary>
        internal static string DLG_PUBLISHED_NUM_FILES {
            get {
                return ResourceManager.GetString("DLG_PUBLISHED_NUM_FILES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Note:.
        /// </summary>
        internal static string DLG_QUESTION_REMARK {
            get {
                return ResourceManager.GetString("DLG_QUESTION_REMARK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Errore durante la creazione del database SQLite..
        /// </summary>
        internal static string DLG_QUIZ_CREATE_FAIL {
            get {
                return ResourceManager.GetString("DLG_QUIZ_CREATE_FAIL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Database SQLite creato..
        /// </summary>
        internal static string DLG_QUIZ_CREATE_OK {
            get {
                return ResourceManager.GetString("DLG_QUIZ_CREATE_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Il file non è di versione aggiornata..
        /// </summary>
        internal static string DLG_QUIZ_FILE_OLD_VERSION {
            get {
                return ResourceManager.GetString("DLG_QUIZ_FILE_OLD_VERSION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sostituisci.
        /// </summary>
        internal static string DLG_REPLACE {
            get {
                return ResourceManager.GetString("DLG_REPLACE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Salva con nome.
        /// </summary>
        internal static string DLG_SAVE_AS {
            get {
                return ResourceManager.GetString("DLG_SAVE_AS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Salva quiz con nome.
        /// </summary>
        internal static string DLG_SAVE_AS_QUIZ {
            get {
                return ResourceManager.GetString("DLG_SAVE_AS_QUIZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Salva file di esportazione.
        /// </summary>
        internal static string DLG_SAVE_EXPORT_FILE {
            get {
                return ResourceManager.GetString("DLG_SAVE_EXPORT_FILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Salva il documento con nome.
        /// </summary>
        internal static string DLG_SAVE_HTML_RESULTS {
            get {
                return ResourceManager.GetString("DLG_SAVE_HTML_RESULTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Impostazione layout del quiz.
        /// </summary>
        internal static string DLG_SET_QUIZ_LAYOUT {
            get {
                return ResourceManager.GetString("DLG_SET_QUIZ_LAYOUT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Non è stato trovato il testo..
        /// </summary>
        internal static string DLG_TEXT_NOT_FOUND {
            get {
                return ResourceManager.GetString("DLG_TEXT_NOT_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Nuovo browser web trovato.
        ///Salvare l&apos;impostazione per poterlo usare.
        ///(Menu &quot;Strumenti&quot; &gt; &quot;Preferenze&quot;).
        /// </summary>
        internal static string DLG_TROVATI_NUOVI_BROSWER {
            get {
                return ResourceManager.GetString("DLG_TROVATI_NUOVI_BROSWER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Attendere il termine del processo in corso.
        /// </summary>
        internal static string DLG_WAIT_PROCESS {
            get {
                return ResourceManager.GetString("DLG_WAIT_PROCESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Attenzione.
        /// </summary>
        internal static string DLG_WARNING {
            get {
                return ResourceManager.GetString("DLG_WARNING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Non è possibile escludere tutte le domande!
        ///Almeno una deve rimanere inclusa..
        /// </summary>
        internal static string ERR_AT_LEAST_ONE_INCLUDED {
            get {
                return ResourceManager.GetString("ERR_AT_LEAST_ONE_INCLUDED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Lo stesso percorso di eseguibile è già stato usato per un altro browser!.
        /// </summary>
        internal static string ERR_BROWSER_DUPLICATED {
            get {
                return ResourceManager.GetString("ERR_BROWSER_DUPLICATED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Lo stesso nome di browser è già stato usato!.
        /// </summary>
        internal static string ERR_BROWSER_NAME_DUPLICATED {
            get {
                return ResourceManager.GetString("ERR_BROWSER_NAME_DUPLICATED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Il file indicato non è un eseguibile di altri browser!.
        /// </summary>
        internal static string ERR_BROWSER_NOT_FOUND {
            get {
                return ResourceManager.GetString("ERR_BROWSER_NOT_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Una sezione o una categoria con questo testo: &apos;{0}&apos; esiste già..
        /// </summary>
        internal static string ERR_CATEGORY_ALREADY_EXIST {
            get {
                return ResourceManager.GetString("ERR_CATEGORY_ALREADY_EXIST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Errore nella codifica mp3 {0}
        ///Continuare??.
        /// </summary>
        internal static string ERR_CONVERT_MP3 {
            get {
                return ResourceManager.GetString("ERR_CONVERT_MP3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Il file è criptato..
        /// </summary>
        internal static string ERR_CRYPTED_FILE {
            get {
                return ResourceManager.GetString("ERR_CRYPTED_FILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Il nome custom non è stato trovato sul file QuizFaber! Creare un nuovo oggetto di questo tipo.
        /// </summary>
        internal static string ERR_CUSTOM_NAME_NOT_FOUND {
            get {
                return ResourceManager.GetString("ERR_CUSTOM_NAME_NOT_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Database non configurato!.
        /// </summary>
        internal static string ERR_DATABASE_NOT_CONFIGURED {
            get {
                return ResourceManager.GetString("ERR_DATABASE_NOT_CONFIGURED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Il percorso è esterno a quello del Quiz!
        ///Impossibile salvare all&apos;esterno.
        /// </summary>
        internal static string ERR_DATABASE_PATH_INVALID {
            get {
                return ResourceManager.GetString("ERR_DATABASE_PATH_INVALID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Layout predefinito non trovato!.
        /// </summary>
        internal static string ERR_DEFAULT_LAYOUT_NOT_FOUND {
            get {
                return ResourceManager.GetString("ERR_DEFAULT_LAYOUT_NOT_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Errore durante la creazione della directory!.
        /// </summary>
        internal static string ERR_DIR_CREATE {
            get {
                return ResourceManager.GetString("ERR_DIR_CREATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Nessuna domanda e/o risposta è stata inserita..
        /// </summary>
        internal static string ERR_EMPTY_FIELD {
            get {
                return ResourceManager.GetString("ERR_EMPTY_FIELD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Nessuna password è stata memorizzata!.
        /// </summary>
        internal static string ERR_EMPTY_PASSWORD {
            get {
                return ResourceManager.GetString("ERR_EMPTY_PASSWORD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Non è stato possibile aprire il file indicato.
        /// </summary>
        internal static string ERR_FILE_NOT_OPENED {
            get {
                return ResourceManager.GetString("ERR_FILE_NOT_OPENED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a HTML non ancora creato.
        /// </summary>
        internal static string ERR_HTML_NO_MAKE {
            get {
                return ResourceManager.GetString("ERR_HTML_NO_MAKE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Il nome path inserito non è valido..
        /// </summary>
        internal static string ERR_HTML_NO_VALID_NAME {
            get {
                return ResourceManager.GetString("ERR_HTML_NO_VALID_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Ci deve ancora essere il controllo HTTPd..
        /// </summary>
        internal static string ERR_HTTPD_NOT_CLOSED {
            get {
                return ResourceManager.GetString("ERR_HTTPD_NOT_CLOSED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Il server html è stato spento.
        ///Indicare i parametri corretti e premere nuovamente il pulsante stop..
        /// </summary>
        internal static string ERR_HTTPD_NOT_STARTED {
            get {
                return ResourceManager.GetString("ERR_HTTPD_NOT_STARTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Il server html non è stato ancora attivato con il tasto &apos;START&apos;.
        ///
        ///Indicare i parametri corretti e premere il tasto start..
        /// </summary>
        internal static string ERR_HTTPD_NOT_STOPPED {
            get {
                return ResourceManager.GetString("ERR_HTTPD_NOT_STOPPED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Non è stato possibile aprire nel browser la pagina dei risultati..
        /// </summary>
        internal static string ERR_HTTPD_RESULTS_NOT_OPENED {
            get {
                return ResourceManager.GetString("ERR_HTTPD_RESULTS_NOT_OPENED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Non è possibile raggiungere il server html..
        /// </summary>
        internal static string ERR_HTTPD_UNREACHABLE {
            get {
                return ResourceManager.GetString("ERR_HTTPD_UNREACHABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Non è possibile inserire un&apos;immagine più grande di 2 MB..
        /// </summary>
        internal static string ERR_IMAGE_TOO_BIG {
            get {
                return ResourceManager.GetString("ERR_IMAGE_TOO_BIG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Il file log di importazione è corrotto!.
        /// </summary>
        internal static string ERR_IMPORT_LOG_FILE {
            get {
                return ResourceManager.GetString("ERR_IMPORT_LOG_FILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a e-mail non valida !.
        /// </summary>
        internal static string ERR_INVALID_EMAIL {
            get {
                return ResourceManager.GetString("ERR_INVALID_EMAIL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Il nome di file indicato non è valido!.
        /// </summary>
        internal static string ERR_INVALID_FILENAME {
            get {
                return ResourceManager.GetString("ERR_INVALID_FILENAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Numero di porta non valido !.
        /// </summary>
        internal static string ERR_INVALID_PORT {
            get {
                return ResourceManager.GetString("ERR_INVALID_PORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a url non valida !.
        /// </summary>
        internal static string ERR_INVALID_URL {
            get {
                return ResourceManager.GetString("ERR_INVALID_URL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Nessuna lingua è stata inserita!.
        /// </summary>
        internal static string ERR_LANGUAGE_NOT_SET {
            get {
                return ResourceManager.GetString("ERR_LANGUAGE_NOT_SET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Il nuovo database MariaDB è vuoto e non configurato!
        ///Non viene configurato..
        /// </summary>
        internal static string ERR_MARIADB_NOT_CONFIGURATED {
            get {
                return ResourceManager.GetString("ERR_MARIADB_NOT_CONFIGURATED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Dal valore minimo (escluso) al valore massimo (incluso)..
        /// </summary>
        internal static string ERR_MIN_MAX_VOTO {
            get {
                return ResourceManager.GetString("ERR_MIN_MAX_VOTO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Non è possibile aggiornare il programma..
        ///Connessione internet mancante..
        /// </summary>
        internal static string ERR_NO_INTERNET_CONNECTION {
            get {
                return ResourceManager.GetString("ERR_NO_INTERNET_CONNECTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Nodejs non configurato!.
        /// </summary>
        internal static string ERR_NODEJS_NOT_CONFIGURED {
            get {
                return ResourceManager.GetString("ERR_NODEJS_NOT_CONFIGURED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Impossibile controllare la sintassi dello javascript!
        ///Nodejs non installato.
        /// </summary>
        internal static string ERR_NODEJS_NOT_INSTALLED {
            get {
                return ResourceManager.GetString("ERR_NODEJS_NOT_INSTALLED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Errore nel file di lingua.
        /// </summary>
        internal static string ERR_PARSING_LANG_FILE {
            get {
                return ResourceManager.GetString("ERR_PARSING_LANG_FILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Le due password non corrispondono! Immettere correttamente la stessa password per due volte.
        /// </summary>
        internal static string ERR_PASSWORD_MISMATCH {
            get {
                return ResourceManager.GetString("ERR_PASSWORD_MISMATCH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Il quiz obbliga la compilazione dei dati utente. Indicare la password per leggerli..
        /// </summary>
        internal static string ERR_PASSWORD_NON_INSERITA_IN_LETTURA {
            get {
                return ResourceManager.GetString("ERR_PASSWORD_NON_INSERITA_IN_LETTURA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a L&apos;archivio dei risultati è obbligatorio!. Indicare la password per salvare i dati..
        /// </summary>
        internal static string ERR_PASSWORD_NON_INSERITA_IN_SCRITTURA {
            get {
                return ResourceManager.GetString("ERR_PASSWORD_NON_INSERITA_IN_SCRITTURA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Porta già in uso !. Scegliere un numero diverso.
        /// </summary>
        internal static string ERR_PORT_ALREADY_USED {
            get {
                return ResourceManager.GetString("ERR_PORT_ALREADY_USED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Contiene caratteri non ammessi!
        ///Password non valida..
        /// </summary>
        internal static string ERR_PWD_INVALID_CHAR {
            get {
                return ResourceManager.GetString("ERR_PWD_INVALID_CHAR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a La password non può essere vuota..
        /// </summary>
        internal static string ERR_PWD_NULL {
            get {
                return ResourceManager.GetString("ERR_PWD_NULL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Troppo corto!
        ///Lunghezza minima 5 caratteri..
        /// </summary>
        internal static string ERR_PWD_TOO_SHORT {
            get {
                return ResourceManager.GetString("ERR_PWD_TOO_SHORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Il programma Qmake.exe ha dato errore. Riprovare con un&apos;altra chiave di codice.
        /// </summary>
        internal static string ERR_QMAKE_INTERNAL_ERROR {
            get {
                return ResourceManager.GetString("ERR_QMAKE_INTERNAL_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a La diapositiva con questo nome già esiste.
        ///Inserire un nome diverso..
        /// </summary>
        internal static string ERR_SLIDE_ALREADY_EXIST {
            get {
                return ResourceManager.GetString("ERR_SLIDE_ALREADY_EXIST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a File di quiz non riconosciuto!.
        /// </summary>
        internal static string ERR_UNKNOWN_QUIZ_FILE_EXTENSION {
            get {
                return ResourceManager.GetString("ERR_UNKNOWN_QUIZ_FILE_EXTENSION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Errore durante la scrittura nel registro di Windows..
        /// </summary>
        internal static string ERR_WRITE_REGISTRY {
            get {
                return ResourceManager.GetString("ERR_WRITE_REGISTRY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Segmento {0}
        ///{1}.
        /// </summary>
        internal static string EX_PARSE_QZ_ERROR {
            get {
                return ResourceManager.GetString("EX_PARSE_QZ_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Durata quiz in secondi. 0 = senza limite&quot;.
        /// </summary>
        internal static string EXP_DURATA_QUIZ {
            get {
                return ResourceManager.GetString("EXP_DURATA_QUIZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Inserire il voto più basso; esempio: 6.
        /// </summary>
        internal static string EXP_INTERVALLO_VOTO {
            get {
                return ResourceManager.GetString("EXP_INTERVALLO_VOTO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a HINT.
        /// </summary>
        internal static string HINT {
            get {
                return ResourceManager.GetString("HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Risposta.
        /// </summary>
        internal static string LABEL_AFFERMAZIONE {
            get {
                return ResourceManager.GetString("LABEL_AFFERMAZIONE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Risposte:  .
        /// </summary>
        internal static string Label_AnswerNode {
            get {
                return ResourceManager.GetString("Label_AnswerNode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Associazione elementi.
        /// </summary>
        internal static string LABEL_ASSOCIAZIONE_PAROLE {
            get {
                return ResourceManager.GetString("LABEL_ASSOCIAZIONE_PAROLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Categoria.
        /// </summary>
        internal static string LABEL_CATEGORY {
            get {
                return ResourceManager.GetString("LABEL_CATEGORY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Immagine Custom.
        /// </summary>
        internal static string LABEL_CUSTOM_QUESTION {
            get {
                return ResourceManager.GetString("LABEL_CUSTOM_QUESTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Domanda.
        /// </summary>
        internal static string LABEL_DOMANDA {
            get {
                return ResourceManager.GetString("LABEL_DOMANDA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Donation for QuizFaber: .
        /// </summary>
        internal static string LABEL_DONATION_FOR_QF {
            get {
                return ResourceManager.GetString("LABEL_DONATION_FOR_QF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Fine.
        /// </summary>
        internal static string LABEL_FINE {
            get {
                return ResourceManager.GetString("LABEL_FINE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Frase con parole omesse.
        /// </summary>
        internal static string LABEL_FRASE_PAROLE_OMESSE {
            get {
                return ResourceManager.GetString("LABEL_FRASE_PAROLE_OMESSE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Align.
        /// </summary>
        internal static string LABEL_HTMLTAG_ALIGN {
            get {
                return ResourceManager.GetString("LABEL_HTMLTAG_ALIGN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Alt.
        /// </summary>
        internal static string LABEL_HTMLTAG_ALT {
            get {
                return ResourceManager.GetString("LABEL_HTMLTAG_ALT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Clear.
        /// </summary>
        internal static string LABEL_HTMLTAG_CLEAR {
            get {
                return ResourceManager.GetString("LABEL_HTMLTAG_CLEAR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Height.
        /// </summary>
        internal static string LABEL_HTMLTAG_HEIGHT {
            get {
                return ResourceManager.GetString("LABEL_HTMLTAG_HEIGHT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Hspace.
        /// </summary>
        internal static string LABEL_HTMLTAG_HSPACE {
            get {
                return ResourceManager.GetString("LABEL_HTMLTAG_HSPACE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Extra.
        /// </summary>
        internal static string LABEL_HTMLTAG_OTHERSPARAMS {
            get {
                return ResourceManager.GetString("LABEL_HTMLTAG_OTHERSPARAMS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Vspace.
        /// </summary>
        internal static string LABEL_HTMLTAG_VSPACE {
            get {
                return ResourceManager.GetString("LABEL_HTMLTAG_VSPACE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Width.
        /// </summary>
        internal static string LABEL_HTMLTAG_WIDTH {
            get {
                return ResourceManager.GetString("LABEL_HTMLTAG_WIDTH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Licenza.
        /// </summary>
        internal static string LABEL_LICENCE {
            get {
                return ResourceManager.GetString("LABEL_LICENCE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Versione Mono.
        /// </summary>
        internal static string LABEL_MONO_VERSION {
            get {
                return ResourceManager.GetString("LABEL_MONO_VERSION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Nome.
        /// </summary>
        internal static string LABEL_NAME {
            get {
                return ResourceManager.GetString("LABEL_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a noname.
        /// </summary>
        internal static string LABEL_NONAME {
            get {
                return ResourceManager.GetString("LABEL_NONAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Precedente.
        /// </summary>
        internal static string LABEL_PRECEDENTE {
            get {
                return ResourceManager.GetString("LABEL_PRECEDENTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Domande:.
        /// </summary>
        internal static string Label_QuestionNode {
            get {
                return ResourceManager.GetString("Label_QuestionNode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Versione RD.
        /// </summary>
        internal static string LABEL_RD_VERSION {
            get {
                return ResourceManager.GetString("LABEL_RD_VERSION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Risposta.
        /// </summary>
        internal static string LABEL_RISPOSTA {
            get {
                return ResourceManager.GetString("LABEL_RISPOSTA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Risposta aperta.
        /// </summary>
        internal static string LABEL_RISPOSTA_APERTA {
            get {
                return ResourceManager.GetString("LABEL_RISPOSTA_APERTA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Successivo.
        /// </summary>
        internal static string LABEL_SUCCESSIVO {
            get {
                return ResourceManager.GetString("LABEL_SUCCESSIVO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Numero tentativi.
        /// </summary>
        internal static string LABEL_WEIGHT {
            get {
                return ResourceManager.GetString("LABEL_WEIGHT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Risposta sbagliata : &quot;{0}&quot;
        ///
        ///Risposta corretta : &quot;{1}&quot;.
        /// </summary>
        internal static string LABEL_WRONG {
            get {
                return ResourceManager.GetString("LABEL_WRONG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Questo pulsante permette di inserire il tag img (max {0} caratteri).
        /// </summary>
        internal static string MSG_MAX_CHARACTERS {
            get {
                return ResourceManager.GetString("MSG_MAX_CHARACTERS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Encoding {0}
        ///Header non riconosciuto!.
        /// </summary>
        internal static string MSG_QZ_HEADER_UNKNOWN {
            get {
                return ResourceManager.GetString("MSG_QZ_HEADER_UNKNOWN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a File di versione {0}
        ///Non riconosciuto!.
        /// </summary>
        internal static string MSG_QZ_OLD_VERS {
            get {
                return ResourceManager.GetString("MSG_QZ_OLD_VERS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Nuovo Layout.
        /// </summary>
        internal static string NEW_LAYOUT {
            get {
                return ResourceManager.GetString("NEW_LAYOUT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Annotazioni utente.
        /// </summary>
        internal static string REMARK {
            get {
                return ResourceManager.GetString("REMARK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Controllo aggiornamenti.
        /// </summary>
        internal static string STATUS_CHECK_NEW_VERSION {
            get {
                return ResourceManager.GetString("STATUS_CHECK_NEW_VERSION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Chiusura database quiz.
        /// </summary>
        internal static string STATUS_CLOSE_DB_QUIZ {
            get {
                return ResourceManager.GetString("STATUS_CLOSE_DB_QUIZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Chiusura quiz.
        /// </summary>
        internal static string STATUS_CLOSE_QUIZ {
            get {
                return ResourceManager.GetString("STATUS_CLOSE_QUIZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Connessione web server in corso.
        /// </summary>
        internal static string STATUS_CONNECTING_WEB_SERVER {
            get {
                return ResourceManager.GetString("STATUS_CONNECTING_WEB_SERVER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Creazione html quiz.
        /// </summary>
        internal static string STATUS_CREATE_HTML {
            get {
                return ResourceManager.GetString("STATUS_CREATE_HTML", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Creazione nuovo quiz.
        /// </summary>
        internal static string STATUS_CREATE_NEW_QUIZ {
            get {
                return ResourceManager.GetString("STATUS_CREATE_NEW_QUIZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Database: servizio in esecuzione.
        /// </summary>
        internal static string STATUS_DB_SERVICE_RUNNING {
            get {
                return ResourceManager.GetString("STATUS_DB_SERVICE_RUNNING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Database: spento.
        /// </summary>
        internal static string STATUS_DB_SERVICE_STOPPED {
            get {
                return ResourceManager.GetString("STATUS_DB_SERVICE_STOPPED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Download in corso.
        /// </summary>
        internal static string STATUS_DOWNLOADING {
            get {
                return ResourceManager.GetString("STATUS_DOWNLOADING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Esportazione quiz.
        /// </summary>
        internal static string STATUS_EXPORT_QUIZ {
            get {
                return ResourceManager.GetString("STATUS_EXPORT_QUIZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Server http: attivo.
        /// </summary>
        internal static string STATUS_HTTPD_SERVER_RUNNING {
            get {
                return ResourceManager.GetString("STATUS_HTTPD_SERVER_RUNNING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Server http: spento.
        /// </summary>
        internal static string STATUS_HTTPD_SERVER_STOPPED {
            get {
                return ResourceManager.GetString("STATUS_HTTPD_SERVER_STOPPED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Importazione quiz.
        /// </summary>
        internal static string STATUS_IMPORT_QUIZ {
            get {
                return ResourceManager.GetString("STATUS_IMPORT_QUIZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Caricamento quiz in corso.
        /// </summary>
        internal static string STATUS_LOAD_QUIZ {
            get {
                return ResourceManager.GetString("STATUS_LOAD_QUIZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Apertura database quiz.
        /// </summary>
        internal static string STATUS_OPEN_DB_QUIZ {
            get {
                return ResourceManager.GetString("STATUS_OPEN_DB_QUIZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Pubblicazione html.
        /// </summary>
        internal static string STATUS_PUBLISH_HTML {
            get {
                return ResourceManager.GetString("STATUS_PUBLISH_HTML", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Salvataggio quiz in corso.
        /// </summary>
        internal static string STATUS_SAVE_QUIZ {
            get {
                return ResourceManager.GetString("STATUS_SAVE_QUIZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Copia di {0} ({1} byte) in corso....
        /// </summary>
        internal static string STR_COPYING {
            get {
                return ResourceManager.GetString("STR_COPYING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Dopo domanda/e/Url:.
        /// </summary>
        internal static string TEXT_AFTER_QUEST {
            get {
                return ResourceManager.GetString("TEXT_AFTER_QUEST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Prima delle domanda/e/Url:.
        /// </summary>
        internal static string TEXT_BEFORE_QUEST {
            get {
                return ResourceManager.GetString("TEXT_BEFORE_QUEST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Titolo.
        /// </summary>
        internal static string TITLE {
            get {
                return ResourceManager.GetString("TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Commento Finale.
        /// </summary>
        internal static string TITLE_COMMENTO_FINALE {
            get {
                return ResourceManager.GetString("TITLE_COMMENTO_FINALE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Note.
        /// </summary>
        internal static string TITLE_EPILOGUE {
            get {
                return ResourceManager.GetString("TITLE_EPILOGUE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Introduzione.
        /// </summary>
        internal static string TITLE_INTRODUCTION {
            get {
                return ResourceManager.GetString("TITLE_INTRODUCTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Opzioni stile pagina.
        /// </summary>
        internal static string TITLE_STILE_DOCUMENTO {
            get {
                return ResourceManager.GetString("TITLE_STILE_DOCUMENTO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Seleziona immagine dal disco ed inserisci la TAG img.
        /// </summary>
        internal static string Tooltip_btnAnsImage {
            get {
                return ResourceManager.GetString("Tooltip_btnAnsImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Inserisci audio o video nella risposta.
        /// </summary>
        internal static string Tooltip_btnAnsMedia {
            get {
                return ResourceManager.GetString("Tooltip_btnAnsMedia", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Opzioni dell&apos;immagine da inserire o audio/video.
        /// </summary>
        internal static string Tooltip_btnAnsProperty {
            get {
                return ResourceManager.GetString("Tooltip_btnAnsProperty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Seleziona immagine dal disco ed inserisci la TAG img.
        /// </summary>
        internal static string Tooltip_btnQstImage {
            get {
                return ResourceManager.GetString("Tooltip_btnQstImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Inserisci audio o video nella domanda.
        /// </summary>
        internal static string Tooltip_btnQstMedia {
            get {
                return ResourceManager.GetString("Tooltip_btnQstMedia", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Opzioni dell&apos;immagine da inserire o lettore multimediale.
        /// </summary>
        internal static string Tooltip_btnQuestProperty {
            get {
                return ResourceManager.GetString("Tooltip_btnQuestProperty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Inserisci tag img.
        /// </summary>
        internal static string TOOLTIP_INSERT_IMAGE {
            get {
                return ResourceManager.GetString("TOOLTIP_INSERT_IMAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a || = Escludi dal Quiz.
        /// </summary>
        internal static string Tooltip_pbExcluded {
            get {
                return ResourceManager.GetString("Tooltip_pbExcluded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Vero o Falso.
        /// </summary>
        internal static string TOOLTIP_QST_BOOLEANANS {
            get {
                return ResourceManager.GetString("TOOLTIP_QST_BOOLEANANS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Personalizzata.
        /// </summary>
        internal static string TOOLTIP_QST_CUSTOM {
            get {
                return ResourceManager.GetString("TOOLTIP_QST_CUSTOM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Fill-gaps.
        /// </summary>
        internal static string TOOLTIP_QST_FILLGAPS {
            get {
                return ResourceManager.GetString("TOOLTIP_QST_FILLGAPS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Abbinamento.
        /// </summary>
        internal static string TOOLTIP_QST_MATCHING {
            get {
                return ResourceManager.GetString("TOOLTIP_QST_MATCHING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Risposta multipla.
        /// </summary>
        internal static string TOOLTIP_QST_MULTIANS {
            get {
                return ResourceManager.GetString("TOOLTIP_QST_MULTIANS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Domanda aperta.
        /// </summary>
        internal static string TOOLTIP_QST_OPENANS {
            get {
                return ResourceManager.GetString("TOOLTIP_QST_OPENANS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Risposta singola.
        /// </summary>
        internal static string TOOLTIP_QST_SINGLEANS {
            get {
                return ResourceManager.GetString("TOOLTIP_QST_SINGLEANS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Testo libero da inserire.
        /// </summary>
        internal static string TOOLTIP_SUBTYPE_FILLGAP_CASELLA_VUOTA {
            get {
                return ResourceManager.GetString("TOOLTIP_SUBTYPE_FILLGAP_CASELLA_VUOTA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a La lista di risposte è in ordine alfabetico per facilitare la ricerca della risposta nella lista.
        /// </summary>
        internal static string TOOLTIP_SUBTYPE_FILLGAP_CON_LISTA {
            get {
                return ResourceManager.GetString("TOOLTIP_SUBTYPE_FILLGAP_CON_LISTA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Inserisci testo nelle colonne A e B da associare.
        /// </summary>
        internal static string TOOLTIP_SUBTYPE_MATCHING_BOTH_TEXT {
            get {
                return ResourceManager.GetString("TOOLTIP_SUBTYPE_MATCHING_BOTH_TEXT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Inserisci della colonna A un testo semplice ed inserisci immagini nella colonna B.
        /// </summary>
        internal static string TOOLTIP_SUBTYPE_MATCHING_TEXT_ON_RIGHT {
            get {
                return ResourceManager.GetString("TOOLTIP_SUBTYPE_MATCHING_TEXT_ON_RIGHT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sulle risposte vengono conteggiati i punti solo al termine della prova.
        /// </summary>
        internal static string TOOLTIP_SUBTYPE_MULTIANS_POINT {
            get {
                return ResourceManager.GetString("TOOLTIP_SUBTYPE_MULTIANS_POINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Le risposte multiple vengono mostrate senza punteggi e viene conteggiato il totale.
        /// </summary>
        internal static string TOOLTIP_SUBTYPE_MULTIANS_SIMPLE {
            get {
                return ResourceManager.GetString("TOOLTIP_SUBTYPE_MULTIANS_SIMPLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata con la nota di copyright.
        /// </summary>
        internal static string TXT_COPYRIGHT {
            get {
                return ResourceManager.GetString("TXT_COPYRIGHT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Senza titolo.
        /// </summary>
        internal static string UNTITLED {
            get {
                return ResourceManager.GetString("UNTITLED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Nel file non rimarrà nessuna domanda incluso nel quiz!.
        /// </summary>
        internal static string WARN_ALL_QUESTIONS_EXCLUDED {
            get {
                return ResourceManager.GetString("WARN_ALL_QUESTIONS_EXCLUDED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Su questo sistema operativo è necessario una finestra principale per eseguire la pulizia della cronologia..
        /// </summary>
        internal static string WARN_CLEAR_HISTORY_WITH_NO_FRAME {
            get {
                return ResourceManager.GetString("WARN_CLEAR_HISTORY_WITH_NO_FRAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a ATTENZIONE:
        ///in caso di Patch, sarà possibile utilizzare il CSS, mentre nelle domande/risposte rimarranno
        ///le immagini non compatibili con le e-mail..
        /// </summary>
        internal static string WARN_CONVERT_TO_HTML {
            get {
                return ResourceManager.GetString("WARN_CONVERT_TO_HTML", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a ATTENZIONE:
        ///Convertire domande e risposte in formato rtf?.
        /// </summary>
        internal static string WARN_CONVERT_TO_RTF {
            get {
                return ResourceManager.GetString("WARN_CONVERT_TO_RTF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a ATTENZIONE:
        ///Convertire domande e risposte in formato txt?
        ///Il patch permetterà di usare il CSS.
        ///Le immagini e il testo colorato verranno ignorati..
        /// </summary>
        internal static string WARN_CONVERT_TO_TEXT {
            get {
                return ResourceManager.GetString("WARN_CONVERT_TO_TEXT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Stai cancellando la risposta corretta. Confermi?.
        /// </summary>
        internal static string WARN_DELETING_CORRECT_ANS {
            get {
                return ResourceManager.GetString("WARN_DELETING_CORRECT_ANS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Attenzione: il testo indicato non può essere vuoto..
        /// </summary>
        internal static string WARN_FILLGAP_ANSWER_EMPTY {
            get {
                return ResourceManager.GetString("WARN_FILLGAP_ANSWER_EMPTY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Attenzione: il numero di graffe indicato non è coerente..
        /// </summary>
        internal static string WARN_FILLGAP_ANSWER_MISMATCH_BRACKET {
            get {
                return ResourceManager.GetString("WARN_FILLGAP_ANSWER_MISMATCH_BRACKET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Il file log di importazione non è stato trovato. Le immagini delle risposte potrebbero risultare mancanti! Estrarre nuovamente il file QuizFaber con l&apos;apposito estrattore!.
        /// </summary>
        internal static string WARN_IMPORT_LOG_FILE {
            get {
                return ResourceManager.GetString("WARN_IMPORT_LOG_FILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Nodejs non è installato sul pc! Se si prosegue le registrazioni non saranno compatibili! Scaricare Nodejs e nell&apos;impostazione indicare la posizione dell&apos;eseguibile..
        /// </summary>
        internal static string WARN_INCOMPATIBLE_REGISTRATION_WITHOUT_NODEJS {
            get {
                return ResourceManager.GetString("WARN_INCOMPATIBLE_REGISTRATION_WITHOUT_NODEJS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Il tempo limitato non è compatibile con un numero diverso di tentativi, repetable o auto_complete. Impostare valore &apos;1&apos;..
        /// </summary>
        internal static string WARN_LOCK_RIGHT_ANS_TIMED_QUESTIONS {
            get {
                return ResourceManager.GetString("WARN_LOCK_RIGHT_ANS_TIMED_QUESTIONS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Per vedere le modifiche, ricaricare il quiz..
        /// </summary>
        internal static string WARN_NO_RELOAD_QUIZ {
            get {
                return ResourceManager.GetString("WARN_NO_RELOAD_QUIZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Il tipo di domanda consente una solo risposta corretta. Impostare singola risposta..
        /// </summary>
        internal static string WARN_ONLY_ONE_CORRECT_ANSWER {
            get {
                return ResourceManager.GetString("WARN_ONLY_ONE_CORRECT_ANSWER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Nessuna risposta è stata inserita..
        /// </summary>
        internal static string WARN_QUEST_WITH_NO_ANS {
            get {
                return ResourceManager.GetString("WARN_QUEST_WITH_NO_ANS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Attenzione: una delle risposte è vuota!.
        /// </summary>
        internal static string WARN_TEXT_ANS_EMPTY {
            get {
                return ResourceManager.GetString("WARN_TEXT_ANS_EMPTY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Attenzione: il testo della domanda è vuoto!.
        /// </summary>
        internal static string WARN_TEXT_QUEST_EMPTY {
            get {
                return ResourceManager.GetString("WARN_TEXT_QUEST_EMPTY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Il tempo limitato non è compatibile con l&apos;opzione blocca risposta corretta. Disabilitare una delle due..
        /// </summary>
        internal static string WARN_TIME_QUESTION_WITH_LOCK_RIGHT_ANS {
            get {
                return ResourceManager.GetString("WARN_TIME_QUESTION_WITH_LOCK_RIGHT_ANS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Il titolo è vuoto! Indicare un nome altrimenti mostrerà &apos;senza-titolo-1&apos;.
        /// </summary>
        internal static string WARN_TITLE_EMPTY {
            get {
                return ResourceManager.GetString("WARN_TITLE_EMPTY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Non è presente nessuna risposta corretta! Proseguire potrebbe ottenere errori nel funzionamento della domanda! Premere annulla per correggere l&apos;errore.
        /// </summary>
        internal static string WARN_WITHOUT_CORRECT_ANSWER {
            get {
                return ResourceManager.GetString("WARN_WITHOUT_CORRECT_ANSWER", resourceCulture);
            }
        }
    }
}
