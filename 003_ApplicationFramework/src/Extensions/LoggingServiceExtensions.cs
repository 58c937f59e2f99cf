/*
 * Builds framework log entries from format strings and hands them to ILoggingService.Log. Each
 * message is formatted with the invariant culture before its entry is created. Exceptions become
 * error or critical entries, while warnings and information become plain text entries. Each entry
 * is told how many stack frames to skip.
 */
using System;
using System.Globalization;
using ApplicationFramework.Entity;
using ApplicationFramework.Models;

namespace ApplicationFramework.Extensions
{
    public static class LoggingServiceExtensions
    {
        /// <summary>
        /// Frames from the entry's constructor to the caller of the public method; errors go
        /// through InnerLogException, one frame deeper.
        /// </summary>
        private const int ErrorStackFrameDepth = 6;
        /// <summary>
        /// Used by warnings and information, whose entries are built directly in the public method
        /// instead of going through InnerLogException.
        /// </summary>
        private const int StackFrameDepth = 4;

        public static void LogException(this ILoggingService instance, ApplicationFrameworkLogCategory category,
            Exception ex, string message, params object[] formatParams)
        {
            // The overload without isCritical always logs at Error level.
            instance.InnerLogException(category, ex, false, message, formatParams);
        }

        public static void LogException(this ILoggingService instance, ApplicationFrameworkLogCategory category,
            Exception ex, bool isCritical, string message, params object[] formatParams)
        {
            instance.InnerLogException(category, ex, isCritical, message, formatParams);
        }

        private static void InnerLogException(this ILoggingService instance, ApplicationFrameworkLogCategory category,
            Exception ex, bool isCritical, string message, object[] formatParams)
        {
            // isCritical only chooses the level, Critical when true and Error otherwise; the
            // category and the stack depth stay the same.
            var loggingLevelType = isCritical ? LoggingLevelType.Critical : LoggingLevelType.Error;
            // string.Format throws FormatException when a placeholder index reaches past
            // formatParams, so a bad format fails before any entry is logged.
            instance.Log(new ApplicationFrameworkErrorLogEntry(loggingLevelType, category, ex,
                string.Format(CultureInfo.InvariantCulture, message, formatParams), ErrorStackFrameDepth));
        }

        public static void LogWarning(this ILoggingService instance, ApplicationFrameworkLogCategory category,
            string message, params object[] formatParams)
        {
            instance.Log(new ApplicationFrameworkSimpleTextLogEntry(LoggingLevelType.Warning, category,
                string.Format(CultureInfo.InvariantCulture, message, formatParams), StackFrameDepth));
        }

        public static void LogInformation(this ILoggingService instance, ApplicationFrameworkLogCategory category,
            string message, params object[] formatParams)
        {
            instance.Log(new ApplicationFrameworkSimpleTextLogEntry(LoggingLevelType.Information, category,
                string.Format(CultureInfo.InvariantCulture, message, formatParams), StackFrameDepth));
        }

        /// <summary>
        /// Reports that an entry could not be written; LoggingService drops such a report about
        /// another report, so a failing logger cannot loop.
        /// </summary>
        public static void LogInternalLogException(this ILoggingService instance, ILogEntry logEntry, string message)
        {
            // No formatting or stack depth here: the entry takes the failed entry and the message
            // as given.
            instance.Log(new InternalLogErrorEntry(logEntry, message));
        }
    }
}
