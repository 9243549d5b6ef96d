/*
 * Exports quiz results to a spreadsheet with NPOI, picking the OpenXML (.xlsx) or Excel 97-2003
 * (.xls) workbook from the file extension. Export builds a shared set of fonts and cell styles and
 * creates one sheet named "Report". It fills that sheet with a header row followed by result rows,
 * then writes the whole workbook to the file. A QmakeCustomization check picks the layout: either
 * one row per result with a column per question, or a result's details on its first row and each
 * answer on its own row below. Failures are caught, logged and kept for ErrorMessage,
 * ErrorDescription and HasError.
 */
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using QuizFaber.Common.Extensions;
using QuizFaber.Common.Utils;
using QuizFaber.Model.Quiz;
using QuizFaber.Model.Quiz.Results;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace QuizFaber.Report
{
    public class QmakeQuizReportExcel
    {
        /// <summary>
        /// Set by Export's catch or by the property setters; Export and ClearErrAndWarn reset both.
        /// </summary>
        private string _errMsg;
        private string _errDescr;
        /// <summary>
        /// Read through Warnings and HasWarnings and emptied by ClearErrAndWarn; Export does not
        /// reset it.
        /// </summary>
        protected List<string> _warnMsg;

        public QmakeQuizReportExcel()
        {
            _warnMsg = new List<string>();
            _errMsg = null;
            _errDescr = null;
        }

        /// <summary>
        /// Returns false with no error recorded when selectedResults is empty, or when the
        /// extension ends with neither XLSX nor XLS (ToUpper makes the check ignore case); HasError
        /// tells these apart from a caught exception. excelColumnNames is used only by the default
        /// layout and anonymize only by the Norrator one.
        /// </summary>
        public bool Export(string filename, List<QmakeQuizResults> selectedResults,
            List<string> excelColumnNames, bool anonymize = false)
        {
            _errMsg = null;
            _errDescr = null;
            if (selectedResults.Count == 0)
                return false;
            try
            {
                ISheet Sheet;
                // A null filename makes this line throw, and the catch reports it like any other
                // failure.
                string fileExt = Path.GetExtension(filename).ToUpper();

				string pathName = Path.GetDirectoryName(filename);

				if (fileExt.EndsWith("XLSX")) // File with OpenXML format
				{
                    XSSFWorkbook xssfwb = new XSSFWorkbook();

                    // Both branches build the same fonts and styles; the header style is bold with
                    // no fill because it passes null as the colour.
                    XSSFFont font = (XSSFFont)CreateFont(xssfwb, "Calibri", 11);
                    XSSFFont myBoldFont = (XSSFFont)CreateFont(xssfwb, "Calibri", 11, true);
                    XSSFCellStyle borderedCellStyle = (XSSFCellStyle)CreateGenericCellStyle(xssfwb, font);
                    XSSFCellStyle myHeaderStyle = (XSSFCellStyle)CreateGenericCellStyle(xssfwb, myBoldFont, null);
                    XSSFCellStyle numericCellStyle = (XSSFCellStyle)CreateNumericCellStyle(xssfwb, font);
                    XSSFCellStyle decimalCellStyle = (XSSFCellStyle)CreateDecimalCellStyle(xssfwb, font);

                    Sheet = xssfwb.CreateSheet("Report");

                    if (QmakeCustomization.QUIZFABER_BUYER == QmakeCustomization.BUYER_NORRATOR)
                    {
                        // Every result row gets the same number of answer columns, sized by the
                        // largest NumOfQuestions; Max never sees an empty list because that case
                        // returned above.
                        int maxNumOfQuestions = selectedResults.Max(r => r.Header.NumOfQuestions);
                        CreateHeaderRowNorrator(xssfwb, Sheet, myBoldFont, maxNumOfQuestions, anonymize);
                        CreateQuizRowsNorrator(Sheet, selectedResults, borderedCellStyle, numericCellStyle,
                            decimalCellStyle, maxNumOfQuestions, pathName, anonymize);
                    }
                    else
                    {
                        CreateHeaderRow(Sheet, myHeaderStyle, excelColumnNames);
                        CreateQuizRows(Sheet, selectedResults, borderedCellStyle, numericCellStyle, decimalCellStyle);
                    }

                    // FileMode.Create creates or truncates the file, and this happens only after
                    // the sheet is filled, so a failure while building rows leaves an existing
                    // file untouched.
                    using (FileStream stream = new FileStream(filename, FileMode.Create))
                    {
                        xssfwb.Write(stream);
                    }
                    return true;
                }
                else if (fileExt.EndsWith("XLS")) // File with Excel 2003 format
				{
                    // Same steps as the XLSX branch, using the HSSF types for the binary format.
                    HSSFWorkbook hssfwb = new HSSFWorkbook();

                    HSSFFont font = (HSSFFont)CreateFont(hssfwb, "Calibri", 11);
                    HSSFFont myBoldFont = (HSSFFont)CreateFont(hssfwb, "Calibri", 11, true);
                    HSSFCellStyle borderedCellStyle = (HSSFCellStyle)CreateGenericCellStyle(hssfwb, font);
                    HSSFCellStyle myHeaderStyle = (HSSFCellStyle)CreateGenericCellStyle(hssfwb, myBoldFont, null);
                    HSSFCellStyle numericCellStyle = (HSSFCellStyle)CreateNumericCellStyle(hssfwb, font);
                    HSSFCellStyle decimalCellStyle = (HSSFCellStyle)CreateDecimalCellStyle(hssfwb, font);
                    Sheet = hssfwb.CreateSheet("Report");

                    if (QmakeCustomization.QUIZFABER_BUYER == QmakeCustomization.BUYER_NORRATOR)
                    {
                        int maxNumOfQuestions = selectedResults.Max(r => r.Header.NumOfQuestions);
                        CreateHeaderRowNorrator(hssfwb, Sheet, myBoldFont, maxNumOfQuestions, anonymize);
                        CreateQuizRowsNorrator(Sheet, selectedResults, borderedCellStyle, numericCellStyle,
                            decimalCellStyle, maxNumOfQuestions, pathName, anonymize);
                    }
                    else
                    {
                        CreateHeaderRow(Sheet, myHeaderStyle, excelColumnNames);
                        CreateQuizRows(Sheet, selectedResults, borderedCellStyle, numericCellStyle, decimalCellStyle);
                    }

                    using (FileStream stream = new FileStream(filename, FileMode.Create))
                    {
                        hssfwb.Write(stream);
                    }
                    return true;
                }
            }
            catch (Exception e)
            {
				LOGS.WriteError(e);
				_errMsg = e.Message;
                _errDescr = e.ToString();
                return false;
            }
            // Reached only for extensions other than XLSX and XLS.
            return false;
        }

        /// <summary>
        /// Writes the caller's names into row 0 in list order. Nothing checks them against the
        /// columns CreateQuizRows fills, so the list must follow that order, including the points
        /// column when FEATURE_POINTS is on.
        /// </summary>
        private void CreateHeaderRow(ISheet Sheet, ICellStyle borderedCellStyle, List<string> excelColumnNames)
        {
            IRow worksheetRow = Sheet.CreateRow(0);
            int i = 0;
            foreach (string curName in excelColumnNames)
            {
                CreateCell(worksheetRow, i, curName, borderedCellStyle);
                i++;
            }
        }

        /// <summary>
        /// A null fontName falls back to Tahoma, and the height is given in points.
        /// </summary>
        private IFont CreateFont(IWorkbook workbook, string fontName = null, int fontHeightPt = 11, bool isBold = false, bool isItalic = false)
        {
            IFont myFont = workbook.CreateFont();
            myFont.FontHeightInPoints = fontHeightPt;
            myFont.FontName = fontName ?? "Tahoma";
            myFont.IsBold = isBold;
            myFont.IsItalic = isItalic;
            return myFont;
        }

        /// <summary>
        /// With a colour, the style gets a solid fill of that indexed colour; with null, no fill is
        /// set. Every style built here is vertically centred.
        /// </summary>
        private ICellStyle CreateGenericCellStyle(IWorkbook workbook, IFont myFont, short? color = null)
        {
            ICellStyle borderedCellStyle = workbook.CreateCellStyle();
            borderedCellStyle.SetFont(myFont);
            if (color.HasValue)
			{
                borderedCellStyle.FillPattern = FillPattern.SolidForeground;
                borderedCellStyle.FillForegroundColor = color.Value;
            }
            borderedCellStyle.VerticalAlignment = VerticalAlignment.Center;
            return borderedCellStyle;
        }

        /// <summary>
        /// Shows two decimal places with thousands separators, e.g. 1234.5 as 1,234.50; the
        /// Norrator layout uses it for the correct, wrong and unanswered counts.
        /// </summary>
        private ICellStyle CreateNumericCellStyle(IWorkbook workbook, IFont myFont)
        {
            ICellStyle numericCellStyle = workbook.CreateCellStyle();
            numericCellStyle.SetFont(myFont);
            numericCellStyle.VerticalAlignment = VerticalAlignment.Center;
            numericCellStyle.DataFormat = workbook.CreateDataFormat().GetFormat("#,##0.00");
            return numericCellStyle;
        }

        /// <summary>
        /// Shows whole numbers with thousands separators, so 1234.5 displays as 1,235 while the
        /// cell still holds 1234.5; used for answer numbers, weights and points.
        /// </summary>
        private ICellStyle CreateDecimalCellStyle(IWorkbook workbook, IFont myFont)
        {
            ICellStyle decimalCellStyle = workbook.CreateCellStyle();
            decimalCellStyle.SetFont(myFont);
            decimalCellStyle.VerticalAlignment = VerticalAlignment.Center;
            decimalCellStyle.DataFormat = workbook.CreateDataFormat().GetFormat("#,##0");
            return decimalCellStyle;
        }

        /// <summary>
        /// The column order must match CreateQuizRowsNorrator exactly. With 3 questions and
        /// anonymize off, columns 0 to 5 hold the info headers, R1 to R3 are columns 6 to 8,
        /// CORRETTE, ERRATE and VUOTE are 9 to 11, and PUNTEGGIO is 12. Anonymize inserts
        /// IDENTIFICATIVO at column 4 and shifts everything after it right by one. Each call
        /// creates its own yellow, orange and light blue header styles.
        /// </summary>
        private void CreateHeaderRowNorrator(IWorkbook workbook, ISheet Sheet, IFont myHeaderFont,
            int numOfQuestions, bool anonymize)
        {
            IRow worksheetRow = Sheet.CreateRow(0);
            int i = 0;

            ICellStyle infoResultCellStyle = CreateGenericCellStyle(workbook, myHeaderFont, 
                IndexedColors.Yellow.Index);
            ICellStyle errCorCellStyle = CreateGenericCellStyle(workbook, myHeaderFont, 
                IndexedColors.Orange.Index);
            ICellStyle resCellStyle = CreateGenericCellStyle(workbook, myHeaderFont, 
                IndexedColors.LightBlue.Index);

            CreateCell(worksheetRow, i, "NOME QUIZ", infoResultCellStyle); i++;
            CreateCell(worksheetRow, i, "NOME UTENTE", infoResultCellStyle); i++;
            CreateCell(worksheetRow, i, "LOGIN UTENTE", infoResultCellStyle); i++;
            CreateCell(worksheetRow, i, "INFO UTENTE", infoResultCellStyle); i++;
            if (anonymize)
            {
                CreateCell(worksheetRow, i, "IDENTIFICATIVO", infoResultCellStyle); i++;
            }
            CreateCell(worksheetRow, i, "FILE RISPOSTE", infoResultCellStyle); i++;
            CreateCell(worksheetRow, i, "CORRETTORE", infoResultCellStyle); i++;
            for (int c = 0; c < numOfQuestions; c++)
            {
                string cellHeader = "R" + (c + 1).ToString();
                CreateCell(worksheetRow, i, cellHeader, infoResultCellStyle); i++;
            }
            CreateCell(worksheetRow, i, "CORRETTE", errCorCellStyle); i++;
            CreateCell(worksheetRow, i, "ERRATE", errCorCellStyle); i++;
            CreateCell(worksheetRow, i, "VUOTE", errCorCellStyle); i++;
            CreateCell(worksheetRow, i, "PUNTEGGIO", resCellStyle);
        }

        /// <summary>
        /// Each result starts a new row with user name, login, mark, points when FEATURE_POINTS is
        /// on, elapsed time and date, and its answers begin in the next column. The first answer
        /// shares that row, and every later answer gets its own row below with the leading columns
        /// blank. Example: with points off, answers start at column 5, and a result with 3 answers
        /// fills rows r to r+2, so the next result starts at r+3.
        /// </summary>
        private void CreateQuizRows(ISheet Sheet, List<QmakeQuizResults> selectedResults,
            ICellStyle plainCellStyle, ICellStyle numericCellStyle, ICellStyle decimalCellStyle)
		{
            int rowIndex = 1;
            foreach (Model.Quiz.Results.QmakeQuizResults curResult in selectedResults)
            {
                IRow quizRow = Sheet.CreateRow(rowIndex);

                int cellIndex = 0;

                // User name & login
                CreateCell(quizRow, cellIndex, curResult.UserName, plainCellStyle); cellIndex++;
                CreateCell(quizRow, cellIndex, curResult.UserLogin, plainCellStyle); cellIndex++;

                // Mark
                CreateCell(quizRow, cellIndex, curResult.GetMarkToString(), plainCellStyle); cellIndex++;

                // Points if feature active
                if (QmakeCustomization.CheckFeature(QmakeCustomization.FEATURE_POINTS))
                {
                    CreateCell(quizRow, cellIndex, curResult.GetPointsToString(), plainCellStyle); cellIndex++;
                }

                // Elapse time
                CreateCell(quizRow, cellIndex, curResult.GetElapsedTimeToString(), plainCellStyle); cellIndex++;

                // Date and time result
                CreateCell(quizRow, cellIndex, curResult.GetDateResultsToString(), plainCellStyle); cellIndex++;

                // Answers
                int i = 1;
                int resultColumn = cellIndex;
                IRow curQuestRow = quizRow;

                foreach (QmakeQuizResultItem answer in curResult.Answers)
                {
                    if (i > 1)
                    {
                        rowIndex++;
                        curQuestRow = Sheet.CreateRow(rowIndex);
                    }

                    // Per answer: the 1-based question number, short text, weight, selected
                    // answers, explanation and response, then points (0 when missing) if
                    // FEATURE_POINTS is on.
                    CreateNumericCell(curQuestRow, resultColumn, i, decimalCellStyle);
                    CreateCell(curQuestRow, resultColumn + 1, answer.ShortTextQuestion, plainCellStyle);
                    CreateNumericCell(curQuestRow, resultColumn + 2, answer.Weight, decimalCellStyle);
                    CreateCell(curQuestRow, resultColumn + 3, answer.SelectedAnswers, plainCellStyle);
                    CreateCell(curQuestRow, resultColumn + 4, answer.ValidExplanation, plainCellStyle);
                    CreateCell(curQuestRow, resultColumn + 5, answer.Response, plainCellStyle);
                    if (QmakeCustomization.CheckFeature(QmakeCustomization.FEATURE_POINTS))
                    {
                        CreateNumericCell(curQuestRow, resultColumn + 6, 
                            answer.Points.HasValue ? answer.Points.Value : 0, decimalCellStyle);
                    }
                    i++;
                }

                rowIndex++;
            }

            // Columns are sized by the length of header row 0, so the header must be written
            // before this runs; otherwise GetRow(0) returns null.
            int lastColumn = Sheet.GetRow(0).LastCellNum;
            for (int columnIndex = 0; columnIndex <= lastColumn; columnIndex++)
			{
                Sheet.AutoSizeColumn(columnIndex);
                GC.Collect();
            }
        }

        /// <summary>
        /// Writes one row per result, in the column order of CreateHeaderRowNorrator.
        /// </summary>
        private void CreateQuizRowsNorrator(ISheet Sheet, List<QmakeQuizResults> selectedResults,
            ICellStyle plainCellStyle, ICellStyle numericCellStyle, ICellStyle decimalCellStyle,
            int numOfQuestions, string pathName, bool anonymize)
        {
            int rowIndex = 1;
            foreach (Model.Quiz.Results.QmakeQuizResults curResult in selectedResults)
            {
                IRow quizRow = Sheet.CreateRow(rowIndex);
                int cellIndex = 0;

                // Quiz Name & Login
                CreateCell(quizRow, cellIndex, curResult.Header.Name, plainCellStyle); cellIndex++;
                CreateCell(quizRow, cellIndex, curResult.UserName, plainCellStyle); cellIndex++;
                CreateCell(quizRow, cellIndex, curResult.UserLogin, plainCellStyle); cellIndex++;
                CreateCell(quizRow, cellIndex, curResult.UserInfo, plainCellStyle); cellIndex++;

                // Identification if anonymized report
                if (anonymize)
				{
                    // With anonymize on, every result must carry an AnonymousId; .Value on a
                    // missing one throws, and the whole export then fails through Export's catch.
                    CreateNumericCell(quizRow, cellIndex, curResult.AnonymousId.Value, plainCellStyle); cellIndex++;
                }

                // Answers file
                CreateCell(quizRow, cellIndex, curResult.PdfReportFileName, plainCellStyle); cellIndex++;

                // Corrector
                CreateCell(quizRow, cellIndex, curResult.GetCorrector(), plainCellStyle); cellIndex++;

                // Answers
                int answerIndex = 0;
                foreach (QmakeQuizResultItem answer in curResult.Answers)
                {
                    // Unanswered questions show "0", and answers are written as text cells.
                    string response = !string.IsNullOrEmpty(answer.SelectedAnswers) ? answer.SelectedAnswers : "0";
                    CreateCell(quizRow, cellIndex + answerIndex, response, plainCellStyle);
                    answerIndex++;
                }
                // Advancing by numOfQuestions rather than by the number of answers written keeps
                // the score columns under their headers. With anonymize off, a result with 2
                // answers when the widest quiz has 3 leaves column 8 empty and still puts CORRETTE
                // at column 9.
                cellIndex += numOfQuestions;

                // Scores
                CreateNumericCell(quizRow, cellIndex, curResult.NumCorrectAnswers, numericCellStyle); cellIndex++;
                CreateNumericCell(quizRow, cellIndex, curResult.NumWrongAnswers, numericCellStyle); cellIndex++;
                // A missing NumNotAnswered is written as 0.
                CreateNumericCell(quizRow, cellIndex,
                    curResult.NumNotAnswered.HasValue ? curResult.NumNotAnswered.Value : 0, numericCellStyle); cellIndex++;
                CreateNumericCell(quizRow, cellIndex, curResult.GetPoints(), decimalCellStyle); cellIndex++;

                rowIndex++;
            }

            int lastColumn = Sheet.GetRow(0).LastCellNum;
            for (int columnIndex = 0; columnIndex <= lastColumn; columnIndex++)
            {
                Sheet.AutoSizeColumn(columnIndex);
                GC.Collect();
            }
        }

        private void CreateCell(IRow CurrentRow, int CellIndex, string Value, ICellStyle Style)
        {
            ICell cell = CurrentRow.CreateCell(CellIndex);
            cell.SetCellValue(Value);
            cell.CellStyle = Style;
        }

        /// <summary>
        /// The value is stored as a double, so int counts and indexes passed in are widened; the
        /// cell type is set to Numeric after the value.
        /// </summary>
        private void CreateNumericCell(IRow CurrentRow, int CellIndex, double Value, ICellStyle Style)
        {
            ICell cell = CurrentRow.CreateCell(CellIndex);
            cell.SetCellValue(Value);
            cell.CellStyle = Style;
            cell.SetCellType(CellType.Numeric);
        }

        /// <summary>
        /// Besides resetting the errors as Export does, this also empties the warning list.
        /// </summary>
        public void ClearErrAndWarn()
        {
            _errMsg = null;
            _errDescr = null;
            _warnMsg.Clear();
        }

        /// <summary>
        /// True when either text is non-empty, so a false from Export for empty input or an unknown
        /// extension leaves it false.
        /// </summary>
        public bool HasError => !string.IsNullOrEmpty(_errDescr) || !string.IsNullOrEmpty(_errMsg);
        public string ErrorMessage
        {
            get => _errMsg;
            set => _errMsg = value;
        }

        public string ErrorDescription
        {
            get => _errDescr;
            set => _errDescr = value;
        }

        public List<string> Warnings => _warnMsg;

        public bool HasWarnings => _warnMsg.Count() > 0;
    }
}
