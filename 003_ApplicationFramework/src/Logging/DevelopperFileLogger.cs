/*
 * Appends each message as a line to a file, opening and closing it per call; the initialization
 * members only track a flag, and Log works whether or not Initialize ran.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using ApplicationFramework.Entity;
using ApplicationFramework.Extensions;
using ApplicationFramework.Services;

namespace ApplicationFramework.Logging
{
    public class DevelopperFileLogger : ILogger, IInitializable, IDisposable
    {
        private readonly string _filePath;
        private readonly object _locker;

        public DevelopperFileLogger(string filePath)
        {
            _filePath = filePath;
            _locker = new object();
        }

        public void Log(string message)
        {
            // The lock serialises writes through this instance; append mode creates the file when
            // it is missing.
            lock (_locker)
            {
                // ReSharper disable once PossibleNullReferenceException
                using (var logFileWriter = new StreamWriter(_filePath, true))
                {
                    logFileWriter.WriteLine(message);
                    logFileWriter.Flush();
                    logFileWriter.Close();
                }
            }
        }

        public void Initialize()
        {
            IsInitialized = true;
        }

        /// <summary>
        /// Only the synchronous Initialize is supported; the async and subscription forms throw.
        /// </summary>
        public Task InitializeAsync(CancellationToken ct)
        {
            throw new NotSupportedException();
        }

        public IDisposable InitializeSubscription()
        {
            throw new NotSupportedException();
        }

        public bool IsInitialized { get; private set; }

        public void Dispose()
        {
            IsInitialized = false;
        }
    }
}
