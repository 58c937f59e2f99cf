/*
 * Adds an API endpoint to the username and password credentials, passing those two on to the base
 * constructor.
 */
namespace Renvenor.Entrapass.Ldap.Business.Models
{
    public class SmartServiceCredentialInfo : CredentialInfo
    {
        public string ApiEndpoint { get; set; }

        public SmartServiceCredentialInfo(string username, string password, string apiEndpoint)
            : base(username, password)
        {
            ApiEndpoint = apiEndpoint;
        }
    }
}
