/*
 * Writes a log line when constructed and another when disposed, for use in a using block around a
 * stretch of work. Both lines share the same level, category and format arguments. Each message is
 * formatted with the invariant culture.
 */
using System;
using System.Globalization;
using ApplicationFramework.Logging;

namespace Renvenor.Entrapass.Entities.Logs
{
    public class DisposableCustomRenvenorLog : IDisposable
    {
        private readonly ApplicationFramework.Models.LoggingLevelType _loggingLevel;
        private readonly RenvenorLogCategory _category;
        private readonly string _inMessage;
        private readonly string _outMessage;
        private readonly object[] _formatParams;

        public DisposableCustomRenvenorLog(ApplicationFramework.Models.LoggingLevelType loggingLevel, RenvenorLogCategory category, string inMessage = "", string outMessage = "", params object[] formatParams)
        {
            _loggingLevel = loggingLevel;
            _category = category;
            _inMessage = inMessage;
            _outMessage = outMessage;
            _formatParams = formatParams;

            // A placeholder in the message with no matching argument makes string.Format throw
            // here, before the constructor returns. With the default empty message an empty line
            // is still logged.
            Logging.Instance.Log(new RenvenorSimpleTextLogEntry(_loggingLevel, _category, string.Format(CultureInfo.InvariantCulture, _inMessage, _formatParams)));
        }

        public void Dispose()
        {
            // Each call to Dispose writes the out message again.
            Logging.Instance.Log(new RenvenorSimpleTextLogEntry(_loggingLevel, _category, string.Format(CultureInfo.InvariantCulture, _outMessage, _formatParams)));
        }
    }
}
