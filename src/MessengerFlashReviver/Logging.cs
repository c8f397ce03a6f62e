/*
 * Creates trace listeners that write to per-name log files in a MessengerFlashReviver folder under
 * the user's temp directory, with one file per name and day of month. StartListener builds the
 * path, deletes a file of that name last written on another date, then returns a listener that is
 * not yet registered with Trace.
 */
using System;
using System.IO;
using System.Diagnostics;

namespace MessengerFlashReviver
{
    static class Logging
    {
        private static string GetLogPath(string file)
        {
            try
            {
                string tempdir = Path.Combine(Path.GetTempPath(), "MessengerFlashReviver");
                if (!Directory.Exists(tempdir))
                {
                    Directory.CreateDirectory(tempdir);
                }
                // Uses the day of month only; for example, name "app" on the 7th gives
                // "app_7.log". Any failure while creating the folder returns null.
                return Path.Combine(tempdir, (file + "_" + DateTime.Now.Day.ToString() + ".log"));
            }
            catch
            {
                return null;
            }
        }
        public static TextWriterTraceListener StartListener(string name)
        {
            string logpath = GetLogPath(name);
            CleanUpLogFile(logpath);
            TextWriterTraceListener listener =new TextWriterTraceListener(logpath);
            listener.TraceOutputOptions = TraceOptions.DateTime;
            return listener;
        }
        private static void CleanUpLogFile(string logpath)
        {
            if(File.Exists(logpath))
            {
                FileInfo info = new FileInfo(logpath);
                // The same file name recurs every month, so a file last written on an earlier date
                // is removed.
                if(info.LastWriteTime.Date != DateTime.Now.Date)
                {
                    info.Delete();
                }
            }
        }
    }
}
