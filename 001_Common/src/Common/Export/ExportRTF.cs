/*
 * Produces an RTF file with the ESCommon.Rtf library, following the ExportBase contract. Open
 * creates an in-memory RtfDocument, registers the font named in the constructor and opens the
 * output file. WriteRow and NewLine only append paragraphs to that document, and nothing reaches
 * the file until Close serializes the whole document. Calls made before Open are ignored.
 */
using System;
using System.Collections.Generic;
using ESCommon.Rtf;
using System.IO;
using QuizFaber.Common.Utils;

namespace QuizFaber.Common.Export
{
    public class ExportRTF : ExportBase
    {
        private RtfDocument rtfDoc = null;
        private RtfWriter rtfWriter = null;
        /// <summary>
        /// Opened in Open, which creates or overwrites the file at once; the file stays empty until
        /// Close writes the document.
        /// </summary>
        private TextWriter writer = null;
        private RtfFont currentFont = null;

        public ExportRTF(string fontFamily, string fontName, int fontSize) : base(fontFamily, fontName, fontSize)
        {
            this.rtfDoc = null;
            this.rtfWriter = null;
            this.currentFont = new RtfFont(fontName);
        }
        /// <summary>
        /// Returns false if a document already exists or if creating the writer fails; the failure
        /// is logged.
        /// </summary>
        public override bool Open(string fileName)
        {
            if (rtfDoc == null)
            {
                try
                {                    
                    rtfDoc = new RtfDocument();
                    rtfWriter = new RtfWriter();
                    writer = new StreamWriter(fileName);
                    rtfDoc.FontTable.Add(this.currentFont);
                    return true;
                }
                catch (Exception ex)
                {
                    LOGS.WriteError(ex);
                }
            }
            return false;
        }
        public override void Close()
        {
            if (rtfDoc != null)
            {
                // The whole document is serialized here in one pass, so Close must be called or
                // the content is lost.
                rtfWriter.Write(writer, rtfDoc);

                writer.Close();
            }
        }
        public override void WriteRow(string text)
        {
            if (rtfDoc != null)
            {                
                // Plain row: default size, left aligned, no character formatting.
                RtfParagraphFormatting paraForm = new RtfParagraphFormatting(this.defFontSize, RtfTextAlign.Left);
                RtfFormattedParagraph rtfPara = new RtfFormattedParagraph(paraForm);

                rtfPara.AppendText(text);
                rtfDoc.Contents.AddRange(new[] { rtfPara });
            }
        }

        /// <summary>
        /// Uses the same size and style table as ExportPDF. The title is the default size plus 2,
        /// bold and centered; intro and epilogue text is italic; questions are bold; answers and
        /// unknown types are regular; copy text is the default size minus 4. With a default size of
        /// 12, copy text gets 8.
        /// </summary>
        public override void WriteRow(string text, QmakeExportFontType fontType)
        {
            if (rtfDoc != null)
            {
                int fontSize;
                RtfCharacterFormatting charForm;
                RtfTextAlign textAlign = RtfTextAlign.Left;
                if (fontType == QmakeExportFontType.TITLE_FONT)
                {
                    fontSize = this.defFontSize + 2;
                    charForm = RtfCharacterFormatting.Bold;
                    textAlign = RtfTextAlign.Center;
                }
                else if (fontType == QmakeExportFontType.INTRO_EPI_FONT)
                {
                    fontSize = this.defFontSize;
                    charForm = RtfCharacterFormatting.Italic;
                }
                else if (fontType == QmakeExportFontType.QUESTION_FONT)
                {
                    fontSize = this.defFontSize;
                    charForm = RtfCharacterFormatting.Bold;
                }
                else if (fontType == QmakeExportFontType.ANSWER_FONT)
                {
                    fontSize = this.defFontSize;
                    charForm = RtfCharacterFormatting.Regular;
                }
                else if (fontType == QmakeExportFontType.COPY_FONT)
                {
                    fontSize = this.defFontSize - 4;
                    charForm = RtfCharacterFormatting.Regular;
                }
                else
                {
                    fontSize = this.defFontSize;
                    charForm = RtfCharacterFormatting.Regular;
                }

                RtfParagraphFormatting paraForm = new RtfParagraphFormatting(fontSize, textAlign);
                RtfFormattedParagraph rtfPara = new RtfFormattedParagraph(paraForm);

                rtfPara.AppendText(new RtfFormattedText(text, charForm));
                rtfDoc.Contents.AddRange(new[] { rtfPara });
            }
        }

        public override void NewLine()
        {
            if (rtfDoc != null)
            {
                RtfParagraphFormatting paraForm = new RtfParagraphFormatting(this.defFontSize, RtfTextAlign.Center);
                RtfFormattedParagraph rtfPara = new RtfFormattedParagraph(paraForm);
                // Appends a paragraph holding only a paragraph break, which shows as an empty
                // line.
                rtfPara.AppendParagraph();
                rtfDoc.Contents.AddRange(new[] { rtfPara });
            }
        }
    }

}
