/*
 * Creates trace listeners that write timestamped entries to per-name log files under a folder in
 * the temp directory, one file per day of the month.
 */
using System;
using System.IO;

namespace MessengerFlashBootstrap
{
	internal static class Logging
	{
		private static string GetLogPath(string file)
		{
			try
			{
				string logpath = Path.Combine(Path.GetTempPath(), "MessengerFlashReviver");
				if (!Directory.Exists(logpath))
				{
					Directory.CreateDirectory(logpath);
				}
				// The day of the month recurs each month, so on the 5th this yields name_5.log,
				// the same file used on the 5th of the previous month.
				return Path.Combine(logpath, file + "_" + DateTime.Now.Day + ".log");
			}
			catch
			{
				return null;
			}
		}
		public static System.Diagnostics.TextWriterTraceListener StartListener(string name)
		{
			string path = GetLogPath(name);
			CleanUpLogFile(path);

			return new System.Diagnostics.TextWriterTraceListener(path)
			{
				TraceOutputOptions = System.Diagnostics.TraceOptions.DateTime
			};
		}
		private static void CleanUpLogFile(string logpath)
		{
			if (File.Exists(logpath))
			{
				FileInfo fi = new FileInfo(logpath);
				// A name_5.log last written on an earlier date is deleted, so it is started fresh.
				if (fi.LastWriteTime.Date != DateTime.Now.Date)
				{
					fi.Delete();
				}
			}
		}
	}
}
