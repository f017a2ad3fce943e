/*
 * Provides static logging calls that write to a file named per process and day, through
 * Microsoft.Extensions.Logging and a file logger provider. The single RevitLogger instance is
 * created on the first logging call. Its construction picks the file name, creates the log folder,
 * sets LogFilePath and builds the logger. Errors are logged at Error level and other messages at
 * Information level.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Diagnostics;
using System.IO;

namespace renrara.Revit.ObjectLite
{
    public class RevitLogger
    {
        private ILogger Logger;
        private static RevitLogger Instance;
        internal static string LogFilePath { get; private set; }

        private RevitLogger()
        {
            ConfigureLogging();
        }

        /// <summary>
        /// Creates the instance on the first call and reuses it afterwards, so the file name chosen
        /// on first use stays for the life of the process, even past midnight.
        /// </summary>
        private static RevitLogger GetInstance()
        {
            if (Instance == null)
            {
                Instance = new RevitLogger();
            }
            return Instance;
        }

        private void ConfigureLogging()
        {
            Process process = null;
            string logName = string.Empty;
            try
            {
                process = Process.GetCurrentProcess();
                // The name holds the process ID and today's date, as in
                // renrara-RevitBIMApp_<pid>_<yyyy-MM-dd>.log. If reading the current process
                // fails, the name keeps only the date.
                logName = string.Format("renrara-RevitBIMApp_{0}_{1:yyyy-MM-dd}.log", process.Id, DateTime.Today);
            }
            catch
            {
                logName = string.Format("renrara-RevitBIMApp_{0:yyyy-MM-dd}.log", DateTime.Today);
            }
            var saveIn = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), "renrara", "Log");
            // CreateDirectory does nothing when the folder already exists, so no existence check
            // is needed.
            System.IO.Directory.CreateDirectory(saveIn);
            LogFilePath = System.IO.Path.Combine(saveIn, logName);

            ILoggerFactory loggerFactory = LoggerFactory.Create(builder =>
            {
                // Configure the logging providers and filters
                builder.SetMinimumLevel(Microsoft.Extensions.Logging.LogLevel.Debug);
                // The filter accepts every level, and the size argument is 50 * 1024 * 1024 =
                // 52,428,800 bytes.
                builder.AddProvider(new FileLoggerProvider(logLevel => true, LogFilePath, 50L * 1024 * 1024)); // Custom provider
            });

            Logger = loggerFactory.CreateLogger("RevitLogger");
        }

        /// <summary>
        /// Logs the exception together with the message at Error level.
        /// </summary>
        public static void Log(string message, Exception ex)
        {
            GetInstance().Logger.LogError(ex, message);
        }
        public static void Log(string message)
        {
            GetInstance().Logger.LogInformation(message);
        }
        public static void LogInfo(string message)
        {
            GetInstance().Logger.LogInformation(message);
        }
        public static void DebugInfo(string message)
        {
        }
        public static void LogError(string message)
        {
            GetInstance().Logger.LogError(message);
        }
    }
    public class RevitLogger_old
    {
        public RevitLogger_old()
        {

        }
    }
}
