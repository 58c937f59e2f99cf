/*
 * Accepts log entries and exposes them as an observable stream.
 */
using System;

namespace ApplicationFramework
{
    public interface ILoggingService
    {
        void Log(ILogEntry logEntry);

        IObservable<ILogEntry> ObserveLogs();
    }
}
