/*
 * Error-level entry about a failure inside logging itself, carrying the entry being logged so
 * LoggingService can drop nested failures.
 */
using ApplicationFramework.Entity;

namespace ApplicationFramework.Models
{
    internal class InternalLogErrorEntry : LogEntryBase
    {
        private readonly ILogEntry _previousLogEntry;
        private readonly string _subMessage;

        public InternalLogErrorEntry(ILogEntry previousLogEntry, string subMessage, int callStackFrameToSkip = 4) :
            base(LoggingLevelType.Error, callStackFrameToSkip)
        {
            _previousLogEntry = previousLogEntry;
            _subMessage = subMessage;
        }

        /// <summary>
        /// Only this sub-message is logged, not the previous entry's text.
        /// </summary>
        protected override string GetSubMessage()
        {
            return SubMessage;
        }

        public string SubMessage
        {
            get { return _subMessage; }
        }

        public ILogEntry PreviousLogEntry
        {
            get { return _previousLogEntry; }
        }
    }
}
