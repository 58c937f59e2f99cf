/*
 * Holds one directory-link configuration as flat values: ids, descriptions, connection settings
 * (address or domain name, port, SSL, sync interval), LDAP schema and DN strings with a password,
 * the last sync time and a count, and a block of operator settings. Every property goes through
 * ModelBase's GetProperty and SetProperty. The using System line serves the DateTime in LastSync.
 */
using System;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Ldap
{
    public class LdapConfigurationModel : ModelBase
    {
        /// <summary>
        /// Nullable, like AccountId below, while ActiveDirectoryId is a plain int; null here is
        /// distinct from 0.
        /// </summary>
        public int? FkActiveDirectorySmartLink
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public int ActiveDirectoryId
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        public int? AccountId
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public string Description1
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string Description2
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Nullable bools in this class have three states. A test written as == true treats null as
        /// false, while reading .Value throws when it is null.
        /// </summary>
        public bool? EnableDirectoryService
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }

        public string IpAddress
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Stored beside both IpAddress and DomainName. The class keeps both strings and never
        /// clears either, so which one gets used is decided outside this class.
        /// </summary>
        public bool? UseDomainName
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }

        public string DomainName
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// int? with no range check in this class; null is distinct from 0.
        /// </summary>
        public int? Port
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public bool? UseSsl
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }

        /// <summary>
        /// No unit is fixed in this class; the value is a plain int?.
        /// </summary>
        public int? SynchInterval
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public string LdapSchema
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string LdapBaseDn
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string LdapBaseDnUser
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string LdapBindingDn
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string LdapPassword
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// DateTime? here, while LdapSyncItemModel.LastSync is a non-nullable DateTime, so copying
        /// this value across requires deciding what to do when it is null.
        /// </summary>
        public DateTime? LastSync
        {
            get => GetProperty<DateTime?>();
            set => SetProperty(value);
        }

        public int? OperatorCount
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public string OperatorName
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string OperatorLoginName
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string Email
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// From here on, values whose names read as yes/no settings or counts, such as
        /// DisableOnBadPsw and DisableOnBadPswCount, are held as strings. Any bool or number
        /// parsing is left to whoever reads them.
        /// </summary>
        public string OperatorDisabled
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string ChangePswNextLogon
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string DisableOnBadPsw
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string DisableOnBadPswCount
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string DayBeforeResetPsw
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string DayBeforeResetPswCount
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string UseExpirationDate
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string ExpirationDate
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string Picture
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string Password
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public LdapConfigurationModel[] CardFieldMappings
        {
            get => GetProperty<LdapConfigurationModel[]>();
            set => SetProperty(value);
        }
    }
}
