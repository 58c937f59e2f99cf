/*
 * Converts an LDAP configuration DTO from the service into an LdapConfiguration entity.
 * Connection, credential and directory fields are copied as they are, and the SynchInterval value
 * goes unchanged into SynchIntervalInSeconds. The DTO's UseDomainName and UseSsl strings become
 * booleans through ToBoolean. Each attribute-mapping field of the DTO is reduced to a yes or no:
 * the entity records only whether that field holds any text, not the text itself.
 */
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.SmartService.Entities;

using ApplicationFramework.EntityMapping;
using ApplicationFramework.Extensions;

namespace Renvenor.Entrapass.Business.EntityMapping
{
    public class LdapConfigurationMapper : IEntityMapper<LdapConfigurationDTO, LdapConfiguration>
    {
        public LdapConfiguration Convert(LdapConfigurationDTO obj)
        {
            // Null input returns null, so callers get no configuration instead of an exception.
            if (obj == null)
                return null;

            // Each Map* flag is true for any non-empty DTO string. For example, OperatorName "cn"
            // gives MapOperatorName true, while a null or "" value gives false. The attribute
            // names themselves are dropped, so they cannot be read back from the entity.
            LdapConfiguration conf = new LdapConfiguration()
            {
                AccountId = obj.AccountId,
                ActiveDirectoryId = obj.ActiveDirectoryId,
                Description1 = obj.Description1,
                Description2 = obj.Description2,
                EnableDirectoryService = obj.EnableDirectoryService,
                FkAdSmartLink = obj.FkAdSmartLink,
                IpAddress = obj.IpAddress,
                Port = obj.Port,
                SynchIntervalInSeconds = obj.SynchInterval,
                UseDomainName = obj.UseDomainName.ToBoolean(),
                DomainName = obj.DomainName,
                UseSsl = obj.UseSsl.ToBoolean(),
                LdapBaseDn = obj.LdapBaseDn,
                LdapBindingDn = obj.LdapBindingDn,
                LdapPassword = obj.LdapPassword,
                LdapSchema = obj.LdapSchema,
                MapOperatorName = obj.OperatorName.IsNotNullOrEmpty(),
                MapOperatorLoginName = obj.OperatorLoginName.IsNotNullOrEmpty(),
                MapEmail = obj.Email.IsNotNullOrEmpty(),
                MapOperatorDisabled = obj.OperatorDisabled.IsNotNullOrEmpty(),
                MapChangePasswordAtNextLogin = obj.ChangePswNextLogon.IsNotNullOrEmpty(),
                MapDisableOperatorOnBadPassword = obj.DisabledOnBadPsw.IsNotNullOrEmpty(),
                MapDisableOperatorOnBadPasswordCount = obj.DisabledOnBadPswCount.IsNotNullOrEmpty(),
                MapDayBeforeResetPsw = obj.DayBeforeResetPsw.IsNotNullOrEmpty(),
                MapDayBeforeResetPswCount = obj.DayBeforeResetPswCount.IsNotNullOrEmpty(),
                MapUseExpiryDate = obj.UseExpirationDate.IsNotNullOrEmpty(),
                MapOperatorExpiryDate = obj.ExpirationDate.IsNotNullOrEmpty(),
                MapPicture = obj.Picture.IsNotNullOrEmpty()
            };

            return conf;
        }

        public LdapConfigurationDTO ConvertBack(LdapConfiguration obj)
        {
            throw new System.NotImplementedException();
        }
    }
}
