/*
 * Log entries that add a category to the base entry and supply the logged text: the abstract base
 * prints level and category, the simple entry logs a fixed string, and the error entry logs an
 * exception.
 */
using System;
using System.Globalization;
using ApplicationFramework.Entity;
using ApplicationFramework.Logging;
using ApplicationFramework.Models;

namespace ApplicationFramework.Entity
{
    public abstract class ApplicationFrameworkLogEntryBase : LogEntryBase, ILogEntry<ApplicationFrameworkLogCategory>
    {
        private readonly ApplicationFrameworkLogCategory _category;

        /// <summary>
        /// The skip count reaches LogEntryBase's StackFrame, where frame 0 is that constructor, 1
        /// this one, 2 the derived one and 3 the code creating the entry, so the default 4 records
        /// that code's caller.
        /// </summary>
        protected ApplicationFrameworkLogEntryBase(LoggingLevelType loggingLevel, ApplicationFrameworkLogCategory category, int callStackFrameToSkip = 4)
            : base(loggingLevel, callStackFrameToSkip)
        {
            _category = category;
        }

        protected override string GetLoggingLevelAndCategoryFormat()
        {
            // Produces text such as "[Error][None]", placed after the timestamp in GetMessage.
            return string.Format(CultureInfo.InvariantCulture, "[{0}][{1}]", LoggingLevel, Category);
        }

        public ApplicationFrameworkLogCategory Category
        {
            get
            {
                return _category;
            }
        }
    }

    public class ApplicationFrameworkSimpleTextLogEntry : ApplicationFrameworkLogEntryBase
    {
        public ApplicationFrameworkSimpleTextLogEntry(LoggingLevelType loggingLevel, ApplicationFrameworkLogCategory category, string subMessage, int callStackFrameToSkip = 4) :
            base(loggingLevel, category, callStackFrameToSkip)
        {
            SubMessage = subMessage;
        }

        protected override string GetSubMessage()
        {
            return SubMessage;
        }

        public string SubMessage { get; set; }
    }

    public class ApplicationFrameworkErrorLogEntry : ApplicationFrameworkSimpleTextLogEntry
    {
        /// <summary>
        /// One more constructor sits on the stack than for the simple entry, so the default 5 lands
        /// on the same caller frame.
        /// </summary>
        public ApplicationFrameworkErrorLogEntry(LoggingLevelType loggingLevel, ApplicationFrameworkLogCategory category, Exception exception, string message, int callStackFrameToSkip = 5) :
            base(loggingLevel, category, message, callStackFrameToSkip)
        {
            Exception = exception;
        }

        protected override string GetSubMessage()
        {
            // The message argument stays in SubMessage but is not returned here; a null exception
            // throws when the message is built.
            return Exception.ToString();
        }

        public Exception Exception { get; set; }
    }
}
