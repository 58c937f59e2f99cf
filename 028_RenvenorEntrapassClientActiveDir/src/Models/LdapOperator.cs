using System;

namespace Renvenor.Entrapass.Client.ActiveDirectory.Models
{
    /// <summary>
    /// Flat copy of one directory user, as handed to the sync consumer.
    /// </summary>
    public class LdapOperator
    {
        /// <summary>
        /// This is the same as the 'id' column in the ldap_operators table, and the changeLogId
        /// It is important for the ldapoperators to be ordered by this field sequentially, so that we do not
        /// lose changes when they occur while we are actively syncing the changes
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

        public int? UserAccountControl { get; set; }

        /// <summary>
        /// Counted in whole days when filled through the ADDateTime integer conversion.
        /// </summary>
        public long? MaxPwdAge { get; set; }

        public DateTime? AccountExpires { get; set; }

        public byte[] Picture { get; set; }

        public string Mail { get; set; }

        public bool? IsDeleted { get; set; }

        /// <summary>
        /// A single string, so it holds at most one group value, not the full list.
        /// </summary>
        public string MemberOf { get; set; }
    }
}
