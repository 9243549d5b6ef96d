namespace SelleDor.Model.Quiz.Options
{
    /// <summary>
    /// defines the type of valuation of a mark range
    /// </summary>
    public enum QmakeValuationType
    {
        /// <summary>
        /// QmakeMarkRemark.TypeOfSubstitution defaults to NO_VALUATION.
        /// </summary>
        QMAKE_NO_VALUATION = 0,
        QMAKE_VALUATION_NEAR_TO_MARK = 1,
        QMAKE_VALUATION_REPLACE_MARK = 2,
        QMAKE_VALUATION_REPLACE_RESULTS = 3,
        QMAKE_CREATE_A_LINK = 4
    }
}
