// Stand-in for Microsoft.Practices.EnterpriseLibrary.Logging.Configuration: the programmatic logging
// configuration (log sources and their listeners).
using System.Collections.Generic;
using System.Diagnostics;

namespace Microsoft.Practices.EnterpriseLibrary.Logging.Configuration
{
    public class LoggingConfiguration
    {
        private readonly List<LogSource> _logSources = new List<LogSource>();

        public bool IsTracingEnabled { get; set; }

        public IList<LogSource> LogSources
        {
            get { return _logSources; }
        }

        public LogSource AddLogSource(string name, SourceLevels sourceLevel, bool autoFlush)
        {
            var source = new LogSource(name, sourceLevel, autoFlush);
            _logSources.Add(source);
            return source;
        }
    }
}
