/*
 * Logging levels as single-bit flags so they can be combined into masks; All, being -1, sets every
 * bit.
 */
using System;

namespace ApplicationFramework.Models
{
    [Flags]
    public enum LoggingLevelType
    {
        None = 0,
        Critical = 1,
        Error = 2,
        Warning = 4,
        Information = 8,
        Verbose = 16,
        Debug = 32,
        ActivityTracing = 64,
        Technical = 128,
        Development = 256,
        All = -1
    }
}
