/*
 * Implements an ILogger that appends timestamped lines to one file and moves that file to a ".bak"
 * copy once it reaches a size limit. Writing and rolling happen under one static lock shared by
 * every FileLogger in the process. Loggers writing the same path therefore do not race on the
 * append or the rename.
 */
using Microsoft.Extensions.Logging;
using System;
using System.IO;

namespace renrara.Revit.ObjectLite
{
    public class FileLogger : ILogger
    {
        private static readonly object _lock = new object();

        private readonly string categoryName;
        private readonly Func<LogLevel, bool> filter;
        private readonly string logFilePath;
        private readonly long maxFileSizeBytes;

        public FileLogger(
            string categoryName,
            Func<LogLevel, bool> filter,
            string logFilePath,
            long maxFileSizeBytes)
        {
            this.categoryName = categoryName;
            // A null filter enables every level.
            this.filter = filter ?? (_ => true);
            this.logFilePath = logFilePath;
            this.maxFileSizeBytes = maxFileSizeBytes;
        }

        /// <summary>
        /// Scopes are not supported, and callers receive null.
        /// </summary>
        public IDisposable BeginScope<TState>(TState state) => null;

        public bool IsEnabled(LogLevel logLevel) => filter(logLevel);

        public void Log<TState>(
            LogLevel logLevel,
            EventId eventId,
            TState state,
            Exception exception,
            Func<TState, Exception, string> formatter)
        {
            if (!IsEnabled(logLevel))
                return;

            // Local time to the millisecond, then the level in brackets (for example "[Warning]"),
            // then the formatted text, with any exception on the following lines.
            var message = $"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} [{logLevel}] {formatter(state, exception)}";
            if (exception != null)
                message += Environment.NewLine + exception;

            lock (_lock)
            {
                // Rolling is checked before appending, so a file can exceed the limit by one
                // message. With a limit of 0, any existing file is rolled on every write and holds
                // only the newest message.
                RollIfNeeded();
                File.AppendAllText(logFilePath, message + Environment.NewLine);
            }
        }

        private void RollIfNeeded()
        {
            if (!File.Exists(logFilePath))
                return;

            var info = new FileInfo(logFilePath);
            if (info.Length < maxFileSizeBytes)
                return;

            // rename to .bak (overwrite any existing .bak)
            var backup = logFilePath + ".bak";
            if (File.Exists(backup))
                File.Delete(backup);

            // Only one backup is kept. The old .bak is deleted first because File.Move fails when
            // the target exists.
            File.Move(logFilePath, backup);
        }
    }
}
