/*
 * Produces a PDF through iTextSharp, one paragraph per written row, following the ExportBase
 * contract of Open, WriteRow, NewLine and Close. The constructor picks a base font from the
 * default font name and derives six fonts from the default size, and WriteRow selects among them
 * by QmakeExportFontType. Writes are ignored until Open has created the document. The static
 * ChangeMetadata works on its own, taking an existing PDF and writing a copy with a rewritten
 * information dictionary.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using QuizFaber.Common.Utils;
using System;
using System.Collections;
using System.IO;

namespace QuizFaber.Common.Export
{
    public class ExportPDF : ExportBase
    {
        //https://itextsharp.sourceforge.io/

        private iTextSharp.text.Document pdfDoc = null;
        /// <summary>
        /// The writer binds pdfDoc to stream. All three are created together in Open and closed
        /// together in Close.
        /// </summary>
        private PdfWriter writer = null;
        private FileStream stream = null;

        private iTextSharp.text.Font titleFont;
        private iTextSharp.text.Font questionFont;
        private iTextSharp.text.Font answerFont;
        private iTextSharp.text.Font copyFont;
        private iTextSharp.text.Font introEpiFont;
        private iTextSharp.text.Font normalFont;

        public ExportPDF(string fontFamily, string fontName, int fontSize) : base(fontFamily, fontName, fontSize)
        {
            pdfDoc = null;
            writer = null;
            // The name is compared case-insensitively, and names other than Helvetica and Courier
            // fall back to Times Roman. defFontName must not be null, because ToLower is called on
            // it.
            int font = iTextSharp.text.Font.TIMES_ROMAN;
            //Préconfigure font
            if (defFontName.ToLower() == "times new roman")
            {
                font = iTextSharp.text.Font.TIMES_ROMAN;
            }
            else if (defFontName.ToLower() == "helvetica")
            {
                font = iTextSharp.text.Font.HELVETICA;
            }
            else if (defFontName.ToLower() == "courier")
            {
                font = iTextSharp.text.Font.COURIER;
            }
            // Sizes are relative to the default size: with 12, for example, the title font is 14
            // and the copy font 8, while all other fonts stay at 12.
            titleFont = new iTextSharp.text.Font(font, defFontSize + 2, iTextSharp.text.Font.BOLD);
            questionFont = new iTextSharp.text.Font(font, defFontSize, iTextSharp.text.Font.BOLD);
            answerFont = new iTextSharp.text.Font(font, defFontSize, iTextSharp.text.Font.NORMAL);
            copyFont = new iTextSharp.text.Font(font, defFontSize - 4, iTextSharp.text.Font.NORMAL);
            introEpiFont = new iTextSharp.text.Font(font, defFontSize, iTextSharp.text.Font.ITALIC);
            normalFont = new iTextSharp.text.Font(font, defFontSize, iTextSharp.text.Font.NORMAL);
        }
        public override bool Open(string fileName)
        {
            // Opening only proceeds when no document exists yet, so a second call returns false.
            if (pdfDoc == null)
            {
                try
                {
                    pdfDoc = new iTextSharp.text.Document();
                    // FileMode.Create creates the file or overwrites an existing one.
                    stream = new FileStream(fileName, FileMode.Create);
                    writer = PdfWriter.GetInstance(pdfDoc, stream);
                    // The document must be opened before any Add call.
                    pdfDoc.Open();
                    return true;
                }
                catch (Exception ex)
                {
                    // Failures are logged and reported through the false return rather than
                    // thrown.
                    LOGS.WriteError(ex);
                }
            }
            return false;
        }
        public override void Close()
        {
            if (pdfDoc != null)
            {
                // The document is closed first so its remaining content is written out through the
                // writer before the writer and the file stream are closed.
                pdfDoc.Close();
                writer.Close();
                stream.Close();
            }
        }
        public override void WriteRow(string text)
        {
            if (pdfDoc != null)
            {
                pdfDoc.Add(new iTextSharp.text.Paragraph(text, this.normalFont));
            }
        }

        /// <summary>
        /// Only the title font also changes alignment, to centered. An unknown font type falls back
        /// to the normal font.
        /// </summary>
        public override void WriteRow(string text, QmakeExportFontType fontType)
        {
            if (pdfDoc != null)
            {
                iTextSharp.text.Font font = null;
                int alignment = iTextSharp.text.Element.ALIGN_LEFT;
                if(fontType == QmakeExportFontType.TITLE_FONT)
                {
                    font = this.titleFont;
                    alignment = iTextSharp.text.Element.ALIGN_CENTER;
                }
                else if (fontType == QmakeExportFontType.INTRO_EPI_FONT)
                {
                    font = this.introEpiFont;
                }
                else if (fontType == QmakeExportFontType.QUESTION_FONT)
                {
                    font = this.questionFont;
                }
                else if (fontType == QmakeExportFontType.ANSWER_FONT)
                {
                    font = this.answerFont;
                }
                else if (fontType == QmakeExportFontType.COPY_FONT)
                {
                    font = this.copyFont;
                }
                else
                {
                    font = this.normalFont;
                }
                iTextSharp.text.Paragraph p = new iTextSharp.text.Paragraph(text, font);
                p.Alignment = alignment;
                pdfDoc.Add(p);
            }
        }

        public override void NewLine()
        {
            if (pdfDoc != null)
            {
                // Adds a newline chunk, giving a blank line between paragraphs.
                pdfDoc.Add(iTextSharp.text.Chunk.Newline);
            }
        }


        /// <summary>
        /// Copies inputFile to outputFile with an updated information dictionary and returns true
        /// on success. Title and Subject are replaced only when the new value is non-empty, and
        /// Creator is always set to the product name, version and subversion. Author joins author
        /// and company with " @ " (for example A @ B), or holds whichever one is given, and is left
        /// unchanged when both are empty.
        /// </summary>
        public static bool ChangeMetadata(string inputFile, string outputFile, string title, string argument, string author, string company)
        {
            try
            {
                // Read input file
                PdfReader reader = new PdfReader(inputFile);

                // Create output file
                FileStream output = new FileStream(outputFile, FileMode.Create);

                // To alter the document information dict we need to use a PdfStamper
                PdfStamper stamper = new PdfStamper(reader, output);

                // Update dictionary (copy the existing dict)
                var docInfo = reader.Info;
                if (!string.IsNullOrEmpty(title))
                {
                    docInfo["Title"] = title;
                }
                if (!string.IsNullOrEmpty(argument))
                {
                    docInfo["Subject"] = argument;
                }
                // Add new data RE: Creator
                docInfo["Creator"] = Constants.QUIZFABER_NAME + " " + Constants.QUIZFABER_VERSION + " " + Constants.QUIZFABER_SUBVERSION;

                string autorInfo = "";
                if (!string.IsNullOrEmpty(author))
                {
                    autorInfo += author;
                }

                if (!string.IsNullOrEmpty(company))
                {
                    if(autorInfo.Length > 0)
                    {
                        autorInfo += " @ ";
                    }
                    autorInfo += company;
                }

                if (!string.IsNullOrEmpty(autorInfo))
                {
                    docInfo["Author"] = autorInfo;
                }

                // Update meta info to PDFStamper instance
                stamper.MoreInfo = docInfo;

                // Close the stamper and output document
                stamper.Close();
                output.Close();

                // Close the input document
                reader.Close();
                return true;
            }
            catch (Exception ex)
            {
                // Any failure is logged and gives false instead of an exception.
                LOGS.WriteError(ex);
            }
            return false;
        }
    }

}
