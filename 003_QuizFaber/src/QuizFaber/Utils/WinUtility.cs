/*
 * Locates program folders and converts between System.Drawing fonts and colors and the QmakeFont
 * and QmakeStrFormat model. A round trip keeps the four style flags, the font name and the
 * whole-point size; colors pass through Utility.RGB and its Red, Green and Blue helpers, without
 * alpha.
 */
using QuizFaber.Common;
using QuizFaber.Common.Utils;
using QuizFaber.Model.Layouts;
using System;
using System.Drawing;
using System.IO;
using System.Reflection;

namespace QuizFaber.Utils
{
    public class WinUtility
    {
        public static string GetExecutablePath()
        {
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }

        public static string GetQFInstallationPath()
        {
            string rootDir;
            string exeDir = GetExecutablePath();

            // When QUIZFABER_RD_VERS is false, a "QuizFaber" folder under local application data
            // is used; otherwise the executable's folder.
            if (Constants.QUIZFABER_RD_VERS == false)
                rootDir = Path.Combine(Common.FileSystem.EnvironmentDirectory.GetLocalApplicationData(), "QuizFaber");
            else
                rootDir = exeDir;
            return rootDir;
        }

        public static void ConvertFontColorToQmakeStrFormat(Font font, Color color, QmakeStrFormat format)
        {
            ConvertFontToQmakeFont(font, format.Font);
            // Only R, G and B are stored; alpha is dropped, and the reverse conversion gives an
            // opaque color.
            format.FKColTable = Utility.RGB(color.R, color.G, color.B);
        }
        public static void ConvertQmakeStrFormatToFontColor(QmakeStrFormat format, out Font font, out Color color)
        {
            ConvertQmakeFontToFont(format.Font, out font);
            color = Color.FromArgb(Utility.Red(format.FKColTable), Utility.Green(format.FKColTable), Utility.Blue(format.FKColTable));
        }

        public static void ConvertFontToQmakeFont(Font font, QmakeFont qfont)
        {
            qfont.IsWeight = (font.Style & FontStyle.Bold) != 0;
            qfont.IsItalic = (font.Style & FontStyle.Italic) != 0;
            qfont.IsUnderline = (font.Style & FontStyle.Underline) != 0;
            qfont.IsStrikeOut = (font.Style & FontStyle.Strikeout) != 0;
            qfont.FontName = font.Name;
            // Math.Round defaults to banker's rounding, so 10.5 points becomes 10 and 11.5 becomes
            // 12.
            qfont.Point = (int)Math.Round(font.SizeInPoints);
        }
        public static void ConvertQmakeFontToFont(QmakeFont qfont, out Font font)
        {
            FontStyle fs = FontStyle.Regular;
            if (qfont.IsWeight) fs |= FontStyle.Bold;
            if (qfont.IsItalic) fs |= FontStyle.Italic;
            if (qfont.IsUnderline) fs |= FontStyle.Underline;
            if (qfont.IsStrikeOut) fs |= FontStyle.Strikeout;
            // This Font constructor measures the size in points, matching how Point was stored.
            font = new Font(qfont.FontName, qfont.Point, fs);
        }
    }
}
