using QuizFaber.Common.Utils;
using System;
using System.Collections.Generic;

namespace QuizFaber.Model.Quiz
{
    /// <summary>
    /// holds the options to save the results of the quiz
    /// </summary>
    public class QmakeOptionsSaving : IServerUrl, ICloneable
    {
        /// <summary>
        /// Default for WebAppURL, which GetWebAddress returns for the web app saving level.
        /// </summary>
        public const string DEFAULT_WEB_APP_URL= "https://script.google.com/macros/";

        /// <summary>
        /// where and how the results of the quiz are saved
        /// </summary>
        public QmakeSavingLevel SaveLevel { get; set; }


        #region WebApp
        public string WebAppURL { get; set; }
        #endregion

        public string SpreadSheetName { get; set; }
        public string SpreadSheetURL { get; set; }

        /// <summary>
        /// if TRUE the local host is used
        /// </summary>

        public bool UseLocalHost { get; set; }

        /// <summary>
        /// the address of the host that receives the quiz results 
        /// </summary>
        public string WebAddress { get; set; }

        /// <summary>
        /// When specified is the Port Number of the Service that receives the results 
        /// </summary>
        public int? PortNum { get; set; }

        /// <summary>
        /// represent the quiz ID
        /// </summary>
        public int QuizID { get; set; }


        /// <summary>
        /// constructor
        /// </summary>
        public QmakeOptionsSaving()
        {
            // By default nothing is saved, UseLocalHost is true, PortNum is null and QuizID is 0.
            this.SaveLevel = QmakeSavingLevel.QMAKE_NO_SAVE;
            this.SpreadSheetName = "quiz_archive";
            this.SpreadSheetURL = "";
            this.UseLocalHost = true;
            this.WebAddress = "";
            this.WebAppURL = DEFAULT_WEB_APP_URL;
            this.PortNum = null;
            this.QuizID = 0;
        }

        /// <summary>
        /// Only two levels produce an address. WEBAPP returns WebAppURL as it is and ignores path
        /// and getParameters. NODEJS composes the address from WebAddress, PortNum, path and the
        /// query pairs. Every other level, including NODEJS_LOCAL, returns "".
        /// </summary>
        public string GetWebAddress(string path = null, List<Tuple<string, string>> getParameters = null)
        {
            if (this.SaveLevel == QmakeSavingLevel.QMAKE_SEND_WEBAPP)
                return WebAppURL;

            if (this.SaveLevel != QmakeSavingLevel.QMAKE_SEND_NODEJS)
                return "";
            return NetUtility.ComponeURL(this.WebAddress, this.PortNum, path, getParameters);
        }

        /// <summary>
        /// MemberwiseClone gives a full copy because the members are strings, value types and an
        /// enum.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }

    }
}
