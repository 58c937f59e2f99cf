/*
 * Writes one log entry when constructed and another when disposed, so a using block brackets some
 * work with entry and exit lines at the same level and category.
 */
using System;
using System.Globalization;
using ApplicationFramework.Entity;
using ApplicationFramework.Logging;
using ApplicationFramework.Models;

namespace ApplicationFramework.Entity
{
    public class DisposableCustomApplicationFrameworkLog : IDisposable
    {
        private readonly LoggingLevelType _loggingLevel;
        private readonly ApplicationFrameworkLogCategory _category;
        private readonly string _inMessage;
        private readonly string _outMessage;
        private readonly object[] _formatParams;

        public DisposableCustomApplicationFrameworkLog(LoggingLevelType loggingLevel, ApplicationFrameworkLogCategory category, string inMessage = "", string outMessage = "", params object[] formatParams)
        {
            _loggingLevel = loggingLevel;
            _category = category;
            _inMessage = inMessage;
            _outMessage = outMessage;
            _formatParams = formatParams;

            // Both messages use the same format parameters; Logging.Instance must already be set,
            // and a placeholder with no matching parameter throws FormatException.
            ApplicationFramework.Logging.Logging.Instance.Log(new ApplicationFrameworkSimpleTextLogEntry(_loggingLevel, _category, string.Format(CultureInfo.InvariantCulture, _inMessage, _formatParams)));
        }

        public void Dispose()
        {
            // Nothing prevents repeats, so each Dispose call writes the exit message again.
            ApplicationFramework.Logging.Logging.Instance.Log(new ApplicationFrameworkSimpleTextLogEntry(_loggingLevel, _category, string.Format(CultureInfo.InvariantCulture, _outMessage, _formatParams)));
        }
    }
}
