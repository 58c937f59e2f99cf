/*
 * Extends Operator with a login name and a validity flag.
 */
using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Ldap.Business.Models
{
    public class EntrapassLdapIdentity : Operator
    {
        public string LoginName { get; set; }
        public bool IsValid { get; set; }
    }
}
