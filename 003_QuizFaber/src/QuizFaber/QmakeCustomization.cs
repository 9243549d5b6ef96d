using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;

using QuizFaber.Common;
using QuizFaber.Model.Quiz;
using QuizFaber.Model.Quiz.Options;

using QuizFaber.Utils;

namespace QuizFaber
{
    /// <summary>
    /// Buyer-specific presets. Nothing changes unless the licence is Standard and QUIZFABER_BUYER
    /// is set to BUYER_NORRATOR.
    /// </summary>
    public static class QmakeCustomization
    {
        #region VARIABILI PER QUIZFABER
        public static string BUYER_NORRATOR = "NorraTor Srl";
        public static string BUYER_NORRATOR_SHORT = "norrator";

        public static string QUIZFABER_BUYER = "";
        public static string QUIZFABER_BUYER_SHORT = "";

        public static string FEATURE_POINTS = "Points";
        public static string FEATURE_ADVANCED_OPTIONS = "AdvancedOptions";
        public static string FEATURE_UNIQUE_LANGUAGE = "UniqueLanguage";
        public static string FEATURE_RESULTS_EDITING = "ResultsEditing";
        public static string FEATURE_RESULTS_NO_RESULTS = "ResultsNoResults";
        public static string FEATURE_RESULTS_ANONYMIZE = "ResultsAnonymize";
        public static string FEATURE_HAS_QF_PORTAL = "HasQFPortal";

        /// <summary>
        /// Starts empty, so CheckFeature returns false for every name until
        /// ApplyCustomization(QmakeScenario) replaces this list. The list is static, so once
        /// replaced it stays that way for the whole process.
        /// </summary>
        private static string[] QUIZFABER_FEATURES = new string[] { };

        /// <summary>
        /// Overwrites the scenario's quiz, report, layout and Excel settings with fixed values. It
        /// must run before any CheckFeature call, because it is the only place that fills the
        /// feature list.
        /// </summary>
        public static void ApplyCustomization(QmakeScenario scenario)
        {
            if (Constants.QUIZFABER_LICENCE == TypeOfLicence.Standard)
            {
                if (QUIZFABER_BUYER == BUYER_NORRATOR)
                {
                    // Voglio sovrascrivere alcuni parametri "fissi" per Norrator, impostando le funzionalità di maggiore utilità per questo account come base
                    QUIZFABER_FEATURES = new string[] {
                    FEATURE_POINTS, FEATURE_ADVANCED_OPTIONS, FEATURE_UNIQUE_LANGUAGE, FEATURE_RESULTS_EDITING, FEATURE_RESULTS_ANONYMIZE, FEATURE_HAS_QF_PORTAL};
                    scenario.Report.ReportOptions.Anonymize = true;

                    // mostra la card focalizzata
                    scenario.Quiz.Options.Questions.QuestSlide = false;
                    // mostra la lista delle domande a lato
                    scenario.Quiz.Options.Questions.ShowListQuestToAnswer = true;
                    // abilita il popup conferma risposta aperta
                    scenario.Quiz.Options.Questions.AskConfirmOkOpenAnswer = true;
                    // abilita il pulsante di cancellazione di una domanda
                    scenario.Quiz.Options.Questions.ShowClearQuestionButton = true;
                    // blocca la domanda dopo aver confermato la risposta
                    scenario.Quiz.Options.Questions.LockQuestionAfterConfirm = true;
                    // abilita il backup della risposta aperta
                    scenario.Quiz.Options.Questions.BackupOpenAnsText = true;
                    // imposta il numero delle righe della risposta aperta
                    scenario.Quiz.Options.Questions.NumOfRowsOpenAnswer = 33;

                    // mostra la scelta del nome
                    scenario.Quiz.Options.Customer.AskName = QmakeAskToCustomerType.CnNameReq;
                    // toglie il link di registrazione
                    scenario.Quiz.Options.Customer.AddSelfRegistrationLink = false;
                    // richiede un login oltre alla email per Admin e Customer
                    scenario.Quiz.Options.Customer.AskLoginInsteadOfEmail = true;
                    // se lo user ha effettuato già il login non chiede di nuovo l'email
                    scenario.Quiz.Options.Customer.AuthenticateFromUrlParams = true;

                    // non legge la risposta
                    scenario.Quiz.Options.SilentAns = true;
                    scenario.Quiz.Options.HideStatusBar = true;

                    // aggiunge il button Termina e consegna
                    scenario.Quiz.Options.QuizRetire = true;
                    // calcolo i punti quando eseguo il retire
                    scenario.Quiz.Options.Report.ValuateOnRetire = true;
                    // se valuta alla consegna lascia le domande vuote se non ha risposte ...
                    scenario.Quiz.Options.Report.HideRowQuestionsNotValuated = true;
                    // i punti
                    scenario.Quiz.Options.Report.ShowMark = false;
                    // Results are reported as points with point icons, and the mark is hidden.
                    scenario.Quiz.Options.Report.ShowPoints = true;
                    scenario.Quiz.Options.Report.TypeOfIcons = QmakeReportIconGroupType.ReportIconPoints;
                    scenario.Quiz.Options.Report.HideRevision = true;
                    scenario.Quiz.Options.FinalAction.IncludeRepeatButton = false;
                    // Repeating is turned off in two ways: the repeat button is removed and the
                    // repeat mode is set to none.
                    scenario.Quiz.Options.FinalAction.RepeatMode = QmakeQuizRepeatMode.QRepeatNone;
                    scenario.Quiz.Options.FinalAction.IncludePrintBtn = false;

                    scenario.Quiz.Options.Report.ReportNotation = QmakeReportNotationType.ReportNotEffort;
                    // indica correttezza e punteggio solo della risposta selezionata
                    scenario.Quiz.Options.Report.IndicateOnlySelectedAnswer = true;

                    scenario.Quiz.Options.UseInternalLibrary = true;

                    //Inseriamo l'immagine di Norrator di default come background del quiz                    
                    var imagesFolder = Path.Combine(WinUtility.GetExecutablePath(), "images");
                    scenario.Layout.Jumbotron.BackgroundFilename = Path.Combine(imagesFolder, "background.jpg");
                    scenario.Layout.Jumbotron.LogoFilename = Path.Combine(imagesFolder, "logo.png");
                    // Logo size is 152 wide by 139 high.
                    scenario.Layout.Jumbotron.LogoHeight = 139;
                    scenario.Layout.Jumbotron.LogoWidth = 152;

                    // The default line height is switched off so that the fixed LineHeight of 30
                    // applies to open answers.
                    scenario.Layout.OpenAnsTextFormat.IsDefLineHeight = false;
                    scenario.Layout.OpenAnsTextFormat.LineHeight = 30;

                    // Fixed Excel import layout. These row and column numbers must match the
                    // spreadsheets used with this preset.
                    scenario.ExcelParams.SheetName = "quest";
                    scenario.ExcelParams.HeaderRowNum = 1;
                    scenario.ExcelParams.QuestionColumn = 5;
                    scenario.ExcelParams.QuestionRowDistance = 1;
                    scenario.ExcelParams.FirstAnswerColumn = 1;
                    scenario.ExcelParams.FirstAnswerRow = 0;
                    scenario.ExcelParams.OthersAnswerColumn = 1;
                    scenario.ExcelParams.OthersAnswerRow = 0;
                    scenario.ExcelParams.IsCorrectAnswerFirstAns = true;
                    scenario.ExcelParams.CategoryColumn = 6;

                    scenario.QuizParams.UseSessionStorage = false;
                    // Passed through as one raw attribute string: SameSite strict, path at the
                    // site root.
                    scenario.QuizParams.CookieAttributes = "samesite=strict; path=/";
                }
            }
        }

        /// <summary>
        /// Changes labels only in the Italian table. If no language has the code "it", nothing is
        /// changed.
        /// </summary>
        public static void ApplyCustomization(QmakeQuizParams quizParams)
        {
            if (Constants.QUIZFABER_LICENCE == TypeOfLicence.Standard)
            {
                if (QUIZFABER_BUYER == BUYER_NORRATOR)
                {
                    var italian = quizParams.Languages.FirstOrDefault(l => l.Code == "it");
                    if (italian != null)
                    {
                        italian.Table["LABEL_ABANDON"] = "Termina e consegna";
                        italian.Table["LABEL_ARE_YOU_SURE_TO_ABANDON"] = "Sei sicuro di voler consegnare?";
                    }
                }
            }
        }

        /// <summary>
        /// Exact, case-sensitive match against the current feature list. A null or unknown name
        /// gives false.
        /// </summary>
        public static bool CheckFeature(string featureName)
        {
            return QUIZFABER_FEATURES.FirstOrDefault(f => f.Equals(featureName)) != null;
        }

        #endregion
    }
}
