/*
 * Exposes an unmanaged stdcall entry point, through the DllExport attribute, for an installer to
 * call before it installs. The entry point builds a table of localized message strings for the
 * given language. It then checks whether a process named QuizFaber is running and, if so, shows a
 * Retry/Cancel warning box. Returning "OK" lets installation go on, while "ABORT" stops it.
 * InitLanguages must run before WarningQuizFaberRunning, because the latter reads the static
 * translateTable that the former fills.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Collections;
using RGiesecke.DllExport;

namespace QmakeInstall
{
    public class QmakeInstallMain
    {

        private const string QUIZFABER_PROCESS_NAME = "QuizFaber";
        private const string QUESTION_ITA = "Domanda";
        private const string ERROR_ITA = "Errore";
        private const string WARNING_ITA = "Attenzione";
        private const string ERROR_CLOSE_QUIZFABER_ITA = "QuizFaber è ancora aperto. Per procedere con l'installazione, chiuderlo e dopo premere il pulsante \"Riprova\"...";

        private const string QUESTION_ENG = "Question";
        private const string ERROR_ENG = "Error";
        private const string WARNING_ENG = "Warning";
        private const string ERROR_CLOSE_QUIZFABER_ENG = "QuizFaber is still running. To proceed installation, close it and then press the \"Retry\" button...";

        private const string QUESTION_FRA = "Question";
        private const string ERROR_FRA = "Erreur";
        private const string WARNING_FRA = "avertissement";
        private const string ERROR_CLOSE_QUIZFABER_FRA = "QuizFaber fonctionne  toujours. Pour faire l'installation, fermez-le puis appuyer sur le bouton \"Refaire\"...";

        /// <summary>
        /// Maps a language name to a Hashtable of message keys and texts; it is rebuilt from
        /// scratch on every ActionsBeforeInstall call.
        /// </summary>
        private static Hashtable translateTable;

        private static void InitLanguages(string lang)
        {
            translateTable = new Hashtable();

            Hashtable italianHash = new Hashtable();
            italianHash.Add("QUESTION", QUESTION_ITA);
            italianHash.Add("ERROR", ERROR_ITA);
            italianHash.Add("WARNING", WARNING_ITA);
            italianHash.Add("ERROR_CLOSE_QUIZFABER", ERROR_CLOSE_QUIZFABER_ITA);
            translateTable.Add("italian", italianHash);

            Hashtable frenchHash = new Hashtable();
            frenchHash.Add("QUESTION", QUESTION_ENG);
            frenchHash.Add("ERROR", ERROR_FRA);
            frenchHash.Add("WARNING", WARNING_FRA);
            frenchHash.Add("ERROR_CLOSE_QUIZFABER", ERROR_CLOSE_QUIZFABER_FRA);
            translateTable.Add("french", frenchHash);

            Hashtable englishHash = new Hashtable();
            englishHash.Add("QUESTION", QUESTION_ENG);
            englishHash.Add("ERROR", ERROR_ENG);
            englishHash.Add("WARNING", WARNING_ENG);
            englishHash.Add("ERROR_CLOSE_QUIZFABER", ERROR_CLOSE_QUIZFABER_ENG);
            translateTable.Add("english", englishHash);

            // Any other language name gets the English table, so a lookup by lang finds an entry
            // (for example, "german" yields the English texts). The three known names are excluded
            // because adding them again would throw on the duplicate key.
            if ((lang != "english") && (lang != "italian") && (lang != "french"))
                translateTable.Add(lang, englishHash);
        }


        [DllExport(CallingConvention=CallingConvention.StdCall)]
        public static string ActionsBeforeInstall([MarshalAs(UnmanagedType.AnsiBStr)]string lang)
        {
            InitLanguages(lang);

            if (CheckProcessRunning(QUIZFABER_PROCESS_NAME))
            {
                if (!WarningQuizFaberRunning(lang))
                    return "ABORT";

                // Only one retry is offered: this check is final, so pressing Retry without
                // closing QuizFaber gives "ABORT" instead of another prompt.
                if (CheckProcessRunning(QUIZFABER_PROCESS_NAME))
                    return "ABORT";
            }                
            return "OK";
        }


        private static bool WarningQuizFaberRunning(string lang)
        {
            string warning = "";
            string text = "";
            // If lang has no table, the box is shown with an empty caption and text.
            Hashtable h = (Hashtable)translateTable[lang];
            if (h != null)
            {
                warning = (string)h["ERROR"];
                text = (string)h["ERROR_CLOSE_QUIZFABER"];
            }
            // The caption uses the ERROR entry, and the result is true only when the user picks
            // Retry.
            return (MessageBox.Show(text, warning, MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning) == DialogResult.Retry);
        }


        private static bool CheckProcessRunning(string processName)
        {
            Process[] ListaProcessi;
            ListaProcessi = Process.GetProcesses();
            bool Trovato = false;
            foreach (Process p in ListaProcessi)
            {
                try
                {
                    // Both names are lowercased, so matching ignores case. The loop stops at the
                    // first match.
                    if (p.ProcessName.ToLower().Equals(processName.ToLower()))
                    {
                        Trovato = true;
                        break;
                    }
                }
                catch (InvalidOperationException)
                {
                    // processo terminato dopo GetProcesses (con Mono il nome si legge solo ora): non e' QuizFaber in esecuzione
                }
            }
            return Trovato;
        }
    }
}
