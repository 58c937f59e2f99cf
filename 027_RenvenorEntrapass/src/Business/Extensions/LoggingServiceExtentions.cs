/*
 * Adds level-specific logging helpers to ILoggingService. Each helper formats its message with
 * string.Format in invariant culture, wraps it in a Renvenor log entry with a level and category,
 * and passes the entry to Log. Exceptions go through InnerLogException into an error entry filed
 * under the LdapClient category at Error or Critical level. The other helpers take their category
 * from the caller and build simple text or operator entries.
 */
using System;
using System.Globalization;
using ApplicationFramework;
using ApplicationFramework.Models;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Entities.Logs;

namespace Renvenor.Entrapass.Business.Extensions
{
    public static class LoggingServiceExtentions
    {
        /// <summary>
        /// DepthStackToSkip goes only to RenvenorErrorLogEntry, while StackFrameDepth goes to the
        /// text and operator entries. Both are passed through unchanged.
        /// </summary>
        const int DepthStackToSkip = 6;
        const int StackFrameDepth = 4;

        #region Logging Extensions Methods

        public static void LogException(this ILoggingService instance, 
            Exception ex, string message, params object[] formatParams)
        {
            // The null check runs here and again in InnerLogException, so the
            // ArgumentNullException comes from the public method. The formatParams must match the
            // placeholders in message, or string.Format throws FormatException.
            if(message == null) throw new ArgumentNullException("message");

            instance.InnerLogException(ex, false, message, formatParams);
        }
        /// <summary>
        /// When isCritical is true the entry is logged at Critical level; when it is false, at
        /// Error.
        /// </summary>
        public static void LogException(this ILoggingService instance, 
            Exception ex, bool isCritical, string message, params object[] formatParams)
        {
            if(message == null) throw new ArgumentNullException("message");

            instance.InnerLogException(ex, isCritical, message, formatParams);
        }

        private static void InnerLogException(this ILoggingService instance, 
            Exception ex, bool isCritical = false, string message = "", params object[] formatParams)
        {
            if (message == null) throw new ArgumentNullException("message");

            // Example: isCritical false, message "Failed {0}" and formatParams {"sync"} log an
            // Error entry with the text "Failed sync" under LdapClient.
            var loggingLevelType = isCritical ? LoggingLevelType.Critical : LoggingLevelType.Error;
            var logObj = new RenvenorErrorLogEntry(loggingLevelType, RenvenorLogCategory.LdapClient,
                ex, string.Format(CultureInfo.InvariantCulture, message, formatParams), DepthStackToSkip);

            instance.Log(logObj);
        }

        /// <summary>
        /// LogWarning, LogInformation, LogVebose, LogActivityTracing and LogDebug differ only in
        /// the LoggingLevelType they pass. Each one checks message for null before formatting it.
        /// </summary>
        public static void LogWarning(this ILoggingService instance, 
            RenvenorLogCategory category, string message, params object[] formatParams)
        {
            if(message == null) throw new ArgumentNullException("message");

            // A message without placeholders is logged unchanged, but any literal braces in it
            // must be doubled or string.Format throws.
            var logObj = new RenvenorSimpleTextLogEntry(LoggingLevelType.Warning, category, 
                string.Format(CultureInfo.InvariantCulture, message, formatParams),
                StackFrameDepth);

            instance.Log(logObj);
        }

        public static void LogInformation(this ILoggingService instance, 
            RenvenorLogCategory category, string message, params object[] formatParams)
        {
            if(message == null) throw new ArgumentNullException("message");

            var logObj = new RenvenorSimpleTextLogEntry(LoggingLevelType.Information, category,
                string.Format(CultureInfo.InvariantCulture, message, formatParams),
                StackFrameDepth);

            instance.Log(logObj);
        }

        public static void LogVebose(this ILoggingService instance, 
            RenvenorLogCategory category, string message, params object[] formatParams)
        {
            if(message == null) throw new ArgumentNullException("message");

            var logObj = new RenvenorSimpleTextLogEntry(LoggingLevelType.Verbose, category,
                string.Format(CultureInfo.InvariantCulture, message, formatParams),
                StackFrameDepth);

            instance.Log(logObj);
        }

        public static void LogActivityTracing(this ILoggingService instance, 
            RenvenorLogCategory category, string message, params object[] formatParams)
        {
            if(message == null) throw new ArgumentNullException("message");

            var logObj = new RenvenorSimpleTextLogEntry(LoggingLevelType.ActivityTracing, category,
                string.Format(CultureInfo.InvariantCulture, message, formatParams),
                StackFrameDepth);

            instance.Log(logObj);
        }

        public static void LogDebug(this ILoggingService instance, 
            RenvenorLogCategory category, string message, params object[] formatParams)
        {
            if(message == null) throw new ArgumentNullException("message");

            var logObj = new RenvenorSimpleTextLogEntry(LoggingLevelType.Debug, category,
                string.Format(CultureInfo.InvariantCulture, message, formatParams),
                StackFrameDepth);

            instance.Log(logObj);
        }

        /// <summary>
        /// Takes no format string: the operator, the operation text and the optional exception
        /// (null by default) go straight into a RenvenorOperatorLogEntry with StackFrameDepth.
        /// </summary>
        public static void LogOperatorOperation(this ILoggingService instance, RenvenorLogCategory category, 
            OperatorInfo operatorToLog, string operation, Exception exception = null)
        {
            var logObj = new RenvenorOperatorLogEntry(category, operatorToLog, operation, exception, StackFrameDepth);
            instance.Log(logObj);
        }
        #endregion
    }
}
