/*
 * Exposes LDAP configuration reads and updates by wrapping each LdapService call in a handler from
 * a CommandHandler bound to one smart service. Every method builds a delegate that passes the
 * smart service, any model and the handler's token to the LDAP service. It then returns the
 * handler's ExecuteAsync task without awaiting it.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Ldap;
using Renvenor.Entrapass.SmartService.Client.Business.Services;

namespace Renvenor.Entrapass.SmartService.Client.Business.Managers
{
    public class LdapManager : ILdapManager
    {
        private readonly ISmartService smartService;
        private readonly ILdapService ldapService;
        private readonly CommandHandler commandHandler;

        /// <summary>
        /// Defaults the LDAP service to LdapService.Current; the two-argument constructor lets a
        /// caller supply its own.
        /// </summary>
        public LdapManager(ISmartService smartService)
            : this(smartService, LdapService.Current)
        {
        }

        public LdapManager(ISmartService smartService, ILdapService ldapService)
        {
            this.smartService = smartService;
            this.ldapService = ldapService;
            // Built from the same smart service that the delegates hand to the LDAP service, so
            // handlers and service calls share one instance.
            commandHandler = new CommandHandler(this.smartService);
        }

        public Task<IEnumerable<LdapConfigurationModel>> GetListAsync(CancellationToken cancellationToken)
        {
            var handler = commandHandler.GetDefaultGetCommandHandler(ct => ldapService.GetListAsync(smartService, ct));

            return handler.ExecuteAsync(cancellationToken);
        }

        public Task<IEnumerable<AsyncCommandInfoModel>> GetAsyncCommandInfoListAsync(CancellationToken cancellationToken)
        {
            var handler = commandHandler.GetDefaultGetCommandHandler(ct => ldapService.GetAsyncCommandInfoListAsync(smartService, ct));
            return handler.ExecuteAsync(cancellationToken);
        }

        public Task<bool> UpdateLdapInformationListAsync(IEnumerable<LdapInformationModel> model,
            CancellationToken cancellationToken)
        {
            // The model sequence is captured by the lambda and read only when the handler invokes
            // that delegate, not when this method is called.
            var handler = commandHandler.GetDefaultGetCommandHandler(ct => ldapService.UpdateLdapInformationListAsync(smartService, model, ct));
            return handler.ExecuteAsync(cancellationToken);
        }

        public Task<bool> UpdateLastSyncDateAsync(IEnumerable<LdapSyncItemModel> model, CancellationToken cancellationToken)
        {
            var handler = commandHandler.GetDefaultGetCommandHandler(ct => ldapService.UpdateLastSyncDateAsync(smartService, model, ct));

            return handler.ExecuteAsync(cancellationToken);
        }
    }
}
