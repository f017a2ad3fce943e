/*
 * A lazily created single instance sets up log4net with a rolling file in a "renrara/Log" folder
 * under the user's personal folder, named with the date of first use. The static Log, LogInfo and
 * LogError methods each hand one message to a thread-pool task and return at once; the first of
 * them to run creates the instance, which configures the appender and sets LogFilePath. Until a
 * message has been logged, LogFilePath is not set.
 */
using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Layout;
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;

namespace renrara.ISpec.ObjectLibrary
{
    public sealed class ISpecLogger
    {
        /// <summary>
        /// Holds the appender so ConfigureLogging can change its options after construction and
        /// activate it again.
        /// </summary>
        private static RollingFileAppender LogFile { get; set; }
        private static ISpecLogger Instance { get; set; }

        public static string LogFilePath { get; set; }
        public string LogFileName { get; set; }
        /// <summary>
        /// A log4net logger named after this class; it is assigned before the constructor body, so
        /// it exists when ConfigureLogging runs.
        /// </summary>
        readonly ILog LOG = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private ISpecLogger()
        {
            // The date is fixed when the instance is created, so a process that keeps running past
            // midnight goes on writing to the first day's file.
            this.LogFileName = $"renrara-ISpec_{DateTime.Today.ToString("yyyy-MM-dd")}.log";
            ConfigureLogging();
        }

        /// <summary>
        /// Creates the instance on first use and returns that same instance afterwards; every
        /// logging method goes through this.
        /// </summary>
        private static ISpecLogger GetInstance()
        {
            if (Instance == null)
            {
                Instance = new ISpecLogger();
            }
            return Instance;
        }

        /// <summary>
        /// async void means callers cannot await or observe the write; each call runs in its own
        /// Task.Run, so messages from separate calls can reach the file in a different order than
        /// they were logged.
        /// </summary>
        public static async void Log(string text, Exception ex)
        {
            await Task.Run(() =>
            {
                ISpecLogger.GetInstance().LOG.Error(text, ex);
            });
        }
        public static async void Log(string text)
        {
            await Task.Run(() =>
            {
                ISpecLogger.GetInstance().LOG.Debug(text);
            });
        }

        public static async void LogInfo(string text)
        {
            await Task.Run(() =>
            {
                ISpecLogger.GetInstance().LOG.Info(text);
            });
        }
        public static async void LogError(string text)
        {
            await Task.Run(() =>
            {
                ISpecLogger.GetInstance().LOG.Error(text);
            });
        }


        private void ConfigureLogging()
        {
            // SpecialFolder.Personal resolves per user, so each user account gets its own log
            // folder.
            string localFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            localFolder = Path.Combine(localFolder, "renrara", "Log");

            ISpecLogger.LogFilePath = Path.Combine(localFolder, this.LogFileName);
            // The folder must exist before the appender opens the file.
            if (!Directory.Exists(localFolder))
            {
                Directory.CreateDirectory(localFolder);
            }

            // With Size rolling and MaxSizeRollBackups 0, log4net keeps no backups and truncates
            // the file once it reaches 500MB; DatePattern applies only to date-based modes, so it
            // has no effect here.
            RollingFileAppender Rolling = new RollingFileAppender
            {
                File = ISpecLogger.LogFilePath,
                MaxSizeRollBackups = 0,
                RollingStyle = RollingFileAppender.RollingMode.Size,
                CountDirection = 1,
                DatePattern = "_yyyy-MM-dd",
                MaximumFileSize = "500MB",
            };
            ISpecLogger.LogFile = Rolling;

            ISpecLogger.LogFile.ActivateOptions();
            ISpecLogger.LogFile.AppendToFile = true;
            ISpecLogger.LogFile.Encoding = Encoding.UTF8;
            ISpecLogger.LogFile.ImmediateFlush = true;
            // MinimalLock opens the file only for each write; together with ImmediateFlush, other
            // processes can read it between writes.
            ISpecLogger.LogFile.LockingModel = new FileAppender.MinimalLock();
            ISpecLogger.LogFile.Layout = new PatternLayout("%date [%thread] %-5level - %message%newline");

            // This second activation applies the append, encoding, lock and layout settings above;
            // BasicConfigurator then attaches the appender to the root logger, so every log4net
            // logger in the process writes to this file.
            ISpecLogger.LogFile.ActivateOptions();
            BasicConfigurator.Configure(ISpecLogger.LogFile);
        }



    }
}
