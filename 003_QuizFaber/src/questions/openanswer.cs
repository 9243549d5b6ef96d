/*
 * Answer for open questions, which hold no items: the count and type code are zero, Items and
 * NewAnswer return null, and every change or conversion does nothing.
 */
using System;
using System.Collections.Generic;
using QuizFaber.Layout;

namespace QuizFaber.Questions
{
    public class OpenAnswer : Answer, ICloneable
    {
        public OpenAnswer()
        {
        }

        #region Metode e funzioni

        public override int GetAnsType()
        {
            return 0;
        }

        public override int Num()
        {
            return 0;
        }

        /// <summary>
        /// Returns null rather than an empty list, so callers must check before indexing or
        /// iterating.
        /// </summary>
        public override List<AnswerItem> Items()
        {
            return null;
        }

        public override void SetItems(List<AnswerItem> items)
        {
        }

        public override AnswerItem NewAnswer()
        {
            return null;
        }

        public override void RemoveAnswer(int nAns)
        {
        }

        public override void SwapAnswer(int fromAns, int toAns)
        {
        }

        public override void ConverTextTo(QmakeTextFormat newTextFormat,
                                          QmakeStrFormat ansFormat)
        {
        }

        public override void RemoveMultimedia(string mediaName)
        {
        }

        #endregion Metode e funzioni

        #region ICloneable Members

        public override object Clone()
        {
            object cloned;
            cloned = this.MemberwiseClone();
            return cloned;
        }

        #endregion
    }
}
