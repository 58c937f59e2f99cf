/*
 * Holds one directory user's email, user name and display name, plus an IsMapped flag.
 */
namespace Renvenor.Entrapass.Ldap.ActiveDirectoryService.Models
{
    public class LdapUser
    {
        public string Email { get; set; }

        public string UserName { get; set; }

        public string DisplayName { get; set; }

        public bool IsMapped { get; set; }
    }
}
