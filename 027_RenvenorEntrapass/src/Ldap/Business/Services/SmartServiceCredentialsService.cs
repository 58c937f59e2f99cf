/*
 * Builds SmartService credentials from the REST API configuration file, rereading the file on
 * every call. It joins the file's protocol, address, port and service name fields into one
 * endpoint URL.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Globalization;
using Renvenor.Entrapass.Ldap.Business.Helpers;
using Renvenor.Entrapass.Ldap.Business.Interfaces;
using Renvenor.Entrapass.Ldap.Business.Models;

namespace Renvenor.Entrapass.Ldap.Business.Services
{
    public class SmartServiceCredentialsService : ICredentialsProvider<SmartServiceCredentialInfo>
    {
        private readonly String _restApiConfigPath;

        public SmartServiceCredentialsService(
            String restApiConfigPath)
        {
            _restApiConfigPath = restApiConfigPath;
        }

        public async Task<SmartServiceCredentialInfo> RetrieveCredentials(CancellationToken ct)
        {
            var smartServiceIniFile = SmartServiceIniFile.ReadFile(_restApiConfigPath);

            var apiEndpoint = BuildApiEndpoint(smartServiceIniFile.ApiProtocol, smartServiceIniFile.ApiAddress, 
                                               smartServiceIniFile.ApiPort, smartServiceIniFile.ApiServiceName);

            // Username and password are passed on exactly as read from the file, still in their
            // stored form.
            return new SmartServiceCredentialInfo(smartServiceIniFile.EncrypterUsername, smartServiceIniFile.EncryptedPassword, apiEndpoint);
        }

        private String BuildApiEndpoint(String protocol, String address, String port, String serviceName)
        {
            return String.Format(CultureInfo.InvariantCulture, "{0}://{1}:{2}/{3}",
                                                                 protocol, address, port, serviceName);
        }
    }
}
