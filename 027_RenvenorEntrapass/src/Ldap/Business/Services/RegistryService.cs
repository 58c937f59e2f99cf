/*
 * Locates the LDAP log folder by reading an Entrapass install root from the local machine
 * registry. The registry key path comes from application configuration, under a setting name
 * chosen by system type (GE or CE) and by whether the operating system is 64-bit. The value name
 * read inside that key comes from the RegKeyName setting. GetLogFolderPath then appends the Data
 * and LDAP_LOG subfolders to the root found there.
 */
using System;
using Microsoft.Win32;
using System.IO;
using Renvenor.Entrapass.Ldap.Business.Interfaces;
using Renvenor.Entrapass.Entities;
using ApplicationFramework.Extensions;
using ApplicationFramework.Logging;
using ApplicationFramework;

namespace Renvenor.Entrapass.Ldap.Business.Services
{
    /// <summary>
    /// Class Registry Service.
    /// </summary>
    public class RegistryService : IRegistryService
    {
        private readonly IAppConfigService _configService;

        /// <summary>
        /// Class Registry Service 
        /// </summary>
        public RegistryService(
            IAppConfigService configService)
        {
            _configService = configService;
        }

        /// <summary>
        /// Gets the log folder path.
        /// </summary>
        /// <returns>System.String.</returns>
        public string GetLogFolderPath(SystemType systemType)
        {
            var rootPath = this.InnerGetLogFolderPath(systemType);
            // For a registry root R the result is R\Data\LDAP_LOG, joined with the platform path
            // separator.
            return Path.Combine(rootPath, "Data", "LDAP_LOG");
        }
        private String InnerGetLogFolderPath(SystemType systemType)
        {
            var is64Bits = Environment.Is64BitOperatingSystem;

            String registryPath;
            switch (systemType)
            {
                case SystemType.GE:
                    registryPath = _configService.Get(is64Bits ? "GE64Bits" : "GE32Bits");
                    break;
                case SystemType.CE:
                    registryPath = _configService.Get(is64Bits ? "CE64Bits" : "CE32Bits");
                    break;
                // Unknown, or any other system type, has no configured key and throws, so callers
                // must resolve the system type first.
                default:
                    throw new IndexOutOfRangeException("EntrapassSystemInfo.SystemType is Unknown");
            }

            RegistryKey key = Registry.LocalMachine.OpenSubKey(registryPath, false);

            // A missing key is logged as a warning and raised as an exception; nothing falls back
            // to a default folder.
            if (key == null)
            {
                Logging.Instance.LogWarning(ApplicationFramework.Entity.ApplicationFrameworkLogCategory.LdapSynchronization,
                "Could not find the following logs path {0}", registryPath);
                throw new ArgumentNullException("The registery path is not correct");
            }

            Logging.Instance.LogInformation(ApplicationFramework.Entity.ApplicationFrameworkLogCategory.LdapSynchronization,
                "Searching for registry logs path in {0}", key.Name);

            var finalRegKeyName = _configService.Get("RegKeyName");

            Logging.Instance.LogInformation(ApplicationFramework.Entity.ApplicationFrameworkLogCategory.LdapSynchronization,
                "Searching for registry final key logs path in {0}", finalRegKeyName);


            var result = key.GetValue(finalRegKeyName);

            Logging.Instance.LogInformation(ApplicationFramework.Entity.ApplicationFrameworkLogCategory.LdapSynchronization,
               "Registry final key logs path value : {0}", result ?? "NOT_FOUND");

            // When the value is absent, this returns null after logging NOT_FOUND.
            return (string)result;
        }
    }
}
