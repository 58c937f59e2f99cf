// Stand-in for Microsoft.Practices.EnterpriseLibrary.Logging: LogWriter, LogEntry and LogSource route an
// entry to the trace listeners of the log sources named by its categories.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Logging.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging.TraceListeners;

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
    public class LogEntry
    {
        public LogEntry()
        {
            Categories = new List<string> { "General" };
            Severity = TraceEventType.Information;
        }

        public string Message { get; set; }

        public ICollection<string> Categories { get; set; }

        public TraceEventType Severity { get; set; }

        public int EventId { get; set; }

        /// <summary>
        /// Returns only Message in this stub, unlike Enterprise Library, whose LogEntry.ToString
        /// formats the whole entry.
        /// </summary>
        public override string ToString()
        {
            return Message;
        }
    }

    public class LogWriter : IDisposable
    {
        private readonly LoggingConfiguration _configuration;

        public LogWriter(LoggingConfiguration configuration)
        {
            _configuration = configuration;
        }

        public void Write(LogEntry entry)
        {
            // Entries whose categories name no source are dropped in this stub, and no filters
            // apply. Enterprise Library's LogWriter also routes such entries to its special
            // sources.
            foreach (var source in _configuration.LogSources.Where(s => entry.Categories.Contains(s.Name)))
                source.TraceData(entry);
        }

        public void Dispose()
        {
            foreach (var source in _configuration.LogSources)
                source.Dispose();
        }
    }

    public class LogSource : IDisposable
    {
        private readonly List<TraceListener> _listeners = new List<TraceListener>();

        public LogSource(string name, SourceLevels level, bool autoFlush)
        {
            Name = name;
            Level = level;
            AutoFlush = autoFlush;
        }

        public string Name { get; private set; }

        public SourceLevels Level { get; private set; }

        public bool AutoFlush { get; private set; }

        /// <summary>
        /// Adds the listener behind a buffer of bufferSize entries that a background thread writes.
        /// </summary>
        public void AddAsynchronousTraceListener(TraceListener traceListener, int? bufferSize = null)
        {
            _listeners.Add(new AsynchronousTraceListenerWrapper(traceListener, bufferSize ?? 30000));
        }

        internal void TraceData(LogEntry entry)
        {
            if (((int)Level & (int)entry.Severity) == 0)
                return;
            foreach (var listener in _listeners)
            {
                listener.TraceData(new TraceEventCache(), Name, entry.Severity, entry.EventId, entry);
                if (AutoFlush)
                    listener.Flush();
            }
        }

        public void Dispose()
        {
            foreach (var listener in _listeners)
                listener.Dispose();
        }
    }
}
