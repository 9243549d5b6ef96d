/*
 * Stores the pairs of a matching question as a list of PairNames and addresses them by item
 * number, counting from 1. The left and right columns can be read out shuffled, each through its
 * own call to Utility.GetRandomInt, so the two columns are ordered independently. Text conversion
 * is applied pair by pair, and Clone copies both the list and every pair in it.
 */
using System;
using System.Collections.Generic;
using QuizFaber.Layout;
using QuizFaber.Utils;

namespace QuizFaber.Questions
{
	/// <summary>
	/// RisposteMatching comprende la gestione delle risposte abbinate
	/// </summary>
	public class MatchingAnswer : Answer, ICloneable
	{
        #region Variables
        public const short PAIRNAMES_LEN = 80;
        private MatchingAnswerType type;
        /// <summary>
        /// Typed as AnswerItem to fit the base signatures, but the casts in this class expect every
        /// entry to be a PairNames.
        /// </summary>
        private List<AnswerItem> items;
        #endregion Variables

		public MatchingAnswer()
        {
            items = new List<AnswerItem>();
            type = MatchingAnswerType.QMAKE_MATCHING_TYPE_TEXT;
		}

        #region Metodi e funzioni
        public override int GetAnsType()
        {
            // Reports the matching subtype, not the question type.
            return (int)Type;
        }

        public override int Num()
        {
            return items.Count;
        }

        public override List<AnswerItem> Items()
        {
            return items;
        }

        public override void SetItems(List<AnswerItem> items)
        {
            this.items = items;
        }

        public override AnswerItem NewAnswer()
        {
            PairNames newPn = new PairNames();
            items.Add(newPn);
            return newPn;
        }

        /// <summary>
        /// Numbers are 1-based, and a number outside 1..Count is ignored.
        /// </summary>
        public override void RemoveAnswer(int nAns)
        {
            if (nAns > 0 && nAns <= items.Count)
            {
                items.RemoveAt(nAns - 1);
            }
        }

        /// <summary>
        /// Numbers are 1-based as in RemoveAnswer, but there is no range check, so a bad number
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        public override void SwapAnswer(int fromAns, int toAns)
        {
            PairNames fromPN = (PairNames)items[fromAns - 1];
            PairNames toPN = (PairNames)items[toAns - 1];
            items[fromAns - 1] = toPN;
            items[toAns - 1] = fromPN;
        }

        /// <summary>
        /// Retituisce tutti gli elementi a sinistra in modo casuale
        /// </summary>
        /// <returns>matrice di stringhe contenenti la sequenza random degli
        /// elementi a sinistra </returns>
        public string[] GetAllLeftItemsRandomly()
        {
            string[] leftItems = new string[items.Count];
            // Each left item is placed in a 256-slot array at the byte position
            // Utility.GetRandomInt gives it; the slots are then read in order and the non-null
            // ones packed into the result. Example: three items given positions 2, 0, 1 come out
            // as the second, third and first item. A null left item leaves a null at the end of
            // the result.
            Array sortedItems = Array.CreateInstance(typeof(string), 256);

            byte[] randomSorted = Utility.GetRandomInt(items.Count);
            int newpos = 0;
            foreach (PairNames pn in items)
            {
                sortedItems.SetValue(pn.LeftItem, randomSorted[newpos]);
                newpos++;
            }
            newpos = 0;
            for (int i = 0; i < 256; i++)
            {
                if (sortedItems.GetValue(i) != null)
                {
                    leftItems[newpos] = (string)sortedItems.GetValue(i);
                    newpos++;
                }
            }
            return leftItems;
        }

        /// <summary>
        /// Retituisce tutti gli elementi a destra in modo casuale
        /// </summary>
        /// <returns>matrice di stringhe contenenti la sequenza random degli
        /// elementi a destra </returns>
        public string[] GetAllRightItemsRandomly()
        {
            string[] rightItems = new string[items.Count];
            Array sortedItems = Array.CreateInstance(typeof(string), 256);

            // Uses the same scheme as the left column but with a separate call, so right items are
            // ordered independently of their left partners.
            byte[] randomSorted = Utility.GetRandomInt(items.Count);
            int newpos = 0;
            foreach (PairNames pn in items)
            {
                sortedItems.SetValue(pn.RightItem, randomSorted[newpos]);
                newpos++;
            }
            newpos = 0;
            for (int i = 0; i < 256; i++)
            {
                if (sortedItems.GetValue(i) != null)
                {
                    rightItems[newpos] = (string)sortedItems.GetValue(i);
                    newpos++;
                }
            }
            return rightItems;
        }

        /// <summary>
        /// Dato un intero la funzione retituisce il tipo di QmakeMatchingAnswerType
        /// </summary>
        /// <param name="type">valore intero</param>
        /// <returns>QmakeMatchingAnswerType</returns>
        public static MatchingAnswerType GetType(int type)
        {
            // Only 1 selects the multimedia-text kind; 0 and every other value give plain text.
            switch (type)
            {
                case 0:
                    return MatchingAnswerType.QMAKE_MATCHING_TYPE_TEXT;
                case 1:
                    return MatchingAnswerType.QMAKE_MATCHING_TYPE_MM_TEXT;
                default:
                    return MatchingAnswerType.QMAKE_MATCHING_TYPE_TEXT;
            }
        }

        public override void ConverTextTo(QmakeTextFormat newTextFormat,
                                            QmakeStrFormat ansFormat)
        {
            
            // Each pair converts itself, and pairs with either side empty are left as they are.
            foreach (PairNames pn in items)
            {
                pn.ConverTextTo(newTextFormat, ansFormat);
            }
        }

        /// <summary>
        /// Matching answers do nothing here.
        /// </summary>
        public override void RemoveMultimedia(string mediaName)
        {
        }

        /// <summary>
        /// Numbers are 1-based, and out-of-range numbers are ignored.
        /// </summary>
        public void SetPairNames(int num, string left, string right)
        {
            int idx = num - 1;
            if (idx >= 0 && idx < items.Count)
            {
                ((PairNames)items[idx]).LeftItem = left;
                ((PairNames)items[idx]).RightItem = right;
            }
        }

        /// <summary>
        /// Numbers are 1-based; returns null outside 1..Count.
        /// </summary>
        public PairNames GetPairNames(int num)
        {
            int idx = num - 1;
            if (idx >= 0 && idx < items.Count)
            {
                return (PairNames)items[idx];
            }
            return null;
        }

        public PairNames GetLast()
        {
            if (items.Count >= 1)
            {
                return (PairNames)items[items.Count - 1];
            }
            return null;
        }
        #endregion Metodi e funzioni

        #region Prop√©t√©s
        /// <summary>
        /// restituisce il tipo di risposta
        /// </summary>
        public MatchingAnswerType Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }
        #endregion Prop√©t√©s

        #region ICloneable Members

        public override object Clone()
        {
            object cloned;
            // MemberwiseClone alone would leave both answers sharing one list, so a new list of
            // cloned items replaces it.
            cloned = this.MemberwiseClone();
            Answer answer = (Answer)cloned;
            List<AnswerItem> tmpItems = new List<AnswerItem>();
            foreach (AnswerItem ai in Items())
            {
                tmpItems.Add((AnswerItem)ai.Clone());
            }
            answer.SetItems(tmpItems);
            return cloned;
        }

        #endregion
    }
}
