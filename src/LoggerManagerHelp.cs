/*
 * Writes INFO and WARN entries, each a timestamped line followed by the exception's text, to one
 * log file per day under the program's start folder, with a lock around each write.
 */
using System;
using System.IO;

namespace LogFileHelper
{
	public static class LoggerManagerHelp
	{
		private static readonly object logLock = new object();
		
		public static void AddInfo(string message, Exception ex)
		{
			AddEntry("INFO", message, ex);
		}
		
		public static void AddWarn(string message, Exception ex)
		{
			AddEntry("WARN", message, ex);
		}
		
		// One entry a call, appended to a file a day in the log folder beside the program.
		private static void AddEntry(string level, string message, Exception ex)
		{
			// Read once so the file name and the entry's stamp agree, even at midnight.
			DateTime now = DateTime.Now;
			string logDirectory = Path.Combine(GlobalParams.GlobalStatic.AppStartPath, "log");
			lock (logLock)
			{
				Directory.CreateDirectory(logDirectory);
				File.AppendAllText(Path.Combine(logDirectory, now.ToString("yyyy-MM-dd") + ".log"),
				                   now.ToString("yyyy-MM-dd HH:mm:ss") + " " + level + " " + message + Environment.NewLine + ex + Environment.NewLine);
			}
		}
	}
}
