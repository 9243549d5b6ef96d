/*
 * Holds the client-side connection settings for the local HTTP server (an auto-config flag, host
 * address, port and results log file name), starting from fixed defaults, and moves them to and
 * from a registry key, a string dictionary or a plain-text configuration file. The registry and
 * dictionary methods share the same four key names. The read methods only overwrite a setting when
 * its key or line is present, so defaults or earlier values survive for anything missing. The
 * configuration file never sets the auto-config flag. Registry and file reads log and swallow
 * errors, while dictionary reads let conversion exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using Microsoft.Win32;
using System.Windows.Forms;

using QuizFaber.Common.Utils;
using QuizFaber.Utils;

namespace QuizFaber
{
	/// <summary>
	/// Summary description for QmakeHttpdConfig.
	/// </summary>
	public class QmakeHttpdConfig
	{
		/// <summary>
		/// Joined under the LocalApplicationData\QuizFaber folder by ReadConfigFile.
		/// </summary>
		private const string CLIENT_CONFIG_FILE="client.conf";

		// variables
		private bool isAutoConfig;
		private string address;
		private int port;
		private string logResults;


		//--------------------------------------------
		// costruttore della classe
		// params:
		//--------------------------------------------
		public QmakeHttpdConfig()
		{
			// Defaults that remain whenever no source supplies a value.
			isAutoConfig = true;
			address = "localhost";
			port = 3311;
			logResults = "quizResult.log";
		}
		
		//--------------------------------------------
		// properties
		//--------------------------------------------
		public bool IsAutoConfig
		{
			get { return isAutoConfig;  }
			set { isAutoConfig = value; }
		}

		public string Address
		{
			get { return address;  }
			set { address = value; }
		}

		public int Port
		{
			get { return port;  }
			set { port = value; }
		}


		public string LogResults
		{
			get { return logResults;  }
			set { logResults = value; }
		}


		//--------------------------------------------
		// METODOS
		//--------------------------------------------
		public void ReadHttpdConf(RegistryKey settingsKey)
		{
			try
			{
				// One catch covers all four reads, so a bad value (for example a non-numeric port)
				// leaves the fields read before it updated and skips the ones after it. The string
				// casts expect values written as strings, as WriteHttpdConf does.
				if (settingsKey.GetValue("isAutoConfig") != null)
					IsAutoConfig = Convert.ToBoolean((string)settingsKey.GetValue("isAutoConfig"));

				if (settingsKey.GetValue("address") != null)
					Address = (string)settingsKey.GetValue("address");

				if (settingsKey.GetValue("port") != null)
					Port = Convert.ToInt32((string)settingsKey.GetValue("port"));;

				if (settingsKey.GetValue("logResults") != null)
					LogResults = (string)settingsKey.GetValue("logResults");
			}
			catch (Exception e)
			{
				LOGS.WriteError(e);
			}
		}

		//--------------------------------------------
		public void WriteHttpdConf(RegistryKey settingsKey)
		{
			try
			{
				// The bool and int are stored as text such as "True" and "3311", the form
				// ReadHttpdConf parses back with Convert.
				settingsKey.SetValue("isAutoConfig", IsAutoConfig.ToString());
				settingsKey.SetValue("address", Address);
				settingsKey.SetValue("port", Port.ToString());
				settingsKey.SetValue("logResults", LogResults);
			}
			catch (Exception e)
			{
				LOGS.WriteError(e);
			}
		}
		
		
		//--------------------------------------------
		public void ReadHttpdConf(Dictionary<string, string> dic)
		{
			string val;

			// Missing keys keep their current values. A malformed "isAutoConfig" or "port" throws
			// out of this method, leaving any fields set before it already changed.
			if (dic.TryGetValue("isAutoConfig", out val))
			{
				IsAutoConfig = Convert.ToBoolean(val);
			}

			if (dic.TryGetValue("address", out val))
			{
				Address = val;
			}

			if (dic.TryGetValue("port", out val))
			{
				Port = Convert.ToInt32(val);
			}

			if (dic.TryGetValue("logResults", out val))
			{
				LogResults = val;
			}
		}


		public void WriteHttpdConf(Dictionary<string, string> dic)
		{
			// The indexer adds missing keys and overwrites existing ones.
			dic["isAutoConfig"] = IsAutoConfig.ToString();
				dic["address"] = Address;
				dic["port"] = Port.ToString();
				dic["logResults"] = LogResults;
		}
		//--------------------------------------------
		// read config file
		//--------------------------------------------
		public bool ReadConfigFile()
		{
			try
			{
				// get client.conf config file
				String commonAppData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);  
				commonAppData = System.IO.Path.Combine(commonAppData, "QuizFaber");
				String configFile = System.IO.Path.Combine(commonAppData, CLIENT_CONFIG_FILE);
    
				// A missing file is not an error: it returns true and the current values stay.
				if(!File.Exists(configFile))
					return true;

				using (System.IO.StreamReader sr = new System.IO.StreamReader(@configFile, System.Text.Encoding.UTF8))
				{
					string lineData;
					while (!sr.EndOfStream)
					{
						lineData = sr.ReadLine();
						// Matching is a case-insensitive prefix test, and each line must split on
						// single spaces into exactly two parts. "port 8080" sets 8080, but "port
						// 8080" (two spaces) gives three parts and is ignored. Fields are assigned
						// directly rather than through the properties.
						if(lineData.ToLower().StartsWith("hostname"))
						{
							string[] par = lineData.Split(' ');
							if (par.Length == 2)
								address = par[1];
						}
						else if(lineData.ToLower().StartsWith("port"))
						{
							string[] par = lineData.Split(' ');
							if (par.Length == 2)
								port = Convert.ToInt32(par[1]);
						}
						else if(lineData.ToLower().StartsWith("logresults"))
						{
							string[] par = lineData.Split(' ');
							if (par.Length == 2)
								logResults = par[1];
						}
					}
				}
				return true;
			}
			catch (Exception e)
			{
				LOGS.WriteError(e);
			}
			// Reached only when an exception was caught and logged.
			return false;
		}
	}
}
