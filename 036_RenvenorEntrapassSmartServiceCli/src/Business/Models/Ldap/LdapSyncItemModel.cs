/*
 * Pairs a nullable directory id with a non-nullable last-sync time, so the time always reads as
 * some DateTime.
 */
using System;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Ldap
{
    public class LdapSyncItemModel : ModelBase
    {
        public int? ActiveDirectoryId
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public DateTime LastSync
        {
            get => GetProperty<DateTime>();
            set => SetProperty(value);
        }
    }
}
