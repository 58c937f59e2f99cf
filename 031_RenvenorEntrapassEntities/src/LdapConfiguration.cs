/*
 * Describes one directory-service connection and which operator fields are mapped from it. Each
 * Map flag is a boolean that says whether the matching field is taken from the directory. The
 * class only carries values; it validates nothing and derives nothing.
 */
namespace Renvenor.Entrapass.Entities
{
    public class LdapConfiguration
    {
        public int ActiveDirectoryId { get; set; }

        public int AccountId { get; set; }

        public string Description1 { get; set; }

        public string Description2 { get; set; }

        public bool EnableDirectoryService { get; set; }

        /// <summary>
        /// IpAddress and DomainName are both kept, with UseDomainName as a separate flag, so both
        /// can be set at once.
        /// </summary>
        public string IpAddress { get; set; }

        public bool UseDomainName { get; set; }

        public string DomainName { get; set; }

        /// <summary>
        /// Port is a plain int with no range check here.
        /// </summary>
        public int Port { get; set; }

        public bool UseSsl { get; set; }

        public int SynchIntervalInSeconds { get; set; }

        public string LdapSchema { get; set; }

        public string LdapBaseDn { get; set; }

        public string LdapBindingDn { get; set; }

        /// <summary>
        /// LdapPassword and DecryptedLdapPassword are independent strings; nothing in this class
        /// derives one from the other.
        /// </summary>
        public string LdapPassword { get; set; }

        public string DecryptedLdapPassword { get; set; }

        public int FkAdSmartLink { get; set; }

        public bool MapOperatorName { get; set; }

        public bool MapOperatorLoginName { get; set; }

        public bool MapEmail { get; set; }

        public bool MapOperatorDisabled { get; set; }

        public bool MapChangePasswordAtNextLogin { get; set; }

        public bool MapDisableOperatorOnBadPassword { get; set; }

        public bool MapDisableOperatorOnBadPasswordCount { get; set; }

        public bool MapDayBeforeResetPsw { get; set; }

        public bool MapDayBeforeResetPswCount { get; set; }

        public bool MapUseExpiryDate { get; set; }

        public bool MapOperatorExpiryDate { get; set; }

        public bool MapPicture { get; set; }
    }
}
