/*
 * Builds the CSS for a quiz header's background and logo from stored image file names, and makes
 * shallow copies of those settings. GetCSS reads the file names and logo size set on the instance.
 * It keeps only the bare file name and places it under the media folder that the caller passes in.
 * The constructor sets empty names and a zero size, so a fresh instance yields only the rule that
 * hides the logo.
 */
using System;
using System.IO;

namespace QuizFaber.Model.Layouts
{
    public class QmakeJumbotron : ICloneable
    {
        public string LogoFilename { get; set; }
        public string BackgroundFilename { get; set; }
        public byte[] BgData { get; set; }    // jumbotron background image data
        public byte[] LogoData { get; set; }  // jumbotron logo image data
        public int LogoWidth { get; set; }    // jumbotron logo image width
        public int LogoHeight { get; set; }    // jumbotron logo image height

        public QmakeJumbotron()
        {
            LogoFilename = "";
            BackgroundFilename = "";
            LogoWidth = 0;
            LogoHeight = 0;
        }

        /// <summary>
        /// Rules build up in order. The background rule is added only for a non-empty name, and the
        /// logo rule only when the logo's width and height are both positive; otherwise the logo is
        /// hidden. Example: mediaDir "media" and BackgroundFilename "/img/bg.png" give
        /// url('../media/bg.png').
        /// </summary>
        public string GetCSS(string mediaDir)
        {
            var ret = "";
            if (!string.IsNullOrEmpty(this.BackgroundFilename))
            {
                var relBackgroundFilename = mediaDir + "/" + Path.GetFileName(this.BackgroundFilename);

                ret += "#idQuizHeader {" + Environment.NewLine;
                ret += "  background-image : url('../" + relBackgroundFilename + "');" + Environment.NewLine;
                ret += "}" + Environment.NewLine;
            }
            if (!string.IsNullOrEmpty(this.LogoFilename) && this.LogoWidth > 0 && this.LogoHeight > 0)
            {
                var relLogoPath = mediaDir + "/" + Path.GetFileName(this.LogoFilename);
                ret += "#idQuizHeaderLogoImg {" + Environment.NewLine;
                ret += "  background-image : url('../" + relLogoPath + "');" + Environment.NewLine;
                ret += "  width:" + this.LogoWidth.ToString() + "px;" + Environment.NewLine;
                ret += "  height:" + this.LogoHeight.ToString() + "px;" + Environment.NewLine;
                ret += "}" + Environment.NewLine;
            }
            else
            {
                ret += "#idQuizHeaderLogo { display: none; }" + Environment.NewLine;
            }
            return ret;
        }

        /// <summary>
        /// MemberwiseClone is shallow, so the copy shares the BgData and LogoData arrays with the
        /// original.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
