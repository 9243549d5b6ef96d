/*
 * Answer of an open question, which carries no answer items. Its count is zero, item access and
 * item creation return null, and editing, conversion and multimedia calls do nothing. Code working
 * through the Answer base type must therefore expect a null item list and a null new item from
 * this kind of answer.
 */
using System;
using System.Collections.Generic;

using QuizFaber.Common;
using QuizFaber.Common.Utils;
using QuizFaber.Model.Layouts;

namespace QuizFaber.Model.Questions
{
    [Serializable]
    public class OpenAnswer : Answer
    {
        public OpenAnswer()
        {
        }
        // -----------------------------------------------------------------------------
        // GetAnsType()
        // -----------------------------------------------------------------------------
        /// <summary>
        /// Retrun the answer type
        /// </summary>
        /// <returns></returns>
        public override int GetAnsType()
        {
            // Always 0; there is no subtype to report.
            return 0;
        }
        // -----------------------------------------------------------------------------
        // Num()
        // -----------------------------------------------------------------------------
        /// <summary>
        /// Return the number of answers.
        /// </summary>
        /// <returns></returns>
        public override int Num()
        {
            return 0;
        }
        // -----------------------------------------------------------------------------
        // Items()
        // -----------------------------------------------------------------------------
        /// <summary>
        /// Return the collection of answers
        /// </summary>
        /// <returns></returns>
        public override List<AnswerItem> Items()
        {
            // Returns null rather than an empty list, so code that enumerates Items() must check
            // for null.
            return null;
        }
        /// <summary>
        /// Ignores the list, because an open answer keeps no items.
        /// </summary>
        public override void SetItems(List<AnswerItem> items)
        {
        }
        // -----------------------------------------------------------------------------
        // New()
        // -----------------------------------------------------------------------------
        /// <summary>
        /// Add a new answer
        /// </summary>
        /// <returns></returns>
        public override AnswerItem NewAnswer()
        {
            // No item is created. Question.NewAnswerItem does not ask this class for one and
            // returns null on its own.
            return null;
        }
        // -----------------------------------------------------------------------------
        // RemoveAnswer()
        // -----------------------------------------------------------------------------
        /// <summary>
        /// To remvoe an answer
        /// </summary>
        /// <param name="nAns"></param>
        public override void RemoveAnswer(int nAns)
        {
        }
        // -----------------------------------------------------------------------------
        // SwapAnswer()
        // -----------------------------------------------------------------------------
        /// <summary>
        /// Swap the 'fromAns' and 'toAns' answer
        /// </summary>
        /// <param name="fromAns"></param>
        /// <param name="toAns"></param>
        public override void SwapAnswer(int fromAns, int toAns)
        {
        }
        public override void ConverTextTo(QmakeTextFormat newTextFormat, QmakeStrFormat ansFormat)
        {
        }
        public override void RemoveMultimedia(string mediaName)
        {

        }
        // -----------------------------------------------------------------------------
        // Clone()
        // -----------------------------------------------------------------------------
        override public object Clone()
        {
            // This class declares no fields of its own, so a field-by-field copy is all Clone
            // does.
            return MemberwiseClone();
        }
    }
}
