/*
 * Creates FileLogger instances for a logging factory and caches one per category name, so repeated
 * requests for a category return the same logger. Every logger shares the provider's filter, file
 * path and size limit.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Concurrent;

namespace renrara.Revit.ObjectLite
{
    public class FileLoggerProvider : ILoggerProvider
    {
        private readonly ConcurrentDictionary<string, FileLogger> loggers =
            new ConcurrentDictionary<string, FileLogger>();

        private readonly Func<LogLevel, bool> filter;
        private readonly string logFilePath;
        private readonly long maxFileSizeBytes;

        public FileLoggerProvider(
            Func<LogLevel, bool> filter,
            string logFilePath,
            long maxFileSizeBytes)
        {
            this.filter = filter;
            this.logFilePath = logFilePath;
            this.maxFileSizeBytes = maxFileSizeBytes;
        }

        public ILogger CreateLogger(string categoryName)
        {
            // Under contention GetOrAdd may run the factory more than once, but only one logger is
            // stored and returned for each name.
            return loggers.GetOrAdd(categoryName,
                name => new FileLogger(name, filter, logFilePath, maxFileSizeBytes));
        }

        public void Dispose()
        {
            // Only empties the cache. Loggers already handed out hold no disposable resources and
            // keep writing.
            loggers.Clear();
        }
    }
}
