/*
 * Pairs an active directory id with a sync date.
 */
using System;

namespace Renvenor.Entrapass.Ldap.Business.Models
{
    public class LdapLastSyncInfo
    {
        public int ActiveDirectoryId { get; set; }
        public DateTime Date { get; set; }
    }
}
