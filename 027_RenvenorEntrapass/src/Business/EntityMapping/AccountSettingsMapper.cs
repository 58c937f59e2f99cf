/*
 * Turns an account settings DTO from the service into an AccountSettings entity, carrying only its
 * SdKey across as the session key. The reverse direction is not supported and throws
 * NotSupportedException.
 */
using System;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.SmartService.Entities;
using ApplicationFramework.EntityMapping;

namespace Renvenor.Entrapass.Business.EntityMapping
{
    public class AccountSettingsMapper : IEntityMapper<AccountSettingsDTO, AccountSettings>
    {
        #region Implementation of IEntityMapper<AccountSettings,AccountSettingsDTO>

        public AccountSettings Convert(AccountSettingsDTO obj)
        {
            return new AccountSettings { SessionKey = obj.SdKey};  
        }

        public AccountSettingsDTO ConvertBack(AccountSettings obj)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
