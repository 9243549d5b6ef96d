using QuizFaber.Model.Layouts;
using System;
using System.Collections.Generic;

namespace QuizFaber.Model.Quiz
{
    /// <summary>
    /// this class describes a range of marks with a remark and a link
    /// </summary>
    public class QmakeMarkRemark: ICloneable
    {
        /// <summary>
        /// the minimun value of the range
        /// </summary>
        public float FromMark { get; set; }

        /// <summary>
        /// the maximum value of the range
        /// </summary>
        public float ToMark { get; set; }

        #region remark
        /// <summary>
        /// the remark string
        /// </summary>
        public string Rem { get; set; }

        /// <summary>
        /// the format of the remark string
        /// </summary>
        public QmakeTextFormat RemFormat { get; set; }
        #endregion

        #region link
        /// <summary>
        /// the link
        /// </summary>
        public string Link { get; set; }
        #endregion

        /// <summary>
        /// the type of valuation
        /// </summary>
        public QmakeValuationType TypeOfSubstitution { get; set; }

        /// <summary>
        /// A new remark covers the range 0 to 0, has empty text and link, and uses no valuation.
        /// </summary>
        public QmakeMarkRemark()
        {
            FromMark = 0;
            ToMark = 0;
            Rem = "";
            RemFormat = QmakeTextFormat.QMAKE_TXT_TEXT;
            Link = "";
            TypeOfSubstitution = QmakeValuationType.QMAKE_NO_VALUATION;
        }

        /// <summary>
        /// MemberwiseClone gives a full copy because the members are floats, strings and enums.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }

    /// <summary>
    /// holds a collection of mark remark representations
    /// </summary>
    public class QmakeOptionsValuation : ICloneable
    {
        /// <summary>
        /// Upper bound on the number of Items. This class does not enforce it.
        /// </summary>
        public const int MAX_VALUATION_ITEMS = 100;

        /// <summary>
        /// Items has no setter, so this list reference stays fixed after construction and callers
        /// edit it in place.
        /// </summary>
        private List<QmakeMarkRemark> items;
        public QmakeOptionsValuation()
        {
            this.items = new List<QmakeMarkRemark>();
        }

        /// <summary>
        /// Starts with an empty list. Clone adds copies of the items afterwards.
        /// </summary>
        public QmakeOptionsValuation(QmakeOptionsValuation other)
        {
            this.items = new List<QmakeMarkRemark>();
        }

        public List<QmakeMarkRemark>Items
        {
            get
            {
                return this.items;
            }
        }

        public object Clone()
        {
            // Each remark is cloned, so range edits in the copy stay separate from the original.
            var ret = new QmakeOptionsValuation(this);
            foreach(var item in this.Items)
            {
                ret.Items.Add((QmakeMarkRemark)item.Clone());
            }
            return ret;
        }

    }

}
