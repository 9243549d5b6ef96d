/*
 * Controls a separate server executable from the GUI. It launches the executable from the
 * application's folder and sends start, stop, shutdown and show-results commands to the server's
 * window as WM_COPYDATA messages, whose dwData field holds the command code and which carry no
 * payload. Every command except Kill clears a shared static error message first and fills it on
 * failure, so callers check ErrorMsg or HasError after the call returns. Autostart is managed
 * through a value in the machine-wide Run registry key that points to the executable.
 */
using System;
using System.IO;
using System.Diagnostics;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using QuizFaber.Common.Utils;
using QuizFaber.Utils;

namespace QuizFaber
{
	/// <summary>
	/// Internal Http Server functions.
	/// Communication is via WM_COPYDATA messages. 
	/// </summary>
    public class QmakeHttpdServer
    {
        //struct used for SendMessage()  
        [StructLayout( LayoutKind.Sequential )]
		internal struct COPYDATASTRUCT
		{       
			/// <summary>
			/// Receives the command code; the two fields below stay zero because no data is
			/// attached.
			/// </summary>
			public IntPtr dwData;       
			public int cbData;       
			public IntPtr lpData; 
		}

		//--------------------------------------------
		// Externals
		// inporta metodi per la messaggistica win API
		//--------------------------------------------
		[DllImport("kernel32.dll")]
		public static extern uint GetLastError();
		
		/// <summary>
		/// SetLastError=true is what lets Marshal.GetLastWin32Error read this call's error
		/// afterwards.
		/// </summary>
		[DllImport("user32.dll", SetLastError=true)]
		public static extern IntPtr SendMessage(IntPtr hwnd, uint msg, IntPtr wparam,IntPtr lparam);
		
		[DllImport("user32.dll", SetLastError = true)]
		public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

		//--------------------------------------------
		// Defines
		//--------------------------------------------
		private const int WM_COPYDATA = 0x4A;
		
		/// <summary>
		/// Command codes put in dwData to tell the server window which action to take.
		/// </summary>
		private const int QMAKEHTTPD_SHUTDOWN = 0x14D;
		private const int QMAKEHTTPD_STOP = 0x14E;
		private const int QMAKEHTTPD_START = 0x14F;
		private const int QMAKEHTTPD_SHOW_QUIZ_RESULTS = 0x150;

		/// <summary>
		/// Process name without extension, used by IsRunning and Kill to find instances.
		/// </summary>
		private const string QMAKEHTTPD_PROCESS_NAME = "QmakeHttpd";
		/// <summary>
		/// Class name and window title that FindWindow must both match.
		/// </summary>
		private const string QMAKEHTTPD_CLASSNAME = "QmakeHttpdGui";
		private const string QMAKEHTTPD_WINDOWNAME = "QmakeHttpdGui";
		private const string QMAKEHTTPD_APPLICATION_NAME = "QmakeHTTPd";
		/// <summary>
		/// Run key under HKEY_LOCAL_MACHINE; the value named by the application name holds the
		/// executable path.
		/// </summary>
		private const string QMAKEHTTPD_REGISTRY_PATH = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run";

		//--------------------------------------------
		// Variables
		//--------------------------------------------
		private static string _ErrorMsg;

		
		//--------------------------------------------
		// SendMessage wrapper 
		//--------------------------------------------
		unsafe private static bool SendMessageToServer(int msgID, out string errMsg)
		{
			// Returns true only when the window's reply to the message is exactly 1.
			bool bRes = false;
			errMsg = "";

			LOGS.WriteLine("Sending message to internal server..");

			int retValue;
			int winErr;
			UInt32 nativeWinErr;

			// Create the COPYDATASTRUCT
			// and fill it with parameters
			COPYDATASTRUCT copyData = new COPYDATASTRUCT();
			copyData.dwData = (IntPtr)msgID;
			copyData.cbData = 0;
			copyData.lpData = (IntPtr)0;

			//search window and allocate memory for COPYDATASTRUCT
			IntPtr hWnd = FindWindow(QMAKEHTTPD_CLASSNAME, QMAKEHTTPD_WINDOWNAME);
			
			// These readings are overwritten after SendMessage, so only the later ones affect the
			// result.
			winErr = Marshal.GetLastWin32Error();
			nativeWinErr = GetLastError();
			
			// Copies the structure into unmanaged memory because lParam must be a pointer.
			// SendMessage waits for the window to handle the message, so freeing the block after
			// it returns is in order.
			IntPtr pCopyData = Marshal.AllocCoTaskMem(Marshal.SizeOf(copyData));
			Marshal.StructureToPtr(copyData,pCopyData,false);

			//Indirizza il msg alla gestione standard della classe.
			//nel caso di Delphi fa riferimento a WndProc
			retValue = (int)SendMessage(hWnd, WM_COPYDATA, new IntPtr(0), pCopyData);
			
			winErr = Marshal.GetLastWin32Error();
			nativeWinErr = GetLastError();

			// A reply of 1 means success. Otherwise, any non-zero Win32 error is reported first,
			// and if both errors are zero the raw reply code is reported.
			if (retValue == 1)
			{
				LOGS.WriteLine("Ok done.");
				bRes = true;
			}
			else if ((winErr != 0) || (nativeWinErr != 0))
			{
				errMsg = "Could not send win message to QmakeHttpd server. Win32 error (marshal) = " + winErr + "Win32 error (native) = " + nativeWinErr;
			}
			else
			{
				errMsg = "QmakeHttpd server returns code: " + retValue;
			}

			// Freed on every path, including failures.
			Marshal.FreeCoTaskMem(pCopyData);
			if (errMsg != "")
			
				LOGS.WriteError(errMsg);
			return bRes;
		}


		//--------------------------------------------
		// GetServerExeFileName
		//--------------------------------------------
		private static string GetServerExeFileName()
		{
			// The server executable is expected in the same folder as the running GUI executable.
			string fullPath = Path.GetDirectoryName( Application.ExecutablePath );
			return Path.Combine(fullPath, "QmakeHttpd.exe");
		}


		//--------------------------------------------
		// METODOS
		//--------------------------------------------
		public static bool IsRunning
		{
			// Detection is by process name only.
			get { return Utility.CheckProcessRunning( QMAKEHTTPD_PROCESS_NAME );  }
		}

		//--------------------------------------------
		public static bool Start()
		{
			_ErrorMsg = "";

			try
			{
				// Launching counts as success at once, without waiting for the server's window to
				// appear. If the process already exists, a START command is sent instead.
				if (! IsRunning)
				{
					string fileName = GetServerExeFileName();
					// start server exe in a new process
					System.Diagnostics.Process.Start(fileName);
					return true;
				}
				else
				{
					// The out argument writes straight into the shared static message.
					return SendMessageToServer(QMAKEHTTPD_START, out _ErrorMsg);
				}
			}
			catch (Exception e)
			{
				LOGS.WriteError(e);
				_ErrorMsg = e.Message;
			}

			return false;
		}


		//--------------------------------------------
		public static bool Stop()
		{
			_ErrorMsg = "";

			try
			{
				if (IsRunning)
				{
					// Stop, Exit and ShowQuizResults only send a message when the process is
					// found; otherwise they set a fixed message and return false.
					return SendMessageToServer(QMAKEHTTPD_STOP, out _ErrorMsg);
				}
				else
					_ErrorMsg = "QmakeHttpd server not running";
			}
			catch (Exception e)
			{
				LOGS.WriteError(e);
				_ErrorMsg = e.Message;
			}
			return false;
		}


		//--------------------------------------------
		public static bool Exit()
		{
			_ErrorMsg = "";

			try
			{
				if (IsRunning)
				{
					return SendMessageToServer(QMAKEHTTPD_SHUTDOWN, out _ErrorMsg);
				}
				else
					_ErrorMsg = "QmakeHttpd server not running";
			}
			catch (Exception e)
			{
				LOGS.WriteError(e);
				_ErrorMsg = e.Message;
			}

			return false;
		}


		//--------------------------------------------
		public static bool Kill()
		{
			try
			{
				Process[] procList;
				// retrieve running instances
				procList = Process.GetProcessesByName(QMAKEHTTPD_PROCESS_NAME);
				// close running instances
				foreach (Process p in procList)
				{
					// kill process
					p.Kill();
				}
				return true;
			}
			catch (Exception e)
			{
				LOGS.WriteError(e);
				_ErrorMsg = e.Message;
			}

			return false;
		}


		//--------------------------------------------
		public static bool ShowQuizResults()
		{
			_ErrorMsg = "";

			try
			{
				if (IsRunning)
				{
					return SendMessageToServer(QMAKEHTTPD_SHOW_QUIZ_RESULTS, out _ErrorMsg);
				}
				else
					_ErrorMsg = "QmakeHttpd server not running";
			}
			catch (Exception e)
			{
				LOGS.WriteError(e);
				_ErrorMsg = e.Message;
			}
			return false;
		}


		//--------------------------------------------
		// gestione autostart
		//--------------------------------------------
		public static bool IsAutostart
		{
			get 
			{
				try
				{
					// Opens read-only. Only whether the value exists matters, not the path it
					// holds.
					RegistryKey settingsKey = Registry.LocalMachine.OpenSubKey( QMAKEHTTPD_REGISTRY_PATH );
					if (settingsKey != null)
						if( settingsKey.GetValue(QMAKEHTTPD_APPLICATION_NAME) != null)
							return true;
				}
				catch (Exception e)
				{
					LOGS.WriteError(e);
					_ErrorMsg = e.Message;
				}
				return false;
			}
		}

		public static bool SetAutostart()
		{
			try
			{
				// Opening for write access to HKEY_LOCAL_MACHINE can throw without sufficient
				// rights; that case is logged and returns false.
				RegistryKey settingsKey = Registry.LocalMachine.OpenSubKey( QMAKEHTTPD_REGISTRY_PATH, true);
				if (settingsKey != null)
				{
					string fileName = GetServerExeFileName();
					settingsKey.SetValue(QMAKEHTTPD_APPLICATION_NAME, fileName);

					return true;
				}
			}
			catch (Exception e)
			{
				LOGS.WriteError(e);
				_ErrorMsg = e.Message;
			}
			return false;
		}


		public static bool ResetAutostart()
		{
			try
			{
				RegistryKey settingsKey = Registry.LocalMachine.OpenSubKey( QMAKEHTTPD_REGISTRY_PATH, true);
				if (settingsKey != null)
				{
					// RegistryKey.DeleteValue throws when the value does not exist, so resetting
					// an absent autostart entry returns false.
					settingsKey.DeleteValue(QMAKEHTTPD_APPLICATION_NAME);
					return true;
				}
			}
			catch (Exception e)
			{
				LOGS.WriteError(e);
				_ErrorMsg = e.Message;
			}
			return false;
		}

		//--------------------------------------------
		// properties
		//--------------------------------------------
		public static string ErrorMsg
		{
			get { return _ErrorMsg; }
		}

		public static bool HasError
		{
			// Both null and empty mean no error.
			get { return (_ErrorMsg != null) && (_ErrorMsg != ""); }
		}
	}
}
