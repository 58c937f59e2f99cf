namespace ApplicationFramework.Services
{
    /// <summary>
    /// The logging service with no entries of its own; the service host registers it under this
    /// name.
    /// </summary>
    public class EmptyLoggingService : LoggingService
    {
    }
}
