/*
 * Keeps a quiz's questions in a SortedList keyed by each question's number, so enumeration, First
 * and Last follow ascending number order. Inserting, renumbering, swapping and removing each keep
 * every key equal to that question's Num. New and Paste first shift every question at or above the
 * target number up by one, and RemoveQuestion shifts the higher ones down, so numbers that start
 * contiguous stay contiguous. Copy stores a deep clone that a later Paste inserts once.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using QuizFaber.Common;
using QuizFaber.Common.Utils;
using QuizFaber.Model.Layouts;
using QuizFaber.Model.Quiz;

namespace QuizFaber.Model.Questions
{
    [Serializable]
    public class QuestionsCollection : ICollection, IDisposable
    {
        /// <summary>
        /// Keys are boxed int values. Every add casts Int16 numbers to int because the list's
        /// default comparer throws when it has to compare an Int32 key with an Int16 one.
        /// </summary>
        private SortedList _questionsList;
        /// <summary>
        /// Clipboard for Copy/Paste: a clone that is not in the list until it is pasted, and null
        /// when nothing is pending.
        /// </summary>
        private Question qstCopied;

        public QuestionsCollection()
        {
            // Init
            _questionsList = new SortedList();
            qstCopied = null;
        }
        /// <summary>
        /// Unlike Dispose, this drops the questions without disposing them.
        /// </summary>
        public void Clear()
        {
            qstCopied = null;
            _questionsList.Clear();
        }

        public void InsertQuestion(Question question)
        {
            _questionsList.Add((int)question.Num, question);
        }




        /// <summary>
        /// Walking from the highest key down lets a positive offset move each question into a slot
        /// that is already free: keys 3,4,5 shifted from 3 by 1 go 5→6, then 4→5, then 3→4, with no
        /// duplicate key. Each moved key lands above index n, so the lower indexes still to be
        /// visited do not move.
        /// </summary>
        public void ShiftNumQuestion(int fromNum, int offset)
        {
            for (int n = _questionsList.Count - 1; n >= 0; n--)
            {
                int key = (int)_questionsList.GetKey(n);
                if (key >= fromNum)
                {
                    int newkey = key + offset;
                    Question q = (Question)_questionsList[key];
                    q.Num = (Int16)newkey;
                    _questionsList.Remove(key);
                    _questionsList.Add(newkey, q);
                }
            }
        }
        // -----------------------------------------------------------------------------
        // Remove()
        // -----------------------------------------------------------------------------
        /// <summary>
        /// Remove a question at position
        /// </summary>
        /// <param name="num"></param>
        public void RemoveQuestion(int num)
        {
            // The indexer returns null for an unknown number, so removing a missing number does
            // nothing.
            Question question = this[num];

            if (question != null)
            {
                question.DeleteTempFile();
                question.Dispose();
                _questionsList.Remove(num);
                // The keys above num are collected first because changing the SortedList while
                // enumerating its Keys would throw. Renumbering them in ascending order closes the
                // gap: with keys 1,2,3,4 and num 2, key 3 becomes 2 and then key 4 becomes 3.
                List<int> keys = new List<int>();
                foreach (int key in _questionsList.Keys)
                {
                    if (key > num)
                        keys.Add(key);
                }
                foreach (int key in keys)
                {
                    ChangeNum(key, key - 1);
                }
            }
        }
        /// <summary>
        /// oldNum must exist, otherwise q is null and setting Num throws. newNum must be free,
        /// because SortedList.Add throws on a duplicate key.
        /// </summary>
        public void ChangeNum(int oldNum, int newNum)
        {
            Question q = this[oldNum];
            _questionsList.Remove(oldNum);
            q.Num = (Int16)newNum;
            _questionsList.Add(newNum, q);
        }
        // -----------------------------------------------------------------------------
        // Swap()
        // -----------------------------------------------------------------------------
        /// <summary>
        /// Swap two questions
        /// </summary>
        /// <param name="srcNum"></param>
        /// <param name="destNum"></param>
        public void Swap(int srcNum, int destNum)
        {
            Question qSrc = this[srcNum];
            Question qDst = this[destNum];
            // Both entries are removed before either is added back, so neither Add meets an
            // existing key.
            _questionsList.Remove(srcNum);
            _questionsList.Remove(destNum);
            qSrc.Num = (Int16)destNum;
            _questionsList.Add(destNum, qSrc);
            qDst.Num = (Int16)srcNum;
            _questionsList.Add(srcNum, qDst);
        }
        // -----------------------------------------------------------------------------
        // this
        // -----------------------------------------------------------------------------
        /// <summary>
        /// return the question at position 'nItem'
        /// </summary>
        public Question this[int num]
        {
            get
            {
                // SortedList returns null for a missing key, and the as-cast gives null for a
                // value that is not a Question.
                return _questionsList[num] as Question;
            }
        }
        public Question First
        {
            get
            {
                if (_questionsList.Count == 0)
                {
                    return null;
                }
                // Index 0 holds the lowest question number; Last below reads the highest.
                return _questionsList.GetByIndex(0) as Question;
            }
        }
        public Question Last
        {
            get
            {
                if (_questionsList.Count == 0)
                {
                    return null;
                }
                return _questionsList.GetByIndex(_questionsList.Count - 1) as Question;
            }
        }

        public void Copy(Int16 numQst)
        {
            // Clone gives the pending copy its own media, answer and slides, so later edits to the
            // source do not reach it. Throws if numQst is not present.
            qstCopied = (Question)this[numQst].Clone();
        }
        public bool Paste(Int16 numQst)
        {
            if (this.qstCopied != null)
            {
                // Shifting first frees numQst, so pasting at 2 into 1,2,3 gives 1,2(pasted),3,4.
                // qstCopied is cleared afterwards, so each Copy can be pasted only once and the
                // same instance never sits under two keys.
                ShiftNumQuestion(numQst, 1);
                this.qstCopied.Num = numQst;
                this._questionsList.Add((int)numQst, qstCopied);
                qstCopied = null;
                return true;
            }
            else return false;
        }
        /// <summary>
        /// Add a new question
        /// </summary>
        /// <param name="numQst"></param>
        /// <returns></returns>
        public bool New(Int16 numQst)
        {
            // Returns true in every case. The new question's Num already equals numQst, so it
            // needs no renumbering.
            Question q = new Question(numQst);
            ShiftNumQuestion(numQst, 1);
            _questionsList.Add((int)numQst, q);
            return true;
        }
        public int Count
        {
            get { return _questionsList.Count; }
        }
        public bool IsSynchronized
        {
            get { return _questionsList.IsSynchronized; }
        }
        public void CopyTo(Array array, int index)
        {
            // SortedList.CopyTo writes DictionaryEntry key/value pairs, whereas GetEnumerator
            // yields the Question values.
            _questionsList.CopyTo(array, index);
        }
        public object SyncRoot
        {
            get { return _questionsList.SyncRoot; }
        }
        public IEnumerator GetEnumerator()
        {
            // Values come out in ascending key order.
            return _questionsList.Values.GetEnumerator();
        }
        public void Dispose()
        {
            // Disposes each question through GetEnumerator before clearing the list.
            foreach (Question q in this)
                q.Dispose();
            _questionsList.Clear();
        }
    }
}
