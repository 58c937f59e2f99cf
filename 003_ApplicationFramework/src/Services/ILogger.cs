/*
 * Takes a plain message string for logging, with no level or category.
 */
namespace ApplicationFramework.Services
{
    public interface ILogger
    {
        void Log(string message);
    }
}
