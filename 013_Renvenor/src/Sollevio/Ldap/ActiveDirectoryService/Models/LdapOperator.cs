/*
 * Carries one Active Directory operator's account attributes as settable properties, using
 * nullable types for values that may be absent.
 */
namespace Renvenor.Sollevio.Ldap.ActiveDirectoryService.Models
{
    using System;

    public class LdapOperator
    {
        /// <summary>
        /// Gets or sets Id of operator's LDAP source (Active Directory).
        /// </summary>
        public int ActiveDirectoryId { get; set; }

        public Guid LdapUniqueId { get; set; }

        public string DisplayName { get; set; }

        public string Name { get; set; }

        public string UserPrincipalName { get; set; }

        public string SamAccountName { get; set; }

        public string OperatorDomainName { get; set; }

        public DateTime? PasswordLastSet { get; set; }

        public int? LockoutThreshold { get; set; }

        /// <summary>
        /// Nullable, so a missing value stays null instead of reading as 0.
        /// </summary>
        public int? UserAccountControl { get; set; }

        public long? MaxPwdAge { get; set; }

        public DateTime? AccountExpires { get; set; }

        public byte[] Picture { get; set; }

        public string Mail { get; set; }

        public bool? IsDeleted { get; set; }

        public string MemberOf { get; set; }

        /// <summary>
        /// Not nullable: if never set, it holds DateTime.MinValue.
        /// </summary>
        public DateTime WhenChanged { get; set; }

        /// <summary>
        /// Not nullable: if never set, it holds 0.
        /// </summary>
        public long UsnChanged { get; set; }

        public long UsnCreated { get; set; }

        public string LdapTemplate { get; set; }
    }
}
