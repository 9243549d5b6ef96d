using System;

namespace QuizFaber.Model.Quiz
{
    /// <summary>
    /// Hosts the options of the questions behaviour and appearance
    /// </summary>
    public class QmakeOptionsQuestions : ICloneable
    {
        #region Constants 

        /// <summary>
        /// Default texts for the verify button and its hint. They are copied into VerifyButtonText
        /// and VerifyLabel when an instance is constructed.
        /// </summary>
        private const string STR_VERIFY = "Verifica";
        private const string STR_PRESS_VERIFY = "Al termine del quiz premi il pulsante 'VERIFICA' qui' a fianco";
        #endregion

        #region Appearance

        /// <summary>
        /// if true the questions slide
        /// </summary>
        public bool QuestSlide { get; set; }

        /// <summary>
        /// if TRUE the Confirm button is not shown
        /// </summary>
        public bool NoButtonConfirm { get; set; }

        /// <summary>
        /// if TRUE the right answers are locked
        /// </summary>
        public bool LockRightAns { get; set; }

        /// <summary>
        /// if true each question has to be confirmed
        /// </summary>
        public bool ConfirmEachQst { get; set; }

        /// <summary>
        /// if true the question has a border
        /// </summary>
        public bool QstBorder { get; set; }

        /// <summary>
        /// the text of the OK button
        /// </summary>
        public string OkButtonText { get; set; }

        /// <summary>
        /// the text of the verify button
        /// </summary>
        public string VerifyButtonText { get; set; }

        /// <summary>
        /// the text of the verify label
        /// </summary>
        public string VerifyLabel { get; set; }

        /// <summary>
        /// the position of the unique button
        /// </summary>
        public QmakePositionType UniqueButtonPosition { get; set; }

        /// <summary>
        /// if TRUE the left column of a matching question is locked
        /// </summary>
        public bool LockMatchingLeftCol { get; set; }

        /// <summary>
        /// if TRUE the slide of the questions pauses
        /// </summary>
        public bool PauseQuestSlide { get; set; }

        /// <summary>
        /// if true the student need to answer
        /// </summary>
        public bool NeedAnswer { get; set; }

        /// <summary>
        /// if true show list of questions to answer
        /// </summary>
        public bool ShowListQuestToAnswer { get; set; }
        
        /// <summary>
        /// if true the question is locked after the answer has been confirmed
        /// </summary>
        public bool LockQuestionAfterConfirm { get; set; }
        
        /// <summary>
        /// if true a clear button is shown on the question
        /// </summary>
        public bool ShowClearQuestionButton { get; set; }

        #endregion

        #region Open question behavior 

        /// <summary>
        /// define the number of lines for the open answer
        /// </summary>
        public int NumOfRowsOpenAnswer { get; set; }

        /// <summary>
        /// define the max number of chars of an open answer
        /// </summary>
        public int NumOfCharsOpenAnswer { get; set; }

        /// <summary>
        /// if true the confirmation of the open answer is asked
        /// </summary>
        public bool AskConfirmOkOpenAnswer { get; set; }

        /// <summary>
        /// if true the remaining chars of the open answer are shown
        /// </summary>
        public bool ShowRemainingChars { get; set; }

        /// <summary>
        /// if true make a backup copy of the open answer text
        /// </summary>
        public bool BackupOpenAnsText { get; set; }

        /// <summary>
        /// Time in secods of the backup of the open answer
        /// </summary>
        public int BackupTime { get; set; }
        #endregion


        /// <summary>
        /// Session flags. By default session saving is on, and offline time and manual partial
        /// saving are off.
        /// </summary>
        public bool SaveSession { get; set; }
        public bool IgnoreOfflineTime { get; set; }
        public bool ManualSavePartial { get; set; }


        /// <summary>
        /// constructor
        /// </summary>
        public QmakeOptionsQuestions()
        {
            // Of the appearance flags, only QuestSlide and ConfirmEachQst default to true.
            QuestSlide = true; 
            PauseQuestSlide = false;
            NeedAnswer = false;
            LockQuestionAfterConfirm = false;
            NoButtonConfirm = false;
            LockRightAns = false;
            ConfirmEachQst = true;
            QstBorder = false;
            OkButtonText = "OK";
            VerifyButtonText = STR_VERIFY;
            VerifyLabel = STR_PRESS_VERIFY;
            UniqueButtonPosition = QmakePositionType.TOP;
            LockMatchingLeftCol = false;
            ShowListQuestToAnswer = false;
            ShowClearQuestionButton = false;

            // open answer
            NumOfRowsOpenAnswer = 5;
            // The default character limit is 65535, the largest value of a 16-bit unsigned number.
            NumOfCharsOpenAnswer = ushort.MaxValue;
            AskConfirmOkOpenAnswer = false;
            ShowRemainingChars = false;
            BackupOpenAnsText = false;
            // Measured in seconds, so 60 is one minute between backups of open-answer text.
            BackupTime = 60;

            SaveSession = true;
            IgnoreOfflineTime = false;
            ManualSavePartial = false;

        }

        /// <summary>
        /// MemberwiseClone gives a full copy because the members are bools, ints, an enum and
        /// strings.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
