/*
 * Supplies the appSettings key names the service reads, and an IAppConfigService that returns
 * values straight from the application's appSettings section.
 */
using ApplicationFramework;
using System.Configuration;

namespace Renvenor.Entrapass.Ldap.Configuration
{
    public static class ConfigurationKeys
    {
        public static string RestApiConfigFile
        {
            // The key text differs from the property name, so the config file must use
            // RestApiConfigPath.
            get { return "RestApiConfigPath"; }
        }

        public static string EventsPullingIntervalInSeconds
        {
            get { return "EventsPullingIntervalInSeconds"; }
        }
    }

    public class WindowsServiceConfigurationProvider : IAppConfigService
    {
        public string Get(string key)
        {
            return ConfigurationManager.AppSettings.Get(key);
        }
    }
}
