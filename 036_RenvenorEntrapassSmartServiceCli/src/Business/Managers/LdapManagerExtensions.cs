/*
 * Adds convenience overloads to the LDAP manager. The async forms pass CancellationToken.None, and
 * the synchronous forms block on those async forms through AsyncHelper.RunSync and return their
 * result.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Ldap;

namespace Renvenor.Entrapass.SmartService.Client.Business.Managers
{
    public static class LdapManagerExtensions
    {
        public static Task<IEnumerable<LdapConfigurationModel>> GetListAsync(this ILdapManager manager)
        {
            return manager.GetListAsync(CancellationToken.None);
        }

        public static IEnumerable<LdapConfigurationModel> GetList(this ILdapManager manager)
        {
            // The method group binds to the parameterless GetListAsync extension above, because
            // the delegate passed here takes no arguments.
            return AsyncHelper.RunSync(manager.GetListAsync);
        }

        public static Task<IEnumerable<AsyncCommandInfoModel>> GetAsyncCommandInfoListAsync(this ILdapManager manager)
        {
            return manager.GetAsyncCommandInfoListAsync(CancellationToken.None);
        }

        public static IEnumerable<AsyncCommandInfoModel> GetAsyncCommandInfoList(this ILdapManager manager)
        {
            return AsyncHelper.RunSync(manager.GetAsyncCommandInfoListAsync);
        }

        public static Task<bool> UpdateLdapInformationListAsync(this ILdapManager manager, IEnumerable<LdapInformationModel> model)
        {
            return manager.UpdateLdapInformationListAsync(model, CancellationToken.None);
        }

        public static bool UpdateLdapInformationList(this ILdapManager manager, IEnumerable<LdapInformationModel> model)
        {
            // The lambda captures the model so the blocking call reaches the token-free overload,
            // which then supplies CancellationToken.None.
            return AsyncHelper.RunSync(() => manager.UpdateLdapInformationListAsync(model));
        }
    }
}
