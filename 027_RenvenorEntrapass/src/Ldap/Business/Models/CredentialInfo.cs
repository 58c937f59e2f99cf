/*
 * Holds a username and password pair, set once by the constructor but still publicly writable.
 */
namespace Renvenor.Entrapass.Ldap.Business.Models
{
    public class CredentialInfo
    {
        public string Username { get; set; }
        public string Password { get; set; }

        public CredentialInfo(string username, string password)
        {
            Username = username;
            Password = password;
        }
    }
}
