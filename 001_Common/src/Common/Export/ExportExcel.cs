/*
 * Writes an Excel 2003 XML Spreadsheet (SpreadsheetML) as text to a StreamWriter that the caller
 * supplies and keeps; the class never flushes or closes it. The caller must keep the element
 * order: Open once for the header and style table, then for each sheet OpenSheet, rows made with
 * StartRow, WriteCell and EndRow or with a WriteRow overload, CloseSheet, and finally Close. Cells
 * refer to styles by id, so the ids WriteCell builds from GetFontSuffix and its bold and italic
 * flags must match the ones Open registers through GetStyle.
 */
using System;
using System.IO;

namespace QuizFaber.Common.Export
{
    public class ExportExcel
    {
        /// <summary>
        /// Default font family, written as x:Family in every font style that Open registers.
        /// </summary>
        private string defFontFamily = null;
        private string defFontName = null;
        /// <summary>
        /// Size WriteCell uses when it is passed a font size of 0; see GetFontSuffix.
        /// </summary>
        private int defFontSize = 0;
        /// <summary>
        /// Destination for all output; every method writes to it directly, with no buffering of its
        /// own.
        /// </summary>
        private StreamWriter excelDoc = null;

        public ExportExcel(StreamWriter excelDoc, string fontFamily, string fontName, int fontSize)
        {
            this.excelDoc = excelDoc;
            this.defFontName = fontName;
            this.defFontSize = fontSize;
            this.defFontFamily = fontFamily;
        }

        public void Open()
        {
            // Author, last author and company all receive the product name, and the version goes
            // into the Version element.
            string docProp = GetDocumentProperties(Constants.QUIZFABER_NAME, Constants.QUIZFABER_NAME, Constants.QUIZFABER_VERSION);
            // The sixteen generated font styles cover sizes 8, 10, 12 and 14, each plain, bold,
            // italic and bold italic, giving ids such as StringLiteral10 or
            // BoldItalicStringLiteral14. The four number styles after them serve WriteCell for
            // decimals, floating-point values, integers and dates, and they ignore font size and
            // flags. Styles is closed here but Workbook is not, so Close must follow the last
            // sheet.
            string toWrite =
@"<?xml version=""1.0""?>
<?mso-application progid=""Excel.Sheet""?>
<Workbook xmlns=""urn:schemas-microsoft-com:office:spreadsheet""
 xmlns:o=""urn:schemas-microsoft-com:office:office""
 xmlns:x=""urn:schemas-microsoft-com:office:excel""
 xmlns:ss=""urn:schemas-microsoft-com:office:spreadsheet""
 xmlns:html=""http://www.w3.org/TR/REC-html40"">
" + docProp +
@"<OfficeDocumentSettings xmlns=""urn:schemas-microsoft-com:office:office"">
  <AllowPNG/>
</OfficeDocumentSettings>
<ExcelWorkbook xmlns=""urn:schemas-microsoft-com:office:excel"">
<WindowHeight>4935</WindowHeight>
<WindowWidth>13395</WindowWidth>
<WindowTopX>360</WindowTopX>
<WindowTopY>45</WindowTopY>
<ProtectStructure>False</ProtectStructure>
<ProtectWindows>False</ProtectWindows>
</ExcelWorkbook>
 <Styles>
 <Style ss:ID=""Default"" ss:Name=""Normal"">
 <Alignment ss:Vertical=""Bottom""/>
 <Borders/>
 <Font/>
 <Interior/>
 <NumberFormat/>
 <Protection/>
 </Style>
 " +
        GetStyle(defFontFamily, defFontName, 8, false, false, false, false) +
        GetStyle(defFontFamily, defFontName, 8, true, false, false, false) +
        GetStyle(defFontFamily, defFontName, 8, false, true, false, false) +
        GetStyle(defFontFamily, defFontName, 8, true, true, false, false) +
        GetStyle(defFontFamily, defFontName, 10, false, false, false, false) +
        GetStyle(defFontFamily, defFontName, 10, true, false, false, false) +
        GetStyle(defFontFamily, defFontName, 10, false, true, false, false) +
        GetStyle(defFontFamily, defFontName, 10, true, true, false, false) +
        GetStyle(defFontFamily, defFontName, 12, false, false, false, false) +
        GetStyle(defFontFamily, defFontName, 12, true, false, false, false) +
        GetStyle(defFontFamily, defFontName, 12, false, true, false, false) +
        GetStyle(defFontFamily, defFontName, 12, true, true, false, false) +
        GetStyle(defFontFamily, defFontName, 14, false, false, false, false) +
        GetStyle(defFontFamily, defFontName, 14, true, false, false, false) +
        GetStyle(defFontFamily, defFontName, 14, false, true, false, false) +
        GetStyle(defFontFamily, defFontName, 14, true, true, false, false) +
@"<Style ss:ID=""Decimal"">
 <NumberFormat ss:Format=""0.0000""/>
 </Style>
 <Style ss:ID=""Double"">
 <NumberFormat ss:Format=""0.00;[Red]0.00""/>
 </Style>
 <Style ss:ID=""Integer"">
 <NumberFormat ss:Format=""0""/>
 </Style>
 <Style ss:ID=""DateLiteral"">
 <NumberFormat ss:Format=""mm/dd/yyyy;@""/>
 </Style>
 </Styles>";
            this.excelDoc.WriteLine(toWrite);
        }

        /// <summary>
        /// Builds the DocumentProperties block with CRLF line ends and an empty Created element.
        /// </summary>
        private string GetDocumentProperties(string author, string company, string version)
        {
            string docProp = "<DocumentProperties xmlns=\"urn:schemas-microsoft-com:office:office\">\r\n";
            docProp += "<Author>" + author + "</Author>\r\n";
            docProp += "<LastAuthor>" + author + "</LastAuthor>\r\n";
            docProp += "<Created></Created>\r\n";
            docProp += "<Company>" + company + "</Company>\r\n";
            docProp += "<Version>" + version + "</Version>\r\n";
            docProp += "</DocumentProperties>\r\n";
            return docProp;
        }

        /// <summary>
        /// Returns one Style element. Its id lists the active flags in the fixed order Bold,
        /// Italic, Underline, StrikeThrough, followed by StringLiteral and the size: for example,
        /// bold and italic at size 12 give BoldItalicStringLiteral12. WriteCell rebuilds ids with
        /// the same prefix order, so changing the order here breaks the match.
        /// </summary>
        private string GetStyle(string fontFamily, string fontName, int size, bool isBold, bool isItalic, bool isUnderline, bool isStrikeThrough)
        {
            string styleId = "";
            if (isBold)
            {
                styleId += "Bold";
            }
            if (isItalic)
            {
                styleId += "Italic";
            }
            if (isUnderline)
            {
                styleId += "Underline";
            }
            if (isStrikeThrough)
            {
                styleId += "StrikeThrough";
            }
            styleId = styleId + "StringLiteral" + size.ToString();
            string style = "<Style ss:ID=\"" + styleId + "\">\r\n";
            style += " <Font x:Family=\"" + fontFamily + "\" ";
            if (isBold)
            {
                style += " ss:Bold=\"1\"";
            }
            if (isItalic)
            {
                style += " ss:Italic=\"1\"";
            }
            if (isUnderline)
            {
                style += " ss:Underline=\"1\"";
            }
            if (isStrikeThrough)
            {
                style += " ss:StrikeThrough=\"1\"";
            }
            
            style = style + " ss:Size=\"" + size.ToString() + "\"";
            style = style + " ss:FontName=\"" + fontName + "\"";
            style += "/>\r\n";
            // Format @ makes Excel treat the cell as text, so strings that look like numbers or
            // dates are kept as written.
            style += "  <NumberFormat ss:Format=\"@\"/>\r\n";
            style += "</Style>\r\n";
            return style;
        }

        /// <summary>
        /// Ends the Workbook element that Open left open; call it after the last CloseSheet.
        /// </summary>
        public void Close()
        {
            this.excelDoc.WriteLine("</Workbook>");
        }

        /// <summary>
        /// Starts a Worksheet and its Table, and every row written until CloseSheet belongs to this
        /// sheet. Each entry of columnsWidth adds one Column element with a fixed width and
        /// auto-fit turned off, applied to columns from left to right. A null array adds none.
        /// </summary>
        public void OpenSheet(string sheetName, int[] columnsWidth)
        {
            this.excelDoc.WriteLine(" <Worksheet ss:Name=\"" + sheetName + "\">");
            this.excelDoc.WriteLine("<Table>");
            if (columnsWidth != null)
            {
                foreach (int width in columnsWidth)
                {
                    this.excelDoc.WriteLine("<Column ss:AutoFitWidth=\"0\" ss:Width=\"" + width.ToString() + "\" />");
                }
            }
        }

        public void CloseSheet()
        {
            this.excelDoc.WriteLine("</Table>");
            // WorksheetOptions must follow the Table inside the Worksheet. It sets the page
            // margins and marks the sheet as selected.
            this.excelDoc.WriteLine(@"<WorksheetOptions xmlns=""urn:schemas-microsoft-com:office:excel"">
<PageSetup>
<Header x:Margin=""0.3""/>
<Footer x:Margin=""0.3""/>
<PageMargins x:Bottom=""0.75"" x:Left=""0.7"" x:Right=""0.7"" x:Top=""0.75""/>
</PageSetup>
<Selected/>
<ProtectObjects>False</ProtectObjects>
<ProtectScenarios>False</ProtectScenarios>
</WorksheetOptions>");
            this.excelDoc.WriteLine(" </Worksheet>");

        }

        public void StartRow()
        {
            this.excelDoc.WriteLine("<Row>");
        }

        /// <summary>
        /// Opens a row and pads it with startCol - 1 empty cells, so the next WriteCell lands in
        /// column startCol. For example, startCol 3 writes two empty cells, and 1 or less writes
        /// none. The caller must end the row with EndRow.
        /// </summary>
        public void StartRow(int startCol)
        {
            this.excelDoc.WriteLine("<Row>");
            for (int i = 1; i < startCol; i++)
            {
                this.WriteCell(null, 0, false, false);
            }
        }

        public void EndRow()
        {
            this.excelDoc.WriteLine("</Row>");
        }

        /// <summary>
        /// Writes a row with no cells, which shows as a blank line between blocks.
        /// </summary>
        public void WriteRow()
        {
            this.excelDoc.WriteLine("<Row>");
            this.excelDoc.WriteLine("</Row>");
        }

        /// <summary>
        /// Writes a complete one-cell row, padded the same way as StartRow(int) so that obj lands
        /// in column startCol.
        /// </summary>
        public void WriteRow(int startCol, object obj, int fontSize, bool isBold, bool isItalic)
        {
            this.excelDoc.WriteLine("<Row>");
            for (int i = 1; i < startCol; i++)
            {
                this.WriteCell(null, 0, false, false);
            }
            this.WriteCell(obj, fontSize, isBold, isItalic);
            this.excelDoc.WriteLine("</Row>");
        }

        public void WriteRow(object obj, int fontSize, bool isBold, bool isItalic)
        {
            WriteRow(1, obj, fontSize, isBold, isItalic);
        }

        public void WriteRow(object obj)
        {
            WriteRow(1, obj, 0, false, false);
        }

        public void WriteCell(object obj)
        {
            WriteCell(obj, 0, false, false);
        }

        /// <summary>
        /// Writes one Cell element, choosing the Excel data type and style from the runtime type of
        /// obj. Only string cells use the bold and italic flags. Strings, booleans, null and DBNull
        /// take their font size through GetFontSuffix, while the other types use the fixed number
        /// or date styles. With fontSize 0 the constructor's size is used unchanged, so it must be
        /// 8, 10, 12 or 14 for the style id to exist.
        /// </summary>
        public void WriteCell(object obj, int fontSize, bool isBold, bool isItalic)
        {
            string fontSuffix = GetFontSuffix(fontSize);
            // A null value becomes an empty string cell, so the row keeps its column positions.
            if (obj == null)
            {
                this.excelDoc.Write("<Cell ss:StyleID=\"" + "StringLiteral" + fontSuffix + "\"><Data ss:Type=\"String\">");
                this.excelDoc.Write("");
                this.excelDoc.Write("</Data></Cell>\r\n");
                return;
            }
            string data;
            DateTime dateTime;
            string dateTimeXml;
            // The switch compares full type names, so only the listed types are accepted. Any
            // other type, including unsigned integers and SByte, reaches the default branch and
            // throws.
            String type = obj.GetType().ToString();
            switch (type)
            {
                case "System.String":
                    data = obj.ToString();
                    data = data.Trim();
                    // The ampersand is escaped first. Doing it after the other two would turn the
                    // &gt; and &lt; just produced into &amp;gt; and &amp;lt;.
                    data = data.Replace("&", "&amp;");
                    data = data.Replace(">", "&gt;");
                    data = data.Replace("<", "&lt;");
                    // Picks the style prefix that GetStyle builds for the same bold and italic
                    // flags.
                    if (!isBold && !isItalic)
                    {
                        this.excelDoc.Write("<Cell ss:StyleID=\"StringLiteral" + fontSuffix + "\">");
                    }
                    else if(!isBold && isItalic)
                    {
                        this.excelDoc.Write("<Cell ss:StyleID=\"ItalicStringLiteral" + fontSuffix + "\">");
                    }
                    else if (isBold && !isItalic)
                    {
                        this.excelDoc.Write("<Cell ss:StyleID=\"BoldStringLiteral" + fontSuffix + "\">");
                    }
                    else
                    {
                        this.excelDoc.Write("<Cell ss:StyleID=\"BoldItalicStringLiteral" + fontSuffix +  "\">");
                    }

                    this.excelDoc.Write("<Data ss:Type=\"String\">");
                    this.excelDoc.Write(data);
                    this.excelDoc.Write("</Data></Cell>\r\n");
                    break;
                case "System.DateTime":
                    //"yyyy-MM-ddTHH:mm:ss.000"
                    dateTime = (DateTime)obj;
                    dateTimeXml = "";
                    // Builds the text SpreadsheetML expects for DateTime data, padding month, day,
                    // hour, minute and second to two digits; for example, hour 7 and minute 4 give
                    // T07:04. The year is not padded, and milliseconds are always written as .000.
                    dateTimeXml = dateTime.Year.ToString() + "-" + (dateTime.Month < 10 ? "0" + dateTime.Month.ToString(): dateTime.Month.ToString()) + "-" + (dateTime.Day < 10 ? "0" + dateTime.Day.ToString() : dateTime.Day.ToString()) + "T" + (dateTime.Hour < 10 ? "0" + dateTime.Hour.ToString() : dateTime.Hour.ToString()) + ":" + (dateTime.Minute < 10 ? "0" + dateTime.Minute.ToString() : dateTime.Minute.ToString()) + ":" + (dateTime.Second < 10 ? "0" + dateTime.Second.ToString() : dateTime.Second.ToString()) + ".000";

                    // DateLiteral ignores fontSize, so date cells use the workbook's default font.
                    this.excelDoc.Write("<Cell ss:StyleID=\"DateLiteral\">");
                    this.excelDoc.Write("<Data ss:Type=\"DateTime\">");
                    this.excelDoc.Write(dateTimeXml);
                    this.excelDoc.Write("</Data></Cell>\r\n");
                    break;
                case "System.Boolean":
                    this.excelDoc.Write("<Cell ss:StyleID=\"" + "StringLiteral" + fontSuffix + "\"><Data ss:Type=\"String\">");
                    // Booleans are written as the text True or False, not as Excel boolean values.
                    this.excelDoc.Write(obj.ToString());
                    this.excelDoc.Write("</Data></Cell>\r\n");
                    break;
                case "System.Int16":
                case "System.Int32":
                case "System.Int64":
                case "System.Byte":
                    // The Integer style uses format 0, so whole numbers show without decimals.
                    this.excelDoc.Write("<Cell ss:StyleID=\"" + "Integer\"><Data ss:Type=\"Number\">");
                    this.excelDoc.Write(obj.ToString());
                    this.excelDoc.Write("</Data></Cell>\r\n");
                    break;
                case "System.Decimal":
                    this.excelDoc.Write("<Cell ss:StyleID=\"" + "Decimal\"><Data ss:Type=\"Number\">");
                    string s = obj.ToString();
                    // ToString follows the current culture, which may use a comma as the decimal
                    // separator. SpreadsheetML needs a dot, so for example 3,25 becomes 3.25. The
                    // Decimal style then shows four decimals.
                    string s2 = s.Replace(",", ".");
                    this.excelDoc.Write(s2);
                    this.excelDoc.Write("</Data></Cell>\r\n");
                    break;
                case "System.Single":
                case "System.Double":
                    this.excelDoc.Write("<Cell ss:StyleID=\"" + "Double\"><Data ss:Type=\"Number\">");
                    string s3 = obj.ToString();
                    // Same comma-to-dot conversion as for decimal. The Double style shows two
                    // decimals, and its second format section shows negative values in red.
                    string s4 = s3.Replace(",", ".");
                    this.excelDoc.Write(s4);
                    this.excelDoc.Write("</Data></Cell>\r\n");
                    break;
                case "System.DBNull":
                    // DBNull is written like null, as an empty string cell.
                    this.excelDoc.Write("<Cell ss:StyleID=\"" + "StringLiteral" + fontSuffix + "\"><Data ss:Type=\"String\">");
                    this.excelDoc.Write("");
                    this.excelDoc.Write("</Data></Cell>\r\n");
                    break;
                default:
                    throw (new Exception(obj.GetType().ToString() + " not handled."));
            }
        }

        /// <summary>
        /// Maps a requested size to one of the four sizes Open registers, rounding up. A size of 0
        /// means the default size. Anything up to 8, including negatives, gives 8; 9 and 10 give
        /// 10; 11 and 12 give 12; 13 or more gives 14. For example, 11 yields 12.
        /// </summary>
        private string GetFontSuffix(int fontSize)
        {
            string fontSuffix = "";
            if (fontSize == 0)
            {
                fontSuffix += this.defFontSize.ToString();
                return fontSuffix;
            }

            if (fontSize <= 8)
            {
                fontSuffix += "8";
                return fontSuffix;
            }

            if (fontSize > 8 && fontSize <= 10)
            {
                fontSuffix += "10";
                return fontSuffix;
            }

            if (fontSize > 10 && fontSize <= 12)
            {
                fontSuffix += "12";
                return fontSuffix;
            }

            if (fontSize >= 13)
            {
                fontSuffix += "14";
                return fontSuffix;
            }

            return fontSuffix;
        }
    }
}
