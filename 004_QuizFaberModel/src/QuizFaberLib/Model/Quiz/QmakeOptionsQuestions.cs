/*
 * Holds the question-behaviour settings of a quiz: sliding between questions, confirmation and
 * verify buttons, locking of answers and a required-answer flag, along with button captions. The
 * constructor sets defaults: sliding on, confirmation of each question on, captions taken from
 * Italian string constants, and the unique button placed at the top. Properties are plain get/set
 * wrappers with no validation, and Clone produces a field-by-field copy.
 */
using System;

namespace QuizFaber.Model.Quiz
{
    public class QmakeOptionsQuestions : ICloneable
    {
        /// <summary>
        /// Default captions for the verify button and its explanatory label. They are only initial
        /// values, so callers can overwrite them through VerifyButtonText and VerifyLabel.
        /// </summary>
        private const string STR_VERIFY = "Verifica";
        private const string STR_PRESS_VERIFY = "Al termine del quiz premi il pulsante 'VERIFICA' qui' a fianco";

        private bool questSlide;
        private bool noButtonConfirm;
        private bool lockRightAns;
        private bool confirmEachQst;
        private bool qstBorder;
        private string okButtonText;
        private string verifyButtonText;
        private string verifyLabel;
        private QmakePositionType   uniqueButtonPosition;   //Nuova opzione che indica se il pulsante unico sia attivo.        
        private bool lockMatchingLeftCol;
        private bool pauseQuestSlide;
        private bool needAnswer;

        public QmakeOptionsQuestions()
        {
            // Sliding is on by default while its pause variant is off, so the two flags are stored
            // independently and may both be true.
            questSlide = true;
            pauseQuestSlide = false;
            needAnswer = false;
            noButtonConfirm = false;
            lockRightAns = false;
            confirmEachQst = true;
            qstBorder = false;
            // The OK caption default is a literal rather than a constant, unlike the two verify
            // texts.
            okButtonText = "OK";
            verifyButtonText = STR_VERIFY;
            verifyLabel = STR_PRESS_VERIFY;
            uniqueButtonPosition = QmakePositionType.TOP;
            lockMatchingLeftCol = false;
        }

        #region Properties

        public bool QuestSlide
        {
            get { return questSlide; }
            set { questSlide = value; }
        }

        public bool NoButtonConfirm
        {
            get { return noButtonConfirm; }
            set { noButtonConfirm = value; }
        }

        public bool LockRightAns
        {
            get { return lockRightAns; }
            set { lockRightAns = value; }
        }

        public bool ConfirmEachQst
        {
            get { return confirmEachQst; }
            set { confirmEachQst = value; }
        }

        public bool QstBorder
        {
            get { return qstBorder; }
            set { qstBorder = value; }
        }

        public string OkButtonText
        {
            get { return okButtonText; }
            set { okButtonText = value; }
        }

        public string VerifyButtonText
        {
            get { return verifyButtonText; }
            set { verifyButtonText = value; }
        }

        public string VerifyLabel
        {
            get { return verifyLabel; }
            set { verifyLabel = value; }
        }

        public QmakePositionType UniqueButtonPosition
        {
            get { return uniqueButtonPosition; }
            set { uniqueButtonPosition = value; }
        }

        public bool LockMatchingLeftCol
        {
            get { return lockMatchingLeftCol; }
            set { lockMatchingLeftCol = value; }
        }

        public bool PauseQuestSlide
        {
            get { return pauseQuestSlide; }
            set { pauseQuestSlide = value; }
        }        
        
        public bool NeedAnswer
        {
            get { return needAnswer; }
            set { needAnswer = value; }
        }
        #endregion

        public object Clone()
        {
            // A memberwise copy suffices for the bools and strings, since a string cannot be
            // changed in place through either copy.
            return (object)MemberwiseClone();
        }
    }
}
