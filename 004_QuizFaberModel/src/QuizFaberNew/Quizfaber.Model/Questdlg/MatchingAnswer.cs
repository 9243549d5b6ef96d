/*
 * Holds the answer of a matching question as a list of left/right pairs (PairNames) addressed by
 * 1-based number, together with a display type and a flag for fixing the left column. Pairs can be
 * added, removed, swapped and converted to another text format. The two columns can also be read
 * out separately, each in a shuffled order, for presentation. Clone copies every pair, so the
 * clone's list and items are independent of the original.
 */
using System;
using System.Collections.Generic;

using QuizFaber.Common;
using QuizFaber.Common.Utils;
using QuizFaber.Model.Layouts;

namespace QuizFaber.Model.Questions
{
    [Serializable]
    public class MatchingAnswer : Answer
    {
        public const short PAIRNAMES_LEN = 80;

        /// <summary>
        /// Every entry is expected to be a PairNames, because SwapAnswer, the random getters and
        /// the pair accessors cast to it.
        /// </summary>
        private List<AnswerItem> items;
        private MatchingAnswerType type;
        private bool _leftIsFixed;        
        
        public bool LeftIsFixed
        {
            get { return _leftIsFixed; }
            set { _leftIsFixed = value; }
        }
        public MatchingAnswer()
        {
            this.items = new List<AnswerItem>();
            // A new matching answer starts with no pairs and the plain text type.
            this.type = MatchingAnswerType.QMAKE_MATCHING_TYPE_TEXT;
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
            // The numeric value of the current MatchingAnswerType.
            return (int) Type;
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
            return items.Count;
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
            return items;
        }
        public override void SetItems(List<AnswerItem> items)
        {
            // Keeps the given list reference, not a copy; Clone relies on this to install its own
            // list.
            this.items = items;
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
			// The pair starts with both sides empty and is appended, so its number is the new
			// Count.
			PairNames newAnswer = new PairNames();

            this.items.Add(newAnswer);

            return newAnswer;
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
            // Numbers are 1-based; 0, negative numbers and numbers above Count are ignored. Later
            // pairs move down by one number.
            if(nAns > 0 && nAns <= this.items.Count)
                this.items.RemoveAt(nAns-1);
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
			// Both numbers are 1-based and are not range checked, so an out-of-range number throws
			// ArgumentOutOfRangeException from the list.
			PairNames from = (PairNames)items[fromAns - 1];
            items[fromAns - 1] = items[toAns - 1];
			items[toAns - 1] = from;
        }

		/// <summary>
		/// Returns all LeftItems in random order
		/// </summary>
		/// <returns></returns>
		public string[] GetAllLeftItemsRandomly()
		{
			string[] pLeftItems = new string[this.items.Count];
			// The 256 slots cover the byte range of the random values that serve as slot indexes.
			Array items = Array.CreateInstance(typeof(string), 256);

			// Each pair's left text is put in the slot given by its random byte. Reading the slots
			// from 0 upward then returns the texts in the order of those bytes: items A,B,C with
			// bytes 2,0,1 come out as B,C,A.
			byte[] nRandomItems = Utility.GetRandomInt(this.items.Count);
			int i = 0;
			foreach (PairNames p in this.items)
			{
				items.SetValue(p.LeftItem, nRandomItems[i]);
				i++;
			}
			i = 0;
			for (int j = 00; j < 256; j++)
			{
				// Empty slots are skipped. A null LeftItem also looks like an empty slot, so it is
				// left out and the result ends with a null.
				if (items.GetValue(j) != null)
				{
					pLeftItems[i] = (string)items.GetValue(j);
					i++;
				}
			}

			return pLeftItems;
		}

		/// <summary>
		/// Returns all RightItems in random order
		/// </summary>
		/// <returns></returns>
		public string[] GetAllRightItemsRandomly()
		{
			// The same shuffle as GetAllLeftItemsRandomly, applied to the right texts with a new
			// set of random values, so the two columns are shuffled independently.
			string[] pRightItems = new string[this.items.Count];
			Array items = Array.CreateInstance(typeof(string), 256);

			byte[] nRandomItems = Utility.GetRandomInt(this.items.Count);
			int i = 0;
			foreach (PairNames p in this.items)
			{
				items.SetValue(p.RightItem, nRandomItems[i]);
				i++;
			}
			i = 0;
			for (int j = 00; j < 256; j++)
			{
				if (items.GetValue(j) != null)
				{
					pRightItems[i] = (string)items.GetValue(j);
					i++;
				}
			}
			
			return pRightItems;
		}

        /// <summary>
        /// Maps a stored code to a type: 1 gives the multimedia text type, while 0 and any other
        /// value give the plain text type.
        /// </summary>
        public static MatchingAnswerType GetType(int type)
        {
            if (type == 0)
                return MatchingAnswerType.QMAKE_MATCHING_TYPE_TEXT;
            else if (type == 1)
                return MatchingAnswerType.QMAKE_MATCHING_TYPE_MM_TEXT;
            else
                return MatchingAnswerType.QMAKE_MATCHING_TYPE_TEXT;
        }
        public override void ConverTextTo(QmakeTextFormat newTextFormat, QmakeStrFormat ansFormat)
        {
            // Each pair converts only its own left text, using the same answer layout format.
            foreach (PairNames pn in items)
            {
                pn.ConverTextTo(newTextFormat, ansFormat);
            }
        }
        public override void RemoveMultimedia(string mediaName)
        {
        }
		public void SetPairNames(int num, string left, string right)
		{
			// Converts the 1-based num to a list index; an out-of-range number leaves everything
			// unchanged.
			int index = num - 1;
			if (index >= 0
			&&	index < items.Count)
			{
				((PairNames)items[index]).LeftItem = left;
				((PairNames)items[index]).RightItem = right;
			}
		}
		public PairNames GetPairNames(int num)
		{
			int index = num - 1;
			if (index >= 0
			&&	index < items.Count)
			{
				// Returns the stored pair itself, so changes made to it change this answer.
				return (PairNames)items[index];
			}
			return null;
		}
        public PairNames GetLast()
		{
		    // Null when there are no pairs.
		    if (items.Count >= 1)
				return (PairNames)items[items.Count - 1];
			return null;
		}

        public MatchingAnswerType Type
        {
            get { return type; }
            set { type = value; }
        }
        // -----------------------------------------------------------------------------
        // Clone()
        // -----------------------------------------------------------------------------
        override public object Clone()
        {
            // MemberwiseClone alone would share the items list with the original. Replacing it
            // with a list of cloned items keeps edits on one side from reaching the other.
            object cloned = MemberwiseClone();
            Answer cloned2 = (Answer)cloned;
            List<AnswerItem> items = new List<AnswerItem>();
            foreach (AnswerItem answerItem in Items())
            {
                items.Add((AnswerItem)answerItem.Clone());
            }
            cloned2.SetItems(items);

            return cloned;
        }
	}
}
