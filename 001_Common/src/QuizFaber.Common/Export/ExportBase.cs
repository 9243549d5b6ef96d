/*
 * Defines the contract the PDF and RTF exporters share: Open a target file, add rows of text
 * (optionally styled by QmakeExportFontType) and blank lines, then Close. The constructor stores
 * the default font settings from which subclasses size their styles.
 */
namespace QuizFaber.Common.Export
{
    public abstract class ExportBase
    {
        protected string defFontFamily = null;
        protected string defFontName = null;
        protected int defFontSize = 0;

        public abstract bool Open(string fileName);
        public abstract void Close();
        public abstract void WriteRow(string text);
        public abstract void WriteRow(string text, QmakeExportFontType fontType);
        public abstract void NewLine();

        public ExportBase(string fontFamily, string fontName, int fontSize)
        {
            this.defFontFamily = fontFamily;
            this.defFontSize = fontSize;
            this.defFontName = fontName;
        }
    }
}
