/*
 * Holds the appSettings key strings that configuration lookups use, each exposed as a static
 * read-only property.
 */
namespace Renvenor.Entrapass.Ldap.Configuration
{
    public static class ConfigurationKeys
    {
        public static string RestApiConfigFile
        {
            get { return "RestApiConfigPath"; }
        }

        public static string EventsPullingIntervalInSeconds { get { return "EventsPullingIntervalInSeconds"; } }
    }
}
