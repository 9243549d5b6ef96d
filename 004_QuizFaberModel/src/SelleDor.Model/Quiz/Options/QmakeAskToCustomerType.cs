namespace SelleDor.Model.Quiz.Options
{
    /// <summary>
    /// indicate if and how the customer is asked to identify
    /// </summary>
    public enum QmakeAskToCustomerType
    {
        /// <summary>
        /// the customer is not asked
        /// </summary>
        QMAKE_NO_ASKNAME = 0,

        /// <summary>
        /// the customer is asked to identify
        /// </summary>
        QMAKE_ASKNAME = 1,

        /// <summary>
        /// the customer is enrolled
        /// </summary>
        QMAKE_ENROLLED = 3
    }
}
