/*
 * Pairs an Active Directory id with a date as a plain settable record.
 */
namespace Renvenor.Sollevio.Ldap.Business.Models
{
    using global::System;

    public class LdapLastSyncInfo
    {
        public int ActiveDirectoryId { get; set; }

        public DateTime Date { get; set; }
    }
}
