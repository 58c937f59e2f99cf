/*
 * Treats two LDAP configuration models as equal when their ActiveDirectoryId values give the same
 * hash code, so hashed collections and Distinct group configurations by that identifier.
 */
namespace Renvenor.Entrapass.Ldap.Business
{
    using SmartService.Client.Business.Models.Ldap;
    using System.Collections.Generic;

    public class LdapConfigurationModelEqualityComparer : IEqualityComparer<LdapConfigurationModel>
    {
        public bool Equals(LdapConfigurationModel x, LdapConfigurationModel y)
        {
            return (this.GetHashCode(x) == this.GetHashCode(y));
        }

        public int GetHashCode(LdapConfigurationModel obj)
        {
            return obj.ActiveDirectoryId.GetHashCode();
        }
    }
}
