/*
 * Log entries expose a level and a message; the generic form adds a category.
 */
using ApplicationFramework.Models;

namespace ApplicationFramework
{
    public interface ILogEntry
    {
        LoggingLevelType LoggingLevel { get; }

        string GetMessage();
    }

    public interface ILogEntry<TCategory> : ILogEntry
    {
        TCategory Category { get; }
    }
}
