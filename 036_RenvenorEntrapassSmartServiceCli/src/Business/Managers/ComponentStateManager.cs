/*
 * Fetches component states through an injected service, running each fetch inside a get command
 * built by CommandHandler for the smart service. Each query builds a fresh command per call and
 * hands it the caller's token at ExecuteAsync. The lambda receives its own token ct from that
 * command and passes it to the service together with the captured smartService and ids.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Services;

namespace Renvenor.Entrapass.SmartService.Client.Business.Managers
{
    public class ComponentStateManager : IComponentStateManager
    {
        private readonly ISmartService smartService;
        private readonly IComponentStateService componentStateService;

        private readonly CommandHandler commandHandler;

        /// <summary>
        /// Uses ComponentStateService.Current as the service when the caller supplies none.
        /// </summary>
        public ComponentStateManager(ISmartService smartService)
            : this(smartService, ComponentStateService.Current)
        {
        }

        public ComponentStateManager(ISmartService smartService, IComponentStateService componentStateService)
        {
            this.smartService = smartService;
            this.componentStateService = componentStateService;

            // Built after the fields are set, so it receives the same smart service that the
            // queries pass to the state service.
            commandHandler = new CommandHandler(this.smartService);
        }

        public Task<IEnumerable<IComponentStateModelBase>> GetComponentStatesAsync(int[] ids, CancellationToken cancellationToken)
        {
            return commandHandler.GetDefaultGetCommandHandler<IEnumerable<IComponentStateModelBase>>(
                                    ct => componentStateService.GetComponentStatesAsync(smartService, ids, ct))
                                 .ExecuteAsync(cancellationToken);
        }

        /// <summary>
        /// Forwards statusId alongside ids; the command setup matches the overload above.
        /// </summary>
        public Task<IEnumerable<IComponentStateModelBase>> GetComponentStatesAsync(int statusId, int[] ids, CancellationToken cancellationToken)
        {
            return commandHandler.GetDefaultGetCommandHandler<IEnumerable<IComponentStateModelBase>>(
                                    ct => componentStateService.GetComponentStatesAsync(smartService, statusId, ids, ct))
                                 .ExecuteAsync(cancellationToken);
        }
    }
}
