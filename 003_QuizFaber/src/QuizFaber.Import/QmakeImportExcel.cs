/*
 * Builds quiz questions from an Excel 97-2003 (HSSF) workbook and adds them to a scenario.
 * ReadExcel opens the file and hands the workbook to ReadWorkbook, which picks a sheet and steps
 * through it one question block at a time. ManageRow reads each block through AddQuestion,
 * AddCategory and AddAnswer. Every cell is placed by offsets from the question cell, taken from
 * the import parameters. Failures are kept in ErrorMessage and ErrorDescription, which the
 * constructor nulls and no later call clears.
 */
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using QuizFaber.Common.Extensions;
using QuizFaber.Common.Utils;
using QuizFaber.Model.Layouts;
using QuizFaber.Model.Questions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace QuizFaber.Import
{
    public class QmakeImportExcel
    {
		/// <summary>
		/// Receives every question created through NewQuestion and every category name found during
		/// the import.
		/// </summary>
		private readonly QmakeScenario scenario;
		/// <summary>
		/// Sheet name, scanned row range and the row/column offsets that locate each part of a
		/// question block.
		/// </summary>
		private readonly QmakeImportExcelParams excelParams;

		/// <summary>
		/// Set by ReadExcel on an exception and by ReadWorkbook when the workbook has no sheet;
		/// _errDescr is set only on exceptions, so it stays null in the missing-sheet case.
		/// </summary>
		protected string _errMsg;
		protected string _errDescr;

		public QmakeImportExcel(QmakeScenario scenario, QmakeImportExcelParams excelParams)
		{
			this.scenario = scenario;
			this.excelParams = excelParams;

			_errMsg = null;
			_errDescr = null;
		}

		/// <summary>
		/// Read a spreadsheet in Excel format
		/// </summary>
		public bool ReadExcel(string fileName)
		{
			// Any exception, whether from opening the file or from parsing it, ends in false with
			// the message and full exception text kept; the using block closes the stream even
			// when ReadWorkbook returns early.
			try
			{
				HSSFWorkbook hssfwb;
				using (FileStream file = new FileStream(fileName, FileMode.Open, FileAccess.Read))
				{
					// HSSFWorkbook reads only the binary .xls format, so an .xlsx file fails here
					// and is reported through the catch.
					hssfwb = new HSSFWorkbook(file);
					return ReadWorkbook(hssfwb);
				}
			}
			catch (Exception e)
			{
				_errMsg = e.Message;
				_errDescr = e.ToString();
				return false;
			}
		}

		/// <summary>
		/// Read HSSF File
		/// </summary>
		private bool ReadWorkbook(HSSFWorkbook hssfwb)
		{
			// GetSheet gives null for an unknown name; the code then falls back to the first sheet
			// by index and fails only when the workbook has no sheets at all.
			ISheet sheet = hssfwb.GetSheet(excelParams.SheetName);
			if (sheet == null)
			{
				List<string> sheetNames = GetAllSheetName(hssfwb);
				if (sheetNames.Count > 0)
				{
					sheet = hssfwb.GetSheet(sheetNames[0]);
                }
				else
				{
					_errMsg = "Sheet not found : " + excelParams.SheetName;
					return false;
				}
			}

			// Rows from HeaderRowNum to LastRowNum - FooterRowNum, both inclusive, are scanned;
			// ManageRow returns the start of the next block, while a null row advances by one.
			// Example: HeaderRowNum 1 and QuestionRowDistance 6 with no gaps put questions at rows
			// 1, 7 and 13.
			int rowNum = excelParams.HeaderRowNum;
			// One-based and incremented for every block handed to ManageRow, even when its
			// question cell is empty, so it must follow the numbering written in the sheet for
			// AddQuestion's prefix stripping to work.
			int countQuestion = 1;

			while (rowNum <= sheet.LastRowNum - excelParams.FooterRowNum)
			{
				IRow questRow = sheet.GetRow(rowNum);
				if (questRow != null)
				{
					rowNum = ManageRow(sheet, questRow, rowNum, countQuestion);
					countQuestion++;
				}
				else
					rowNum++;
			}

			scenario.Num = 1;
			return true;
		}

		/// <summary>
		/// Reads one question block starting at rowNum and returns the row where the next block
		/// begins. rNum keeps the question row because rowNum moves while answers are read. The
		/// return value depends only on rNum and QuestionRowDistance, so the number of answers
		/// found never shifts the next block.
		/// </summary>
		private int ManageRow(ISheet sheet, IRow questRow, int rowNum, int questNum)
		{
			int rNum = rowNum;
			ICell questCell = questRow.GetCell(excelParams.QuestionColumn, MissingCellPolicy.RETURN_NULL_AND_BLANK);
			Question question = AddQuestion(questCell, questNum);
			if (question != null)
			{
				// Category offsets are relative to the question cell; the LastCellNum check skips
				// rows too short to reach that column.
				IRow categoryRow = sheet.GetRow(rowNum + excelParams.CategoryRow);
                int categoryIndex = excelParams.QuestionColumn + excelParams.CategoryColumn;
                if (categoryRow != null && categoryIndex < categoryRow.LastCellNum)
				{
                    ICell categoryCell = categoryRow.GetCell(categoryIndex, MissingCellPolicy.RETURN_NULL_AND_BLANK);
                    AddCategory(question, categoryCell);
                }

                int countProp = 0;
				// The first answer is placed by FirstAnswerRow/FirstAnswerColumn and each later
				// one is stepped by OthersAnswerRow/OthersAnswerColumn, so answers can run down
				// rows, across columns or diagonally. Example: FirstAnswerRow 1, OthersAnswerRow 1
				// and OthersAnswerColumn 0 read answers from consecutive rows of one column under
				// the question.
				rowNum += excelParams.FirstAnswerRow;
				IRow answerRow = sheet.GetRow(rowNum);
                int firstAnswerIndex = excelParams.QuestionColumn + excelParams.FirstAnswerColumn;
                if (answerRow != null && firstAnswerIndex < answerRow.LastCellNum)
				{
                    ICell answerCell = answerRow.GetCell(firstAnswerIndex, MissingCellPolicy.RETURN_NULL_AND_BLANK);
					ChoiceAnswerItem firstAnswer = AddAnswer(question, answerCell, countProp, excelParams.IsCorrectAnswerFirstAns);
					ChoiceAnswerItem otherAnswer = null;
					countProp++;

					if (firstAnswer != null)
					{
						// choice stays -1 unless a correct-answer cell is read, and -1 matches no
						// countProp, so without that cell no answer is marked correct; in
						// first-answer-correct mode every later answer is written as wrong.
						int choice = -1;

						if (!excelParams.IsCorrectAnswerFirstAns)
						{
							// The correct-answer cell is located from the question row rNum, not
							// from the answer rows. Utility.ColumnNumberFromString turns its text
							// into a zero-based answer index: 0 marks the first answer, and later
							// indexes are matched against countProp in the loop below.
							int rCorrect = rNum + excelParams.CorrectAnswerRow;
							IRow correctRow = sheet.GetRow(rCorrect);
							if (correctRow != null)
							{
                                int correctionIndex = excelParams.QuestionColumn + excelParams.CorrectAnswerColumn;
                                ICell correctAnswerCell = correctRow.GetCell(correctionIndex, MissingCellPolicy.RETURN_NULL_AND_BLANK);
								if (correctAnswerCell != null && !String.IsNullOrEmpty(correctAnswerCell.StringCellValue))
								{
									choice = Utility.ColumnNumberFromString(correctAnswerCell.StringCellValue);
									firstAnswer.Correct = choice == 0;
								}
							}
						}

						int aNum = firstAnswerIndex;
						do 
						{
							// The loop stops at a missing row, at a cell AddAnswer rejects (empty,
							// or neither text nor number), or once MaxNumOfAnswers answers, the
							// first included, have been read.
							rowNum += excelParams.OthersAnswerRow;
							aNum += excelParams.OthersAnswerColumn;
							answerRow = sheet.GetRow(rowNum);
							if (answerRow != null)
							{
								ICell otherAnswerCell = answerRow.GetCell(aNum, MissingCellPolicy.RETURN_NULL_AND_BLANK);
                                bool correct = (choice == countProp);
                                otherAnswer = AddAnswer(question, otherAnswerCell, countProp, correct);
                                countProp++;
                            }
                        } while(answerRow != null && otherAnswer != null && countProp < excelParams.MaxNumOfAnswers);
                    }
                }

                // Only in first-answer-correct mode are the items passed through Shuffle and
                // stored back with SetItems; otherwise the correct answer would always come first.
                // NoShuffleAnswers keeps the sheet order.
                if (excelParams.IsCorrectAnswerFirstAns && !excelParams.NoShuffleAnswers)
                {
                    question.Answer.SetItems(question.Answer.Items().Shuffle().ToList());
                }
            }
            return rNum + excelParams.QuestionRowDistance;
		}

		/// <summary>
		/// Returns null for a missing or empty cell, which makes ManageRow skip the whole block. A
		/// prefix built from questNum, such as "3)" for question 3, is removed with Replace and the
		/// rest is trimmed, so "3) Capital of Italy?" becomes "Capital of Italy?". Each question is
		/// created as multiple-answer with a single right answer.
		/// </summary>
		private Question AddQuestion(ICell questCell, int questNum)
		{
			if (questCell != null && !String.IsNullOrEmpty(questCell.StringCellValue))
			{
				String numPrefix = questNum.ToString() + ")";

				Question question = scenario.NewQuestion();
				question.TextFormat = QmakeTextFormat.QMAKE_TXT_TEXT;
				question.Text = questCell.StringCellValue.StartsWith(numPrefix) 
                    ? questCell.StringCellValue.Replace(numPrefix, "").Trim()
					: questCell.StringCellValue;
				question.Type = QuestionType.QMAKE_MULTIANS;
				question.SingleRightAnswer = true;
				return question;
			}
			return null;
		}

		/// <summary>
		/// Turns one cell into a choice item, or returns null, which ends ManageRow's answer loop.
		/// String and Unknown cells give their text and Numeric cells their number through
		/// ToString. Any other cell type, or a null cell or question, leaves the value empty and so
		/// yields null. A label from Utility.ColumnStringFromNumber(numAns) plus ")" is stripped
		/// the same way as question numbers. Each added answer also sets the question's choice type
		/// to QMAKE_ANS_TYPE_RW.
		/// </summary>
		private ChoiceAnswerItem AddAnswer(Question qst, ICell ansCell, 
            int numAns, bool isCorrect)
		{
			string celValue = "";
			if (ansCell != null && qst != null)
			{
				switch (ansCell.CellType)
				{
					case CellType.String:
					case CellType.Unknown:
						celValue = ansCell.StringCellValue; break;
					case CellType.Numeric:
						celValue = ansCell.NumericCellValue.ToString(); break;
				}
			}

			if (!String.IsNullOrEmpty(celValue))
			{
                string numPrefix = Utility.ColumnStringFromNumber(numAns) + ")";
				((ChoiceAnswer)qst.Answer).Type = ChoiceAnswerType.QMAKE_ANS_TYPE_RW;
				ChoiceAnswerItem choiceAnswer = (ChoiceAnswerItem)qst.NewAnswerItem();
				choiceAnswer.TextFormat = QmakeTextFormat.QMAKE_TXT_TEXT;
				choiceAnswer.Text = celValue.StartsWith(numPrefix)
					? celValue.Replace(numPrefix, "").Trim()
					: celValue;
				choiceAnswer.Correct = isCorrect;
				return choiceAnswer;
			}
			return null;
		}

		/// <summary>
		/// Only String or Unknown cells count; the name goes through WithMaxLength(80) both for the
		/// question and for the scenario's category list.
		/// </summary>
		private void AddCategory(Question qst, ICell categoryCell)
		{
            // Categoria
            string celValue = "";
            if (categoryCell != null && qst != null)
            {
                switch (categoryCell.CellType)
                {
                    case CellType.String:
                    case CellType.Unknown:
                        celValue = categoryCell.StringCellValue;
                        break;
                }
            }

            if (!String.IsNullOrEmpty(celValue))
            {
                qst.CategoryName = celValue.WithMaxLength(80);
                scenario.AddCategory(celValue.WithMaxLength(80));
            }
        }

		/// <summary>
		/// Tutti le pagine di fogli
		/// </summary>
		private List<string> GetAllSheetName(HSSFWorkbook hssfwb)
		{
			// Collects the names in sheet index order. Any exception is swallowed and the names
			// gathered so far are returned; an empty list makes ReadWorkbook report the sheet as
			// not found.
			List<string> listSheetName = new List<string>();
			try
			{
				for (int i = 0; i < hssfwb.NumberOfSheets; i++)
				{
					listSheetName.Add(hssfwb.GetSheetAt(i).SheetName);
				}
			}
			catch (Exception)
			{
			} 
			return listSheetName;
		}

		public string ErrorMessage => _errMsg;

		public string ErrorDescription => _errDescr;
	}
}
