/*
 * Writes timestamped debug lines to one log file in a configurable directory (the temp folder by
 * default) and passes each written line to subscribers of a static event. Output goes through
 * WriteLog, which builds a time trailer, then LogToFile, which appends to the file under a shared
 * lock and raises ProcessingLog through Log. WriteLine is suppressed by the two error-only levels,
 * while WriteError skips the level check. The conditional WriteLine overloads compare their
 * arguments with values stored earlier by SetCondition. Failures while writing or clearing the
 * file are swallowed.
 */
using System;
using System.IO;
using System.Diagnostics;
using QuizFaber.Common.Processes;

namespace QuizFaber.Common.Utils
{
    /// <summary>
    /// Log Class, used for debugging
    /// </summary>
    public class LOGS
    {
        public delegate void DataEventHandler(object sender, LogEventArgs e);
        /// <summary>
        /// Raised with a null sender and the trailer and message as separate parts, both after each
        /// file write and by direct calls to Log.
        /// </summary>
        public static event DataEventHandler ProcessingLog;
        private static string defaultLogFilename = "QuizFaber.log";
        private static string defaultLogDir = System.IO.Path.GetTempPath();
        private static bool enable = true;
        public static DebugLevel level = DebugLevel.LEVEL_FULL;
		
        // condizioni
        public static DateTime last = DateTime.Now;
        /// <summary>
        /// Shared by LogToFile and ClearLogFile, so only one of them touches the file at a time.
        /// </summary>
        private static object thisLock = new object();
        /// <summary>
        /// All three start at 0, so WriteLine(0, s) writes until SetCondition stores another value.
        /// </summary>
        private static short condition1 = 0;
        private static short condition2 = 0;
        private static short condition3 = 0;

        public LOGS() { }

        public static void Log( string trailer, string msg )
        {            
            // Only the enable flag gates this path; the debug level is not checked here.
            if( enable )
            {                
                OnProcessingLog( null, trailer, msg );
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="trailer"></param>
        /// <param name="msg"></param>
        protected static void OnProcessingLog(object sender, string trailer, string msg )
        {
            // The event is null when nobody has subscribed.
            if( ProcessingLog != null )
            {
                ProcessingLog( sender, new LogEventArgs( trailer, msg ) );
            }
        }

        public static bool Enable
        {
            get
            {
                return enable;
            }
            set
            {
                enable = value;
            }
        }

        public static void Assert( bool condition )
        {
        }

        public static void Assert( bool condition, String message )
        {
        }

        public static void SetLogDir(String path, String filename)
        {
            // The directory is created first, so a failure there leaves the file name unchanged.
            SetLogDir(path);
            defaultLogFilename = filename;
        }

        public static void SetLogDir(String path)
        {
            // Errors from CreateDirectory are not caught here and reach the caller.
            if (!System.IO.Directory.Exists(path))
                System.IO.Directory.CreateDirectory(path);
            
            defaultLogDir = path;
        }

        /// <summary>
        /// Return a String of the format "[HOUR:MINUTE:SECOND:MILLISECONDS+HOUR:MINUTE:SECOND:MILLISECONDS]"
        /// with the time passed since the last call to this function
        /// </summary>
        /// <returns>the string formatted as "[HOUR:MINUTE:SECOND:MILLISECONDS+HOUR:MINUTE:SECOND:MILLISECONDS]"</returns>
        private static String GetDateAndTimeNow()
        {
            DateTime now = DateTime.Now;
            // The first call measures from class initialisation. Example: previous call at
            // 10:00:00.250 and now 10:00:01.100 gives "[10:0:1.100" padded to 20 characters, then
            // "+0:0:0.850]" padded to 15. Parts are not zero-padded, and a span's day component is
            // dropped.
            TimeSpan span = (now - last);

            last = now;

            String time = "[" + now.Hour + ":" + now.Minute + ":" + now.Second + "." + now.Millisecond;
            time = time.PadRight(20);
            String timePassed = "+" + span.Hours + ":" + span.Minutes + ":" + span.Seconds + "." + span.Milliseconds + "]";
            timePassed = timePassed.PadRight(15);

            return time + timePassed;
        }

        public static void WriteLine(short aCondition, string s)
        {
            if (condition1 == aCondition)
                WriteLine(s);
        }

        public static void WriteLine(short aCondition1, short aCondition2, string s)
        {
            // condition3 is ignored by this overload.
            if (condition1 == aCondition1 && condition2 == aCondition2)
                WriteLine(s);
        }

        public static void WriteLine(short aCondition1, short aCondition2, short aCondition3, string s)
        {
            if (condition1 == aCondition1 && condition2 == aCondition2 && condition3 == aCondition3)
                WriteLine(s);
        }

        public static void WriteLine(string s)
        {
            // con i livelli "solo errori" e "solo warning ed errori" le righe normali non vengono scritte
            if (level != DebugLevel.LEVEL_ONLY_ERRORS && level != DebugLevel.LEVEL_ONLY_WARNINGS_AND_ERRORS)
            {
                // Levels other than the two error-only ones, including LEVEL_FULL, let the line
                // through.
                WriteLog(s);
            }
        }

        private static void WriteLog(string s)
        {
            if (enable)
            {
                // The trailer is built before the lock is taken.
                String trailer = GetDateAndTimeNow();
                LogToFile(trailer, s);
            }
        }

        private static void LogToFile(String trailer, String message)
        {
            LogToFile(trailer, message, true);
        }

        private static void LogToFile(String trailer, String message, Boolean append)
        {
            lock (thisLock)
            {
                try
                {
                    if (enable)
                    {
                        // The file is reopened for every line, and append is always true through
                        // the two-argument overload.
                        StreamWriter writer = new StreamWriter(System.IO.Path.Combine(defaultLogDir, defaultLogFilename), append);
                        writer.Write(trailer + message + "\n");
                        writer.Flush();
                        writer.Close();
                        // Subscribers hear of the line only after the file write succeeds. An
                        // exception thrown by a subscriber is swallowed by the catch below.
                        Log(trailer, message);
                    }
                }
                catch (System.Exception)
                {
                }
            }
        }        

        public static void SetCondition(short aCondition)
        {
            // condition2 and condition3 keep their previous values.
            condition1 = aCondition;
        }

        public static void SetCondition(short aCondition1, short aCondition2)
        {
            condition1 = aCondition1;
            condition2 = aCondition2;
        }

        public static void SetCondition(short aCondition1, short aCondition2, short aCondition3)
        {
            condition1 = aCondition1;
            condition2 = aCondition2;
            condition3 = aCondition3;
        }

        public static void PrintTrace()
        {
            StackTrace st = new StackTrace(true);
            // Frame 1 is the method that called PrintTrace. Without debug symbols, the file name
            // is null and the row is 0.
            StackFrame sf = st.GetFrame(1);
            WriteLine("Trace:\n" + "function: " + sf.GetMethod().Name + "()\n" + "file: " + sf.GetFileName() + "\n" + "row: " + sf.GetFileLineNumber() + "\n");
        }

        public static void WriteError(System.Exception ex)
        {
            // Two separate writes, each with its own trailer: the short message, then the full
            // exception text including the stack trace.
            WriteLog("ERROR :" + ex.Message);
            WriteLog(ex.ToString());
        }

        public static void WriteError(string s)
        {
            WriteLog("ERROR :" + s);
            StackTrace st = new StackTrace(true);
            StackFrame sf = st.GetFrame(1);
            WriteLog("Trace:\n" + "function: " + sf.GetMethod().Name + "()\n" + "file: " + sf.GetFileName() + "\n" + "row: " + sf.GetFileLineNumber() + "\n");
        }

        public static void ClearLogFile()
        {
            lock (thisLock)
            {
                try
                {
                    // An empty directory path skips the delete.
                    if (defaultLogDir.Length > 0)
                        System.IO.File.Delete( System.IO.Path.Combine(defaultLogDir, defaultLogFilename));
                }
                catch (System.Exception)
                {
                }
            }
        }

        public static void OpenLogFile()
        {
            // Uses the same path as the writes, so it points to the file most recently configured.
            ProcessHelper.OpenDocument(System.IO.Path.Combine(defaultLogDir, defaultLogFilename));
        }
    }
    
}
