/*
 * Publishes log entries to subscribers through a Subject, filtering out internal errors about
 * earlier internal errors so logging failures cannot feed back endlessly.
 */
using System;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using ApplicationFramework.Models;
using ApplicationFramework.Services;

namespace ApplicationFramework.Services
{
    public class LoggingService : ILoggingService, IDisposable
    {
        private readonly Subject<ILogEntry> _logEntries;

        public LoggingService()
        {
            // A plain Subject keeps nothing: entries logged while no one observes are lost, and
            // Log after Dispose throws.
            _logEntries = new Subject<ILogEntry>();
        }

        public void Log(ILogEntry logEntry)
        {
            _logEntries.OnNext(logEntry);
        }

        public IObservable<ILogEntry> ObserveLogs()
        {
            return _logEntries.Where(PreventRecursiveCall);
        }

        /// <summary>
        /// Passes everything except an InternalLogErrorEntry whose PreviousLogEntry is itself one:
        /// a failure to log a normal entry is shown, a failure to log that report is dropped.
        /// </summary>
        private bool PreventRecursiveCall(ILogEntry logEntry)
        {
            var logErrorEntry = logEntry as InternalLogErrorEntry;
            if (logErrorEntry == null)
                return true;

            var logErrorEntryPrevious = logErrorEntry.PreviousLogEntry as InternalLogErrorEntry;
            if (logErrorEntryPrevious == null)
                return true;

            return false;
        }

        public void Dispose()
        {
            _logEntries.Dispose();
        }
    }
}
