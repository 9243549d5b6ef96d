/*
 * Holds the quiz sound settings: a flag that excludes all sounds and the paths of the ok, error,
 * warning and background sounds. By default sounds are excluded and every path is empty.
 */
using System;

namespace QuizFaber.Model.Quiz
{
    public class QmakeOptionsSounds : ICloneable
    {
        private bool excludeAllSounds;
        private string okSound;
        private string errSound;
        private string warnSound;
        private string backgroundSound;

        public QmakeOptionsSounds()
        {
            // Starts with sounds excluded, so the empty paths below are not in effect until this
            // flag is cleared.
            excludeAllSounds = true;
            okSound = "";
            errSound = "";
            warnSound = "";
            backgroundSound = "";
        }

        #region Properties

        public bool ExcludeAllSounds
        {
            get { return excludeAllSounds; }
            set { excludeAllSounds = value; }
        }

        public string OkSound
        {
            get { return okSound; }
            set { okSound = value; }
        }

        public string ErrSound
        {
            get { return errSound; }
            set { errSound = value; }
        }

        public string WarnSound
        {
            get { return warnSound; }
            set { warnSound = value; }
        }

        public string BackgroundSound
        {
            get { return backgroundSound; }
            set { backgroundSound = value; }
        }

        #endregion


        public object Clone()
        {
            // Only bools and strings are copied, so the memberwise clone shares no changeable
            // state with the original.
            return (object)base.MemberwiseClone();
        }
    }
}
