/*
 * Logger that accepts messages and discards them.
 */
using ApplicationFramework.Services;

namespace ApplicationFramework.Logging
{
    public class DevelopperOutputLogger : ILogger
    {
        public void Log(string message)
        {
        }
    }
}
