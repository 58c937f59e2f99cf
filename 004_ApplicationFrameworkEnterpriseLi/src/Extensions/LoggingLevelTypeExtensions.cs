/*
 * Maps the application's logging levels onto System.Diagnostics.SourceLevels, folding Verbose and
 * Debug together and treating None or any unnamed value as Off.
 */
using ApplicationFramework.Models;
using System.Diagnostics;

namespace ApplicationFramework.EnterpriseLibrary.Extensions
{
    public static class LoggingLevelTypeExtensions
    {
        public static SourceLevels ToSourceLevel(this LoggingLevelType loggingLevelType)
        {
            switch (loggingLevelType)
            {
                case LoggingLevelType.Critical:
                    return SourceLevels.Critical;
                case LoggingLevelType.Error:
                    return SourceLevels.Error;
                case LoggingLevelType.Warning:
                    return SourceLevels.Warning;
                case LoggingLevelType.Information:
                    return SourceLevels.Information;
                // Verbose falls through to Debug, so both give SourceLevels.Verbose.
                case LoggingLevelType.Verbose: // you should not use verbose in production log
                case LoggingLevelType.Debug:
                    return SourceLevels.Verbose;
                case LoggingLevelType.ActivityTracing:
                    return SourceLevels.ActivityTracing;
                case LoggingLevelType.All:
                    // All enables every level, including activity tracing.
                    return SourceLevels.All;
                case LoggingLevelType.None:
                // A value outside the named members, such as (LoggingLevelType)99, turns logging
                // off instead of throwing.
                default:
                    return SourceLevels.Off;
            }
        }
    }
}
