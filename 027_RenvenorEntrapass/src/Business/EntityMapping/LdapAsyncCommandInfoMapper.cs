/*
 * Builds an LdapAsyncCommandInfo from a service async-command DTO: the action value becomes the
 * Active Directory id and the action field is parsed into a sync type.
 */
using ApplicationFramework.EntityMapping;
using ApplicationFramework.Extensions;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.SmartService.Entities;

namespace Renvenor.Entrapass.Business.EntityMapping
{
    public class LdapAsyncCommandInfoMapper : IEntityMapper<AsyncCommandInfoDTO, LdapAsyncCommandInfo>
    {
        public LdapAsyncCommandInfo Convert(AsyncCommandInfoDTO obj)
        {
            if (obj == null)
                return null;

            // UpdateOperator is passed to ToEnum as the fallback sync type; a null DTO has already
            // returned null above.
            LdapAsyncCommandInfo info = new LdapAsyncCommandInfo()
            {
                ActiveDirectoryId = obj.ActionValue, 
                SyncType = obj.ActionField.ToEnum(LdapAsyncCommandInfoActionType.UpdateOperator)
            };

            return info;
        }

        public AsyncCommandInfoDTO ConvertBack(LdapAsyncCommandInfo obj)
        {
            throw new System.NotImplementedException();
        }
    }
}
