/*
	This file contains the callbacks invoked by events performed by the user.
*/

using QuizFaber.Common.Utils;
using QuizFaber.GUI;
using QuizFaber.Model.Layouts;
using QuizFaber.Model.Questions;
using QuizFaber.Model.Quiz;
using QuizFaber.Properties;
using Khendys.Controls;
using System;
using System.Windows.Forms;

namespace QuizFaber
{
	public partial class MainForm : Form
	{
		// callbacks GUI:

		// save current textbox: QuizData/TextBox handler
		private void tbQuestion_SelectionChanged(object sender, EventArgs e)
		{
			// Each selection change records which rich text box is current, so that the edit
			// commands and the format lookups below act on it. The question box then refreshes the
			// question's format toolbar.
			currTextBox = tbQuestion;
			ctrlTextFormatQst.UpdateToolbar();
			HighlightMediaObject(tbQuestion);
		}
		private void tbAnswer_SelectionChanged(object sender, EventArgs e)
		{
			currTextBox = tbAnswer;
			// The answer box and tbLeft share the answer-side format toolbar, ctrlTextFormatAns.
			ctrlTextFormatAns.UpdateToolbar();
			HighlightMediaObject(tbAnswer);
		}

		private void tbLeft_SelectionChanged(object sender, EventArgs e)
		{
			currTextBox = tbLeft;
			// GetCurrTextFormat and SetCurrTextFormat treat tbLeft like tbAnswer and use the
			// question's CurrAnswerTextFormat.
			ctrlTextFormatAns.UpdateToolbar();
			HighlightMediaObject(tbLeft);
		}
		private void tbLeft_Enter(object sender, EventArgs e)
		{
			// Enter handlers set currTextBox as soon as focus arrives, before any selection
			// change.
			currTextBox = tbLeft;
		}
		private void tbQuestion_Enter(object sender, EventArgs e)
		{
			currTextBox = tbQuestion;
		}
		private void tbAnswer_Enter(object sender, EventArgs e)
		{
			currTextBox = tbAnswer;
		}
		private void tbTitle_Enter(object sender, EventArgs e)
		{
			currTextBox = tbTitle;
		}
		private void tbQuestion_Leave(object sender, EventArgs e)
		{
			// Leave handlers reset currTextBox to null. After that, Cut, Copy, Paste, Delete,
			// SelectAll, Undo and ManageKeyFromTextbox do nothing until another box is entered.
			currTextBox = null;
		}
		private void tbLeft_Leave(object sender, EventArgs e)
		{
			currTextBox = null;
		}
		private void tbRight_Leave(object sender, EventArgs e)
		{
			currTextBox = null;
		}
		private void tbAnswer_Leave(object sender, EventArgs e)
		{
			currTextBox = null;
		}
		private void tbTitle_Leave(object sender, EventArgs e)
		{
			currTextBox = null;
		}
		private void tbQuestion_KeyDown(object sender, KeyEventArgs e)
		{
			// The third argument goes to DeleteMediaObject: true for the question box, false for
			// tbAnswer, tbLeft and tbRight.
			ManageKeyFromTextbox(sender, e, true);
		}
		private void tbAnswer_KeyDown(object sender, KeyEventArgs e)
		{
			ManageKeyFromTextbox(sender, e, false);
		}
		private void tbLeft_KeyDown(object sender, KeyEventArgs e)
		{
			ManageKeyFromTextbox(sender, e, false);
		}
		private void tbRight_KeyDown(object sender, KeyEventArgs e)
		{
			ManageKeyFromTextbox(sender, e, false);
		}

		private void ManageKeyFromTextbox(object sender, KeyEventArgs e, bool isQuestion)
		{
			// Keys that arrive while no box is recorded as current are ignored.
			if (currTextBox == null) return;

			if (e.Control && e.KeyCode == Keys.X)
			{
				if (currTextBox == tbTitle)
				{
					// For the title box, the clipboard text is reduced through
					// Utility.RtfToTextBasic. The method returns without setting e.Handled, so the
					// control still processes the key itself.
					Clipboard.SetText(Utility.RtfToTextBasic(Clipboard.GetText()));
					return;
				}
			}
			else if (e.Control && e.KeyCode == Keys.C)
			{
				if (currTextBox == tbTitle)
				{
					Clipboard.SetText(Utility.RtfToTextBasic(Clipboard.GetText()));
					return;
				}
			}
			else if (e.Control && e.KeyCode == Keys.V)
			{
				// Ctrl+V goes through Paste, so the clipboard content is filtered by the current
				// text format. Setting e.Handled stops the control's own paste from inserting the
				// content a second time.
				Paste();
				e.Handled = true;
			}
			else if (e.Control && e.KeyCode == Keys.Z)
			{
			}
			else if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
			{
				// The cast assumes that each box wired to these KeyDown handlers is an
				// ExRichTextBox.
				DeleteMediaObject((ExRichTextBox)sender, isQuestion);
			}
		}


		// callbacks other...:
		private QmakeTextFormat GetCurrTextFormat()
		{
			// The question at index scenario.Num decides the result. The question box returns its
			// TextFormat, and the answer or left box returns CurrAnswerTextFormat. A null
			// question, or any other box, falls back to QMAKE_TXT_TEXT.
			Question q = scenario.Questions[scenario.Num];

			if (q != null)
			{
				if (currTextBox == tbQuestion)
					return q.TextFormat;
				else if (currTextBox == tbAnswer || currTextBox == tbLeft)
					return q.CurrAnswerTextFormat;
			}
			return QmakeTextFormat.QMAKE_TXT_TEXT;
		}
		private void SetCurrTextFormat(QmakeTextFormat textFormat)
		{
			// Writes the format to the same field that GetCurrTextFormat reads for the current
			// box, then reshapes the matching toolbar. For a null question or any other box,
			// nothing changes.
			Question q = scenario.Questions[scenario.Num];
			if (q != null)
			{
				if (currTextBox == tbQuestion)
				{
					q.TextFormat = textFormat;
					ShowTextToolbar(currTextBox, textFormat, ctrlTextFormatQst);
				}
				else if (currTextBox == tbAnswer || currTextBox == tbLeft)
				{
					q.CurrAnswerTextFormat = textFormat;
					ShowTextToolbar(currTextBox, textFormat, ctrlTextFormatAns);
				}
			}
		}

		// MENU handlers
		// EDIT operations
		private void Cut()
		{
			if (currTextBox != null)
			{
				// After the control's own cut, a cut from the title box has its clipboard text
				// reduced to basic text.
				currTextBox.Cut();

				if (currTextBox == tbTitle)
				{
					Clipboard.SetText(Utility.RtfToTextBasic(Clipboard.GetText()));
				}
			}
		}
		private void Copy()
		{
			if (currTextBox != null)
			{
				// Copy follows the same pattern as Cut: the control copies first, then the
				// clipboard text is reduced for the title box.
				currTextBox.Copy();

				if (currTextBox == tbTitle)
				{
					Clipboard.SetText(Utility.RtfToTextBasic(Clipboard.GetText()));
				}
			}
		}
		private void Paste()
		{
			if (currTextBox != null)
			{
				// The format of the current box decides how each kind of clipboard content is
				// inserted.
				QmakeTextFormat textFormat = GetCurrTextFormat();

				if (Clipboard.ContainsText())
				{
					if (textFormat == QmakeTextFormat.QMAKE_TXT_TEXT)
					{
						// In plain-text format, clipboard text is reduced to basic text before
						// pasting. In any other format it is pasted unchanged.
						Clipboard.SetText(Utility.RtfToTextBasic(Clipboard.GetText()));
					}
					currTextBox.Paste();
				}
				else if (Clipboard.ContainsImage() && currTextBox != tbTitle)
				{
					// Images are never pasted into the title box. In plain-text format, the image
					// becomes a multimedia object of the question (question box) or of its answer
					// (any other box). Only the object's name is then inserted into the text
					// through QmakeMediaManager.
					if (textFormat == QmakeTextFormat.QMAKE_TXT_TEXT)
					{
						Question q = scenario.Questions[scenario.Num];
						if (q == null) return;
						QmakeMultimedia mmo = null;
						if (currTextBox == tbQuestion)
						{
							mmo = q.NewMultimedia(Clipboard.GetImage());
						}
						else
						{
							mmo = q.Answer.NewMultimedia(q.Num, Clipboard.GetImage());
						}

						if (mmo != null)
						{
							// now display it into current textbox:
							QmakeMediaManager.InsertMultimediaIntoTextBox(currTextBox, mmo.Name, Font);
						}
					}
					else
					{
						// In formats other than plain text, the image itself is embedded in the
						// rich text box. A false return from InsertImage is reported as an image
						// that is too big.
						if (!currTextBox.InsertImage(Clipboard.GetImage()))
						{
							DLG.ShowError(resourceManager.GetString("ERR_IMAGE_TOO_BIG"));
						}
					}
				}
				else if (textFormat == QmakeTextFormat.QMAKE_TXT_HTML)
				{
					// This branch is reached only when the clipboard has no text and no image
					// usable by this box. The control's own paste is tried only in HTML format.
					currTextBox.Paste();
				}
				// The scenario is flagged as changed whenever a current box exists, even if
				// nothing was inserted.
				scenario.HasChanges = true;
			}
		}

		private void Delete()
		{
			if (currTextBox != null)
			{
				currTextBox.Delete();
			}
		}
		private void SelectAll()
		{
			if (currTextBox != null)
			{
				currTextBox.SelectAll();
			}
		}
		private void Undo()
		{
			if (currTextBox != null)
			{
				currTextBox.Undo();
			}
		}

		// progress Bar functions:
		private void ShowProgressBar(int maxValue)
		{
			// inizializzo la visualizzazione della progress bar
			toolStripProgressBar1.Visible = true;
			// The bar is reset to the range 0..maxValue and starts at zero. SetProgressBar relies
			// on this range.
			toolStripProgressBar1.Minimum = 0;
			toolStripProgressBar1.Maximum = maxValue;
			toolStripProgressBar1.Value = 0;
		}
		private void SetProgressBar(int value)
		{
			// Values outside Minimum..Maximum are skipped, because ProgressBar.Value throws
			// ArgumentOutOfRangeException outside that range.
			if (value >= toolStripProgressBar1.Minimum && value <= toolStripProgressBar1.Maximum)
			{
				// The bar is shown again in case HideProgressBar ran between calls.
				toolStripProgressBar1.Visible = true;
				toolStripProgressBar1.Value = value;
			}
		}
		private void HideProgressBar()
		{
			toolStripProgressBar1.Visible = false;
		}

		// Logs methods:
		private void ProcLog(object sender, LogEventArgs e)
		{
			// Log events may be raised on another thread. Invoke marshals the call onto the form's
			// UI thread and blocks the caller until the handler has run.
			if (InvokeRequired)
			{
				LOGS.DataEventHandler d = new LOGS.DataEventHandler(ProcLog);
				Invoke(d, new object[] { sender, e });
			}
			else
			{
				// The entry is built as trailer, a spaced dash, then the message. For example,
				// trailer "A" and message "B" give "A - B".
				AddToLogEvent(e.trailer + " - " + e.message);
			}
		}
		private void AddToLogEvent(string msg)
		{
		}

		private void clearAllEventsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Clears both the GUI log kept by LOGS and the local server's log.
			LOGS.ClearLogFile();
			server.ClearLogFile();
		}
		private void showLogGUIMenuItem_Click(object sender, EventArgs e)
		{
			LOGS.OpenLogFile();
		}
		private void showLogServerMenuItem_Click(object sender, EventArgs e)
		{
			server.OpenLogFile();
		}

		private void enableLoggingToolStripMenuItem_CheckStateChanged(object sender, EventArgs e)
		{
			// The menu item's check state drives LOGS.Enable. The log viewing and verbosity menus
			// are disabled while logging is off.
			LOGS.Enable = (((ToolStripMenuItem)sender).CheckState == CheckState.Checked);
			showLogEventsToolStripMenuItem.Enabled = LOGS.Enable;
			verbosityToolStripMenuItem.Enabled = LOGS.Enable;
		}
		private void verbosityToolStripMenuItem_DropDownOpened(object sender, EventArgs e)
		{
			// The check marks are synced each time the submenu opens, so one of the four items
			// matches LOGS.level. A level that matches none of the four branches leaves the
			// previous marks as they were.
			if (LOGS.level == DebugLevel.LEVEL_FULL)
			{
				fullVerbosityToolStripMenuItem.Checked = true;
				onlyWarningsAndErrosToolStripMenuItem.Checked = false;
				onlyErrorsToolStripMenuItem.Checked = false;
				debugVerbosityToolStripMenuItem.Checked = false;
			}
			else if (LOGS.level == DebugLevel.LEVEL_ONLY_WARNINGS_AND_ERRORS)
			{
				fullVerbosityToolStripMenuItem.Checked = false;
				onlyWarningsAndErrosToolStripMenuItem.Checked = true;
				onlyErrorsToolStripMenuItem.Checked = false;
				debugVerbosityToolStripMenuItem.Checked = false;
			}
			else if (LOGS.level == DebugLevel.LEVEL_ONLY_ERRORS)
			{
				fullVerbosityToolStripMenuItem.Checked = false;
				onlyWarningsAndErrosToolStripMenuItem.Checked = false;
				onlyErrorsToolStripMenuItem.Checked = true;
				debugVerbosityToolStripMenuItem.Checked = false;
			}
			else if (LOGS.level == DebugLevel.LEVEL_DEBUG)
			{
				fullVerbosityToolStripMenuItem.Checked = false;
				onlyWarningsAndErrosToolStripMenuItem.Checked = false;
				onlyErrorsToolStripMenuItem.Checked = false;
				debugVerbosityToolStripMenuItem.Checked = true;
			}
		}
		private void fullVerbosityToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// These click handlers only set LOGS.level. The check marks follow the next time the
			// dropdown opens.
			LOGS.level = DebugLevel.LEVEL_FULL;
		}

		private void onyWarningsAndErrosToolStripMenuItem_Click(object sender, EventArgs e)
		{
			LOGS.level = DebugLevel.LEVEL_ONLY_WARNINGS_AND_ERRORS;
		}

		private void onlyErrorsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			LOGS.level = DebugLevel.LEVEL_ONLY_ERRORS;
		}

		private void debugVerbosityToolStripMenuItem_Click(object sender, EventArgs e)
		{
			LOGS.level = DebugLevel.LEVEL_DEBUG;
		}

		// server local operations
		private void serverConsoleToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The console uses the same configured port that startServerToolStripMenuItem_Click
			// passes to server.Start.
			server.OpenConsole(settings.LocalServerSettings.ServerInfo.Port);
		}

		private void toolStripMenuItemUndo_Click(object sender, EventArgs e)
		{
			Undo();
		}

		private void toolStripMenuItemCut_Click(object sender, EventArgs e)
		{
			Cut();
		}

		private void toolStripMenuItemCopy_Click(object sender, EventArgs e)
		{
			Copy();
		}

		private void toolStripMenuItemPaste_Click(object sender, EventArgs e)
		{
			Paste();
		}

		private void toolStripMenuItemCancel_Click(object sender, EventArgs e)
		{
			Delete();
		}

		private void toolStripMenuItemSelectAll_Click(object sender, EventArgs e)
		{
			SelectAll();
		}

		/* QmakeServer related stuff */
		private void ChangeServerSemaphore()
		{
			// The status image mirrors server.IsRunning: green while running, red otherwise.
			if (server.IsRunning)
				btnQFServer.Image = Resources.status_semaphore_green;
			else
				btnQFServer.Image = Resources.status_semaphore_red;
		}

		private void btnQFServer_DropDownOpening(object sender, EventArgs e)
		{
			// Start and configuration are enabled only while the server is stopped. Stop, exit and
			// the results view are enabled only while it runs.
			startServerToolStripMenuItem.Enabled = !server.IsRunning;
			stopServerToolStripMenuItem.Enabled = server.IsRunning;
			exitServerToolStripMenuItem.Enabled = server.IsRunning;
			viewQuizResultsToolStripMenuItem.Enabled = server.IsRunning;
			configServerToolStripMenuItem.Enabled = !server.IsRunning;

			ChangeServerSemaphore();
		}

		private void startServerToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// first check if nodejs is installed
			if (string.IsNullOrEmpty(server.GetNodeJSVersion(null)))
			{
				DLG.ShowError(resourceManager.GetString("ERR_NODEJS_NOT_INSTALLED"));
				return;
			}
			if(settings.LocalServerSettings.IsDBConfigured == false)
			{
				DLG.ShowError(resourceManager.GetString("ERR_MARIADB_NOT_CONFIGURATED"));
				return;
			}

			// A wait cursor covers the blocking Start call. It is reset on both the failure and
			// success paths, and on failure before the error dialog appears.
			Cursor.Current = Cursors.WaitCursor;

			if (!server.Start(settings.LocalServerSettings.ServerInfo.Port))
			{
				Cursor.Current = Cursors.Default;
				// The message joins the resource text, server.ErrorMsg and server.ErrorDescription
				// with " : " and " ; ".
				DLG.ShowError(resourceManager.GetString("ERR_HTTPD_NOT_STARTED") + " : " + server.ErrorMsg + " ; " + server.ErrorDescription);
				return;
			}
			Cursor.Current = Cursors.Default;
			btnQFServer.Image = Resources.status_semaphore_green;
		}

		private void configServerToolStripMenuItem_Click(object sender, EventArgs e)
		{
			LocalServerStartStopDlg inDlg = new LocalServerStartStopDlg();
			inDlg.Init(settings.LocalServerSettings, server);
			inDlg.ShowDialog();
			// The dialog receives the server object and may change its state, so the status image
			// is refreshed after the dialog closes.
			ChangeServerSemaphore();
		}

		private void stopServerToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (server.IsRunning)
			{
				// Stop and Exit behave the same way. If server.Exit fails, an error is shown and
				// the status image is left unchanged.
				if (!server.Exit())
				{
					DLG.ShowError(resourceManager.GetString("ERR_HTTPD_NOT_CLOSED"));
					return;
				}
				btnQFServer.Image = Resources.status_semaphore_red;
			}
		}

		private void exitServerToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (server.IsRunning)
			{
				if (!server.Exit())
				{
					DLG.ShowError(resourceManager.GetString("ERR_HTTPD_NOT_CLOSED"));
					return;
				}
				btnQFServer.Image = Resources.status_semaphore_red;
			}
		}

		private void showRisultatiDelQuizToolStripMenuItem_Click(object sender, EventArgs e)
		{
			GUI_ShowResults();
		}


		// Handlers for database operations:
		private void btnDatabase_DropDownOpening(object sender, EventArgs e)
		{
			// The open entries are enabled only while no database is open, and close only while
			// one is.
			toolStripOpenLocalDb.Enabled = !database.IsDBOpened();
			toolStripOpenRemoteDb.Enabled = !database.IsDBOpened();
			toolStripCloseDB.Enabled = database.IsDBOpened();
		}

		private void toolStripOpenLocalDb_Click(object sender, EventArgs e)
		{
			// These toolbar entries forward to the matching menu handlers with the same sender and
			// arguments.
			openLocalDBToolStripMenuItem_Click(sender, e);
		}

		private void toolStripOpenRemoteDb_Click(object sender, EventArgs e)
		{
			connectRemoteDBToolStripMenuItem_Click(sender, e);
		}

		private void toolStripCloseDB_Click(object sender, EventArgs e)
		{
			disconnectDBToolStripMenuItem_Click(sender, e);
		}

		private void MainForm_KeyPress(object sender, KeyPressEventArgs e)
		{
			// incremen/decrements of 1
			if (e.KeyChar == '"')
			{
				// At form level, '"' moves to the next question number and '!' to the previous
				// one. The bounds checks keep Value within Minimum..Maximum, because
				// NumericUpDown.Value throws outside that range.
				if (nudQuestionNum.Value < nudQuestionNum.Maximum)
					nudQuestionNum.Value++;
			}
			else if (e.KeyChar == '!')
			{
				if (nudQuestionNum.Value > nudQuestionNum.Minimum)
					nudQuestionNum.Value--;
			}
		}

		protected override void Dispose(bool disposing)
		{
			// Components are disposed only when disposing is true. The base Form cleanup runs in
			// every case.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
