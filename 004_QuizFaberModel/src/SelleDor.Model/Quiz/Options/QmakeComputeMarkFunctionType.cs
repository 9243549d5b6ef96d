namespace SelleDor.Model.Quiz.Options
{
    /// <summary>
    /// Selects the mark formula. CUSTOM uses the script text in
    /// QmakeOptionsReport.ComputeMarkFunction.
    /// </summary>
    public enum QmakeComputeMarkFunctionType
    {
        /// <summary>
        ///  use the basic function to compute the mark
        /// </summary>
        QMAKE_COMPUTE_MARK_BASIC = 0,

        /// <summary>
        ///  use the precise function to compute the mark
        /// </summary>
        QMAKE_COMPUTE_MARK_PRECISE = 1,

        /// <summary>
        ///  use the function provided in the ComputeMarkFunction property
        /// </summary>
        QMAKE_COMPUTE_MARK_CUSTOM = 2


    }
}
