/*
 * One pair of a matching answer: a left text and a right text, with the text format inherited from
 * AnswerItem. Only the left text takes part in format conversion; the right text is always tested
 * and kept as stored.
 */
using System;

using QuizFaber.Common;
using QuizFaber.Common.Utils;
using QuizFaber.Model.Layouts;

namespace QuizFaber.Model.Questions
{
	[Serializable]
	public class PairNames : AnswerItem
	{
		private string leftItem;
		private string rightItem;

		/// <summary>
		///  Constructor
		/// </summary>
		public PairNames()            
            :base()
        {
			leftItem = "";
			rightItem = "";
		}
        /// <summary>
        /// Like the parameterless constructor, this calls the base constructor implicitly. It keeps
        /// the given strings, null included.
        /// </summary>
        public PairNames(string leftItem,string rightItem)
        {
            this.leftItem = leftItem;
            this.rightItem = rightItem;
        }
        public override bool IsNullOrEmpty()
        {
            string strValue;

            // RTF markup is stripped before the test, so an RTF wrapper around no text still
            // counts as empty. The right text is tested as stored.
            if (TextFormat == QmakeTextFormat.QMAKE_TXT_RTF)
                strValue = Utility.RtfToTextBasic(leftItem);
            else
                strValue = leftItem;

            return String.IsNullOrEmpty(strValue) || String.IsNullOrEmpty(rightItem);
        }
        public override void ConverTextTo(QmakeTextFormat newTextFormat, QmakeStrFormat ansFormat)
        {
            // A pair with an empty side is left alone and also keeps its old format.
            if (!this.IsNullOrEmpty())
            {
                if (this.textFormat != newTextFormat)
                {
                    TextFormatConverter textFormatConverter = new TextFormatConverter(leftItem, this.textFormat, ansFormat);

                    if (newTextFormat == QmakeTextFormat.QMAKE_TXT_TEXT)
                        leftItem = textFormatConverter.GetPlainText();
                    else if (newTextFormat == QmakeTextFormat.QMAKE_TXT_RTF)
                        leftItem = textFormatConverter.GetRTF();
                    else if (newTextFormat == QmakeTextFormat.QMAKE_TXT_HTML)
                        leftItem = textFormatConverter.GetHTML();

                    // Set even when newTextFormat matches none of the three branches; in that case
                    // the left text is unchanged but gets the new format label.
                    this.textFormat = newTextFormat;
                }
            }
        }
        public string LeftItem
        {
            get
            {
                return leftItem;
            }
            set
            {
                leftItem = value;
            }
        }
        public string RightItem
        {
            get
            {
                return rightItem;
            }
            set
            {
                rightItem = value;
            }
        }
		public override object Clone()
		{
			// Both fields are immutable strings, so the shallow copy is independent of the
			// original.
			return MemberwiseClone();
		}
	}
}
