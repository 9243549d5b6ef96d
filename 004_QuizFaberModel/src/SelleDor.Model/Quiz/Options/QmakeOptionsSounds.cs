using System;

namespace QuizFaber.Model.Quiz
{
    /// <summary>
    /// holds the sounds of the quiz
    /// </summary>
    public class QmakeOptionsSounds : ICloneable
    {
        /// <summary>
        /// if true no sound is played
        /// </summary>
        public bool ExcludeAllSounds { get; set; }

        /// <summary>
        /// Sound played when the answer is right. 
        /// </summary>
        public string OkSound { get; set; }

        /// <summary>
        /// Sound played when the answer is wrong.
        /// </summary>
        public string ErrSound { get; set; }

        /// <summary>
        /// warning sound.
        /// </summary>
        public string WarnSound { get; set; }

        /// <summary>
        /// background sound.
        /// </summary>
        public string BackgroundSound { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public QmakeOptionsSounds()
        {
            // Sounds are excluded by default and every sound name is empty. Clearing
            // ExcludeAllSounds alone still leaves every sound unset.
            this.ExcludeAllSounds = true;
            this.OkSound = "";
            this.ErrSound = "";
            this.WarnSound = "";
            this.BackgroundSound = "";
        }

        /// <summary>
        /// MemberwiseClone gives a full copy because the members are a bool and strings.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
