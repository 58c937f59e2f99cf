/*
 * Carries an operator's details as mapped from a directory service. Many fields are nullable so
 * that an unmapped value stays null. The constructor gives State, Session and Password non-null
 * starting values.
 */
using System;

namespace Renvenor.Entrapass.Entities
{
    public class OperatorInfo
    {
        public OperatorInfo()
        {
            // State and Password start empty rather than null, so the operator log entry's
            // missing-property list skips them unless they are later set to null.
            State = string.Empty;
            Session = "Pelreria.SmartLinkSDK.OperatorSession"; // it can be used in front-end
            Password = string.Empty;

            // Expiry-date mapping is assumed to be set up unless a caller clears this flag.
            IsLdapOperatorExpiryDateMapped = true;
        }

        public int ActiveDirectoryId { get; set; }

        public Guid LdapUniqueId { get; set; }

        public string Name { get; set; }

        public string OperatorLoginName { get; set; }

        public string OperatorDomainName { get; set; }

        public string Password { get; set; }

        public bool? OperatorDisabled { get; set; }

        public bool? ChangePasswordAtNextLogin { get; set; }

        public bool? DisableOperatorOnBadPassword { get; set; }

        public int? DisableOperatorOnBadPasswordCount { get; set; }

        /// <summary>
        /// DaysBeforePasswordIsReset is a plain bool, unlike the nullable flags around it, so it
        /// can never be reported as missing.
        /// </summary>
        public bool DaysBeforePasswordIsReset { get; set; }

        public long? DaysBeforePasswordIsResetCount { get; set; }

        public bool? UseExpiryDate { get; set; }

        /// <summary>
        /// Whether or not mapping is set up for <see cref="OperatorExpiryDate"/>
        /// </summary>
        public bool IsLdapOperatorExpiryDateMapped { get; set; }

        /// <summary>
        /// As a DateTime?, this is never listed as missing, even when it is null.
        /// </summary>
        public DateTime? OperatorExpiryDate { get; set; }

        public string Email { get; set; }

        public string Session { get; set; }

        public string State { get; set; }

        public string LdapTemplate { get; set; }

        public int Id { get; set; }
    }
}
