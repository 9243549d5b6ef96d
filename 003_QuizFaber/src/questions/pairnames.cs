/*
 * One pair of a matching answer, made of a left string and a right string. Only the left text
 * follows the item's textFormat: emptiness checks strip RTF from it and conversion rewrites it,
 * while the right text is kept and tested as given. MatchingAnswer creates, numbers and clones
 * these items.
 */
using QuizFaber.Layout;
using QuizFaber.Utils;
using System;

namespace QuizFaber.Questions
{
    #region PairNames-Class
    public class PairNames : AnswerItem, ICloneable
    {
        private string leftItem;
        private string rightItem;

        #region Construit/Destruit
        public PairNames()
        {
            leftItem = "";
            rightItem = "";
        }

        public PairNames(string leftItem, string rightItem)
        {
            this.leftItem = leftItem;
            this.rightItem = rightItem;
        }

        #endregion
        /// <summary>
        /// A pair is empty when either side is null or empty; the left side is measured after RTF
        /// is stripped, the right side as stored. Whitespace is not trimmed here, unlike
        /// Question.IsNullOrEmpty.
        /// </summary>
        public override bool IsNullOrEmpty()
        {
            string left = leftItem;
            if (textFormat == QmakeTextFormat.QMAKE_TXT_RTF)
            {
                left = Utility.RtfToTextBasic(leftItem);
            }
            return (String.IsNullOrEmpty(left) ||
                    String.IsNullOrEmpty(rightItem));
        }

        public override void ConverTextTo(QmakeTextFormat newTextFormat,
                                            QmakeStrFormat ansFormat)
        {

            // An incomplete pair is not converted and keeps its old textFormat, so pairs within
            // one answer can end up in different formats.
            if (!IsNullOrEmpty() && textFormat != newTextFormat)
            {
                TextFormatConverter txtConv = new TextFormatConverter(leftItem, textFormat,
                                                                      ansFormat);
                if (newTextFormat == QmakeTextFormat.QMAKE_TXT_TEXT)
                {
                    leftItem = txtConv.GetPlainText();
                }
                else if (newTextFormat == QmakeTextFormat.QMAKE_TXT_RTF)
                {
                    leftItem = txtConv.GetRTF();
                }
                else if (newTextFormat == QmakeTextFormat.QMAKE_TXT_HTML)
                {
                    leftItem = txtConv.GetHTML();

                }
                this.textFormat = newTextFormat;
            }
        }


        #region Prop√©t√©s

        public string	LeftItem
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

        public string	RightItem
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
        #endregion Prop√©t√©s
        #region ICloneable Members

        public override object Clone()
        {
            object cloned;

            // The two fields are strings, which can't be changed in place, so this shallow copy
            // doesn't tie the copy's texts to the original's.
            cloned = this.MemberwiseClone();

            return cloned;
        }

        #endregion
    }
    #endregion PairNames-Class

}
