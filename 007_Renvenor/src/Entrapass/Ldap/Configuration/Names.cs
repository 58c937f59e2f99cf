/*
 * Holds string constants used as logger names. One set is for cloud loggers and the other for
 * local loggers, and they are referenced instead of literal names.
 */
namespace Renvenor.Entrapass.Ldap.Configuration
{
    public static class CloudLoggerNames
    {
        public const string LogEventLogger = "LogEventLogger";
        public const string LdapInformationsLogger = "LdapInformationsLogger";
    }

    public static class LoggerNames
    {
        public const string DevelopperFileLogger = "DevelopperFileLogger";
        public const string DevelopperOutputLogger = "DevelopperOutputLogger";
        public const string EnterpriseLibraryLogger = "EnterpriseLibraryLogger";
    }
}
