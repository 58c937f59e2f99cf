/*
 * Holds an address, user and password as three settable string properties.
 */
namespace Renvenor.Entrapass.Client.ActiveDirectory.Models
{
    public class LdapConnectionInfo
    {
        public string IpAddress { get; set; }

        public string User { get; set; }

        public string Password { get; set; }
    }
}
