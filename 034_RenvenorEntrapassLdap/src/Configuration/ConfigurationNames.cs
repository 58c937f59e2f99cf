/*
 * Groups fixed logger name strings into two static classes, one for cloud loggers and one for
 * local and developer loggers; each constant's value is the same text as its own name.
 */
namespace Renvenor.Entrapass.Ldap.Configuration
{
    /// <summary>
    /// Centralize all logger names.
    /// </summary>
    public static class CloudLoggerNames
    {
        public const string LogEventLogger = "LogEventLogger";
        public const string LdapInformationsLogger = "LdapInformationsLogger";
    }

    /// <summary>
    /// Centralize all logger names.
    /// </summary>
    public static class LoggerNames
    {
        public const string DevelopperFileLogger = "DevelopperFileLogger";
        public const string DevelopperOutputLogger = "DevelopperOutputLogger";
        public const string EnterpriseLibraryLogger = "EnterpriseLibraryLogger";
    }
}
