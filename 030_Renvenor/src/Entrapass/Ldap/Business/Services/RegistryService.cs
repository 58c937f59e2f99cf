/*
 * Works out which product edition is installed by probing HKEY_LOCAL_MACHINE and, if it finds one,
 * reads the installation directory and derives the LDAP log directory from it. GetSystemInfo runs
 * the registry lookup before SetLogDirectory because the log path is built from the directory that
 * the lookup fills in.
 */
using System;
using System.IO;
using Microsoft.Win32;
using Renvenor.Entrapass.Ldap.Business.Models;

namespace Renvenor.Entrapass.Ldap.Business.Services
{
    /// <summary>
    /// Service used for accessing the SmartWire registry
    /// </summary>
    public class RegistryService : IRegistryService
    {
        private readonly ICommonConfig config;

        public RegistryService(ICommonConfig config)
        {
            this.config = config;
        }

        public SystemInfoModel GetSystemInfo()
        {
            var model = new SystemInfoModel();

            UpdateFromRegistry(model);

            SetLogDirectory(model);

            return model;
        }

        private void UpdateFromRegistry(SystemInfoModel model)
        {
            var is64Bits = Environment.Is64BitOperatingSystem;
            // The 64-bit or 32-bit registry path is chosen from the operating system's bitness.
            // The Global edition is probed before the Corporate one, so Global wins when both keys
            // exist.
            var globalPath = is64Bits ? this.config.GlobalEdition64Bits : this.config.GlobalEdition32Bits;
            RegistryKey systemKey = Registry.LocalMachine.OpenSubKey(globalPath);
            if (systemKey != null)
            {
                model.SystemType = SystemType.Global;
            }
            else
            {
                var corporatePath = is64Bits ? this.config.CorporateEdition64Bits : this.config.CorporateEdition32Bits;
                systemKey = Registry.LocalMachine.OpenSubKey(corporatePath);
                model.SystemType = systemKey != null ? SystemType.Corporate : SystemType.NotFound;
            }

            if (model.SystemType != SystemType.NotFound && systemKey != null)
            {
                model.SystemBaseDirectory = systemKey.GetValue(this.config.RegKeyName)?.ToString();
            }
        }

        private static void SetLogDirectory(SystemInfoModel model)
        {
            // With a base directory of C:\App, the log directory becomes C:\App\Data\LDAP_LOG.
            if (model.SystemType != SystemType.NotFound && model.SystemBaseDirectory != null)
            {
                // The log directory stays unset when SystemBaseDirectory is null, which happens if the key
                // exists but the value does not.
                model.LogBaseDirectory = Path.Combine(model.SystemBaseDirectory, "Data", "LDAP_LOG");
            }
        }

    }
}
