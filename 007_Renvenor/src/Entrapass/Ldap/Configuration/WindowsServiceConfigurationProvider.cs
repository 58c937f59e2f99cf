/*
 * Implements IAppConfigService by reading values from the application's appSettings section, keyed
 * by name.
 */
using ApplicationFramework;
using System.Configuration;

namespace Renvenor.Entrapass.Ldap.Configuration
{
    public class WindowsServiceConfigurationProvider: IAppConfigService
    {
        /// <summary>
        /// NameValueCollection.Get returns null when the key is absent, so callers receive null for
        /// a missing setting.
        /// </summary>
        public string Get(string key)
        {
            return ConfigurationManager.AppSettings.Get(key);
        }

    }
}
