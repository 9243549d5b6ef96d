namespace SelleDor.Model.Quiz.Options
{
    /// <summary>
    /// defines where and how the results of the quiz are saved
    /// </summary>
    public enum  QmakeSavingLevel
    {
        /// <summary>
        /// Only WEBAPP and NODEJS produce an address in QmakeOptionsSaving.GetWebAddress. The
        /// default level is NO_SAVE.
        /// </summary>
        QMAKE_NO_SAVE = 0,
        QMAKE_SEND_WEBFORM = 1,
        QMAKE_SEND_EMAIL = 2,
        QMAKE_SEND_WEBFORM_LOCAL = 3,
        QMAKE_SEND_WEBAPP = 4,
        QMAKE_SEND_NODEJS = 5,
        QMAKE_SEND_NODEJS_LOCAL = 6
    }
}
