/*
 * Holds an imported quiz result from an email, which is either the text of an attached file or the
 * message body. It also checks whether a result string is a list of name=value pairs.
 * ValidateHttpPost records in a static flag whether the pairs were separated by '&' or ';', and
 * GetResults uses that flag to turn a ';'-separated body into '&' form. So validation should run
 * before GetResults, and any new instance resets the flag to '&'.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;

using QuizFaber.Common.Utils;
using QuizFaber.Utils;

namespace QuizFaber
{
	/// <summary>
	/// Clone makes a member-wise copy; all instance fields are strings or a bool.
	/// </summary>
	public class QmakeSettingsEmailImport : System.ICloneable
	{
		// variables
		private string mailAttFileName;     // path name
        private string htmlResultFileName;    // nome file seleziona dall'importazione
		private string mailBody;            // message body
		private bool hasAttachedFile;
        /// <summary>
        /// Static, so the most recent constructor or ValidateHttpPost call sets it for every
        /// instance.
        /// </summary>
        private static bool hasEComm;

		
        //--------------------------------------------
        // costruttore della classe
        // params:
        //--------------------------------------------
        public QmakeSettingsEmailImport()
        {
			mailAttFileName ="";
            htmlResultFileName = "";
			mailBody = "";
			hasAttachedFile = false;
            hasEComm = true; //Comma separated
        }


		//--------------------------------------------
		// properties
		//--------------------------------------------
		public string EmailAttFileName
		{
			get { return mailAttFileName;  }
			set { mailAttFileName = value; }
		}


		public string HtmlResultFileName
		{
			get { return htmlResultFileName;  }
			set { htmlResultFileName = value; }
		}


		public string EmailBody
		{
			get { return mailBody;  }
			set { mailBody = value; }
		}


		public bool HasAttachedFile
		{
			get { return hasAttachedFile;  }
			set { hasAttachedFile = value; }
		}


		//--------------------------------------------
		// METODOS
		//--------------------------------------------
		public string GetResults()
		{
			string retValue = null;

			// An attachment takes priority over the body; if the file is missing or unreadable the
			// result is null.
			if (hasAttachedFile) 
			{
				retValue = ReadAttachedFile();
			}
			else if (hasEComm) 
			{
				retValue = mailBody;
			}
			else
			{
				// For example, "vers=4;encrypt=0" becomes "vers=4&encrypt=0".
				retValue = mailBody.Replace(';','&');
			}

			return retValue;
		}


		//--------------------------------------------
		public static bool ValidateHttpPost(string httpPost)
		{
			int encrVal = -1;
			int vers = -1;

			try
			{
				// check for empty params
				if (string.IsNullOrEmpty(httpPost))
					return false;

                // ';' is tried only when there is no '&' at all. "a=1&b=2" splits on '&', while
                // "a=1;b=2" gives one piece on the first split and is re-split on ';'.
                hasEComm = true;
                string[] nameVal = httpPost.Split(new char[] { '&' });
                if (nameVal.Length == 1)
                {
                    nameVal = httpPost.Split(new char[] { ';' });
                    hasEComm = false;
                }


				// check for mandatory params
				if (nameVal.Length <= 17) //Diciasette + 1 param
					return false;

				// Reached only with at least 18 pieces. If a name repeats, the last occurrence
				// wins, and an unparsable number is caught below and returns false.
				foreach (string p in nameVal)
				{
					// "vers=" with nothing after it is skipped, leaving the value at -1.
					if (p.StartsWith("vers=") && (p.Length > "vers=".Length))
					{
						vers = int.Parse(p.Substring("vers=".Length));
					}
                    if (p.StartsWith("encrypt=") && (p.Length > "encrypt=".Length))
					{
                        encrVal = int.Parse(p.Substring("encrypt=".Length));
					}
				}
			}
			catch (Exception e)
			{
				LOGS.WriteError(e);
				return false;
			}

			//check for exit code
			if (vers >= 4)
				if ( ( encrVal == 0 ) || ( encrVal == 1 ) )
                    return true;

			// Passing requires vers of 4 or more and encrypt of 0 or 1. For example, vers=5 with
			// encrypt=1 passes, vers=3 fails, and a missing encrypt leaves -1 and fails.
			return false;
		}

		//--------------------------------------------
		private string ReadAttachedFile()
		{
			char[] buffer;
			string fileTxt = null;
			long numBytes;

			// Returns null when no file name is set or the file does not exist.
			if (! string.IsNullOrEmpty(mailAttFileName) && File.Exists(mailAttFileName))
			{
				FileInfo fileInfo = new FileInfo(mailAttFileName);
				numBytes=fileInfo.Length;

				// Sized by the byte length. UTF-8 never decodes to more characters than bytes, so
				// the buffer is large enough, and total records how many were actually filled.
				buffer = new char[numBytes];
				try
				{
					int total = 0, n;
					using (StreamReader fs = new StreamReader(mailAttFileName, System.Text.Encoding.UTF8))
					{
						// Keeps reading until the buffer is full or Read returns 0 at end of file.
						while (total < numBytes && (n = fs.Read(buffer, total, (int)numBytes - total)) > 0)
							total += n;
						fs.Close();
					}
                    // Only the characters actually read are used, because multi-byte text leaves
                    // the tail of the buffer unused.
                    fileTxt = new string(buffer, 0, total); 
				}
				catch(Exception e)	
				{
					LOGS.WriteError(e);
				}
			}
			return fileTxt;
		}


        public object Clone()
        {
            // A member-wise copy is independent because strings are immutable; the static flag is
            // not part of the copy.
            return this.MemberwiseClone();
        }
    }
}
