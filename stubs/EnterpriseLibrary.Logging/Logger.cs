// Stand-in for Microsoft.Practices.EnterpriseLibrary.Logging (Enterprise Library Logging, not served):
// the static facade over one process-wide LogWriter.
using System;

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
    public static class Logger
    {
        private static LogWriter _writer;

        public static LogWriter Writer
        {
            get
            {
                if (_writer == null)
                    throw new InvalidOperationException("The LogWriter has not been set for the Logger static class. Set it invoking the Logger.SetLogWriter method.");
                return _writer;
            }
        }

        public static void SetLogWriter(LogWriter logWriter, bool throwIfSet = true)
        {
            if (throwIfSet && _writer != null)
                throw new InvalidOperationException("The LogWriter is already set.");
            _writer = logWriter;
        }

        public static void Write(object message)
        {
            Writer.Write(new LogEntry { Message = Convert.ToString(message) });
        }
    }
}
