/*
 * Base log entry that records at construction the method and line that triggered it, then formats
 * them with a timestamp, level and the subclass's sub-message.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using ApplicationFramework.Models;

namespace ApplicationFramework
{
    public abstract class LogEntryBase : ILogEntry
    {
        private readonly LoggingLevelType _loggingLevel;
        private readonly System.Reflection.MethodBase _callingMethod;
        private readonly Type _callingType;
        private readonly int _fileLineNumber;

        protected LogEntryBase(LoggingLevelType loggingLevel, int callStackFrameToSkip = 3)
        {
            _loggingLevel = loggingLevel;
            // callStackFrameToSkip counts frames above this constructor; each derived constructor
            // adds one, which is why subclasses pass larger defaults.
            var stackTrace = new StackFrame(callStackFrameToSkip);
            _callingMethod = stackTrace.GetMethod();
            _callingType = _callingMethod.DeclaringType;
            _fileLineNumber = stackTrace.GetFileLineNumber();
        }

        protected virtual string GetLoggingLevelAndCategoryFormat()
        {
            return string.Format(CultureInfo.InvariantCulture, "[{0}]", LoggingLevel);
        }

        public string GetMessage()
        {
            // DateTime.Now is read when the message is built, not when the entry was created; the
            // parameter list starts from an empty seed, so for (String, Int32) it reads ", String,
            // Int32".
            return string.Format(CultureInfo.InvariantCulture, "[{0}]{5} - {1}.{2}({3}) Line {4} - {6}",
                DateTime.Now,
                _callingType != null ? _callingType.FullName : "Calling type not available",
                _callingMethod.Name,
                _callingMethod.GetParameters().Select(p => p.ParameterType.Name).Aggregate("", (s1, s2) => string.Format(CultureInfo.InvariantCulture, "{0}, {1}", s1, s2)),
                _fileLineNumber,
                GetLoggingLevelAndCategoryFormat(),
                GetSubMessage());
        }

        protected abstract string GetSubMessage();

        public LoggingLevelType LoggingLevel
        {
            get { return _loggingLevel; }
        }
    }
}
