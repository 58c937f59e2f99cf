using Renvenor.Entrapass.SmartService.Client.Business.Models.Ldap;
using Renvenor.Entrapass.SmartService.Client.Business.Services;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Threading;

namespace Renvenor.Entrapass.SmartService.Client
{
    /// <summary>
    /// Provide extension method for <see cref="ILdapService"/>.
    /// </summary>
    public static class LdapServiceExtensions
    {
        /// <summary>
        /// Gets the list of LdapConfiguration objects contained in Entrapass Database.
        /// </summary>
        /// <param name="service">An object implementing <see cref="ILdapService"/> interface.</param>
        /// <returns>An object enumeration containing <see cref="LdapConfigurationModel"/> objects.</returns>
        public static Task<IEnumerable<LdapConfigurationModel>> GetListAsync(this ILdapService service)
        {
            // Passes the default token, so the configuration list request cannot be cancelled from
            // here. The task is returned unawaited and any fault is seen only when it is awaited.
            return service.GetListAsync(default(CancellationToken));
        }

        /// <summary>
        /// Gets the list of Ldap Commands in queue and which are in running state.
        /// </summary>
        /// <param name="service">An object implementing <see cref="ILdapService"/> interface.</param>
        /// <returns>An object enumeration containing <see cref="AsyncCommandInfoModel"/> objects.</returns>
        public static Task<IEnumerable<AsyncCommandInfoModel>> GetAsyncCommandInfoListAsync(this ILdapService service)
        {
            // The default token leaves the caller no way to cancel the query for queued and
            // running commands. The returned task is not awaited here.
            return service.GetAsyncCommandInfoListAsync(default(CancellationToken));
        }

        /// <summary>
        /// Write Ldap Sync Status updation to external ldap server.
        /// </summary>
        ///  <param name="model">A collections of <see cref="LdapInformationModel"/> objects.</param>
        /// <param name="service">An object implementing <see cref="ILdapService"/> interface.</param>
        public static void UpdateLdapInformationList(this ILdapService service, IEnumerable<LdapInformationModel> model) => AsyncHelper.RunSync(() => service.UpdateLdapInformationListAsync(model));
    }
}
