/*
 * Builds an Operator entity from a service operator DTO. The same DTO, usable as an
 * AccountSettingsDTO, first goes through AccountSettingsMapper for its session key. The user name,
 * web colour and logo version are then copied, and the settings are attached with
 * SetAccountSettings.
 */
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.SmartService.Entities;
using ApplicationFramework.EntityMapping;

namespace Renvenor.Entrapass.Business.EntityMapping
{
    internal class OperatorMapper : IEntityMapper<OperatorDTO, Operator>
    {
        #region Implementation of IEntityMapper<Operator,OperatorDTO>

        public Operator Convert(OperatorDTO obj)
        {
            AccountSettings accountSettings = new AccountSettingsMapper().Convert(obj);

            Operator op = new Operator()
            {
                UserName = obj.UserName,
                WebDefaultColor = obj.WEBDEFAULTCOLOR,
                WebLogoVersion = obj.WEBLogoVersion
            };

            op.SetAccountSettings(accountSettings);
            return op;
        }

        public OperatorDTO ConvertBack(Operator obj)
        {
            throw new System.NotSupportedException();
        }

        #endregion
    }
}
