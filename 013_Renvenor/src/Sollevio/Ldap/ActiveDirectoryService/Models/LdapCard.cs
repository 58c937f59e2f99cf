namespace Renvenor.Entrapass.Ldap.ActiveDirectoryService.Models
{
    using System;

    /// <summary>
    /// Links a credential to the directory object it came from.
    /// </summary>
    public class LdapCard
    {
        public Guid LdapId { get; set; }

        /// <summary>
        /// Gets or sets Id of credential's LDAP source (Active Directory).
        /// </summary>
        public int ActiveDirectoryId { get; set; }
    }
}
