/*
 * Maps operator records between the service DTO and the OperatorInfo entity in both directions.
 * The DTO carries flags as strings. Convert turns them into booleans with ToBoolean and parses the
 * expiry date with ToNullableDateTime. ConvertBack writes booleans back with
 * ToCultureInvariantString and formats the date through GetExpirationDate. ConvertBack also sends
 * the LDAP ids, domain name, template and name, which Convert does not read back.
 */
using ApplicationFramework.EntityMapping;
using ApplicationFramework.Extensions;
using Renvenor.Entrapass.Business.Extensions;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.SmartService.Entities;

namespace Renvenor.Entrapass.Business.EntityMapping
{
    internal class OperatorInfoMapper : IEntityMapper<OperatorInfoDTO, OperatorInfo>
    {
        #region Implementation of IEntityMapper<OperatorInfo,OperatorInfoDTO>

        /// <summary>
        /// ExpirationDate must be null, empty, whitespace or in the two-space yyyy-MM-dd  HH:mm:ss
        /// pattern. An empty value gives no date, and any other shape makes ParseExact throw
        /// FormatException.
        /// </summary>
        public OperatorInfo Convert(OperatorInfoDTO obj)
        {
            OperatorInfo info = new OperatorInfo
            {
                OperatorLoginName = obj.OperatorLoginName,
                OperatorDisabled = obj.OperatorDisabled.ToBoolean(),
                ChangePasswordAtNextLogin = obj.ChangePswNextLogon.ToBoolean(),
                DaysBeforePasswordIsReset = obj.DayBeforeResetPsw.ToBoolean(),
                DaysBeforePasswordIsResetCount = obj.DayBeforeResetPswCount,
                DisableOperatorOnBadPassword = obj.DisableOnBadPsw.ToBoolean(),
                DisableOperatorOnBadPasswordCount = obj.DisableOnBadPswCount,
                UseExpiryDate = obj.UseExpirationDate.ToBoolean(),
                OperatorExpiryDate = obj.ExpirationDate.ToNullableDateTime(),
                Email = obj.Email,
                Session = obj.Session,
                Id = obj.Id,
                State = obj.State
            };

            return info;
        }

        public OperatorInfoDTO ConvertBack(OperatorInfo obj)
        {
            OperatorInfoDTO dto = new OperatorInfoDTO
            {
                ActiveDirectoryId = obj.ActiveDirectoryId,
                LdapUniqueId = obj.LdapUniqueId.ToString(),
                OperatorLoginName = obj.OperatorLoginName,
                OperatorDomainName = obj.OperatorDomainName,
                OperatorDisabled = obj.OperatorDisabled.ToCultureInvariantString(),
                ChangePswNextLogon = obj.ChangePasswordAtNextLogin.ToCultureInvariantString(),
                DisableOnBadPsw = obj.DisableOperatorOnBadPassword.ToCultureInvariantString(),
                DisableOnBadPswCount = obj.DisableOperatorOnBadPasswordCount,
                DayBeforeResetPsw = obj.DaysBeforePasswordIsReset.ToCultureInvariantString(),
                DayBeforeResetPswCount = obj.DaysBeforePasswordIsResetCount,
                UseExpirationDate = obj.UseExpiryDate.ToCultureInvariantString(),
                ExpirationDate = GetExpirationDate(obj),
                Email = obj.Email,
                LdapTemplate = obj.LdapTemplate,
                OperatorName = obj.Name,
                Session = obj.Session,
                Id = obj.Id,
                State = obj.State
            };

            return dto;
        }

        /// <summary>
        /// A missing expiry date becomes "" when the LDAP expiry-date mapping is on and null when
        /// it is off, so the two cases reach the service differently. A set date is formatted with
        /// the two-space service pattern, using the same layout that Convert parses.
        /// </summary>
        private string GetExpirationDate(OperatorInfo op)
        {
            string defaultValue = op.IsLdapOperatorExpiryDateMapped ? string.Empty : null;
            return op.OperatorExpiryDate.ToStringWithCustomRenvenorFormat(defaultValue);
        }

        #endregion
    }
}
