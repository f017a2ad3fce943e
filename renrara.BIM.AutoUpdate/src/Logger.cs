using System;
using System.IO;

namespace AutoUpdate
{
    /// <summary>
    /// Writes the updater's log beside the program: renrara.BIM.AutoUpdate.log
    /// </summary>
    internal static class Logger
    {
        private static object logLock = new object();

        internal static string LogFilePath
        {
            get { return Path.Combine(Updater.vPath, "renrara.BIM.AutoUpdate.log"); }
        }

        internal static void Log(string message)
        {
            Write("INFO", message);
        }

        internal static void Log(string message, Exception ex)
        {
            Write("ERROR", message + Environment.NewLine + ex);
        }

        internal static void LogInfo(string message)
        {
            Write("INFO", message);
        }

        private static void Write(string level, string message)
        {
            try
            {
                lock (logLock)
                {
                    File.AppendAllText(LogFilePath, string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}{3}", DateTime.Now, level, message, Environment.NewLine));
                }
            }
            catch { }
        }
    }
}
