/*
 * Reads LDAP connection settings from the LDAPSection of an INI file into a system model. The
 * model holds a user name, an empty password and an absolute URI built from the protocol, host,
 * port and service name keys. Environment variables in the path are expanded first, and any read,
 * parse or URI failure ends as a logged error and a null result.
 */
using System;
using System.Globalization;
using IniParser;
using IniParser.Model;
using NLog;
using Renvenor.Entrapass.Ldap.Business.Models;

namespace Renvenor.Entrapass.Ldap.Business.Services
{
    public class IniFileService : IIniFileService
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        public Models.System GetSystem(string filepath)
        {
            try
            {
                // ReadFileFromDisk returns null when the file can't be read or parsed, so the
                // indexer on the next line throws and the catch below turns that into a null
                // result.
                var ldapData = ReadFileFromDisk(Environment.ExpandEnvironmentVariables(filepath));
                var iniValues = ldapData["LDAPSection"];
                return new Models.System
                {
                    Password = string.Empty,
                    Username = iniValues["LDAPLoginName"],
                    Uri = new Uri(BuildApiEndpoint(iniValues["LDAPSmartlinkServiceProtocol"], iniValues["LDAPSmartlinkConnect"], iniValues["LDAPSmartlinkPort"], iniValues["LDAPSmartlinkName"]), UriKind.Absolute),
                };
            }
            catch (Exception ex)
            {
                Log.Error(ex, Renvenor.Entrapass.Ldap.Resources.Lsr.IniFileCannotBeOpened);
                return null;
            }
        }

        private static string BuildApiEndpoint(
            string protocol,
            string address,
            string port,
            string serviceName)
        {
            return String.Format(CultureInfo.InvariantCulture, "{0}://{1}:{2}/{3}", protocol, address, port, serviceName);
        }

        private static IniData ReadFileFromDisk(string configPath)
        {
            try
            {
                return new FileIniDataParser().ReadFile(configPath);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
