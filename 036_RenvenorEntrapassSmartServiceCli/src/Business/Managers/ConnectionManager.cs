/*
 * Manages connection components by running connection, generic, object-link and component-state
 * service calls through command handlers tied to one smart service instance. The three list
 * methods follow one pattern. They build list options for the Connection component type and fetch
 * raw items through the generic service inside a default get command. Each item is converted to a
 * model, then one batch request fetches the component states for all returned ids, and each state
 * is attached to its connection by matching id. Single-item get, add, update, delete, hierarchy
 * and MAC address methods each forward to one service call through the matching default command
 * handler. The smart service given to the constructor is passed to every service call.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Connections;
using Renvenor.Entrapass.SmartService.Client.Business.Models.ObjectLinks;
using Renvenor.Entrapass.SmartService.Client.Business.Options.Generic;
using Renvenor.Entrapass.SmartService.Client.Business.Services;

namespace Renvenor.Entrapass.SmartService.Client.Business.Managers
{
    /// <summary>
    ///     Connection Manager class contains all business functionality for connection
    /// </summary>
    public class ConnectionManager : IConnectionManager
    {
        #region private members & constructors

        /// <summary>
        ///     Smart Service instance
        /// </summary>
        private readonly ISmartService smartService;

        /// <summary>
        ///     Connection service object
        /// </summary>
        private readonly IConnectionService connectionService;

        /// <summary>
        ///     Generic service object
        /// </summary>
        private readonly IGenericService genericService;

        /// <summary>
        ///     ObjectLink service object
        /// </summary>
        private readonly IObjectLinkService objectLinkService;

        /// <summary>
        ///     ComponentState service object
        /// </summary>
        private readonly IComponentStateService componentStateService;

        /// <summary>
        ///     Business command handler
        /// </summary>
        private readonly CommandHandler commandHandler;

        /// <summary>
        ///     Connection manager constructor
        /// </summary>
        public ConnectionManager(ISmartService smartService)
            : this(smartService, ConnectionService.Current, GenericService.Current, ObjectLinkService.Current, ComponentStateService.Current)
        {
        }

        /// <summary>
        ///     Connection manager constructor
        /// </summary>
        public ConnectionManager(ISmartService smartService, IConnectionService connectionService, IGenericService genericService, IObjectLinkService objectLinkService, IComponentStateService componentStateService)
        {
            // Dependencies are stored as given; the one-argument constructor supplies each
            // service's Current instance instead.
            this.smartService = smartService;
            this.connectionService = connectionService;
            this.genericService = genericService;
            this.objectLinkService = objectLinkService;
            this.componentStateService = componentStateService;

            // The command handler is built from the same smart service, so handlers and service
            // calls work against one instance.
            commandHandler = new CommandHandler(this.smartService);
        }

        #endregion

        /// <inheritdoc />
        public async Task<IEnumerable<ConnectionFieldModel>> GetListAsync(ConnectionExtraFieldType extraFields, CancellationToken cancellationToken)
        {
            // ExtraFields holds the flag value converted to a string array and tells the service
            // which extra fields to include.
            var listOptions = new ListOptions(ComponentType.Connection)
            {
                ExtraFields = extraFields.ToStringArray()
            };

            // ToList materializes the models so the state assignments below change the same
            // objects that are returned.
            var items =
                (await commandHandler.GetDefaultGetCommandHandler(ct => genericService.GetListAsync(smartService, listOptions, ct))
                    .ExecuteAsync(cancellationToken).ConfigureAwait(false)).Select(d => d.ToModel()).ToList();

            // An empty result skips the state request entirely, so no second service call is made
            // and an empty list is returned.
            if (items.Any())
            {
                // States for all ids are fetched in a single call rather than one call per
                // connection.
                var status = await componentStateService.GetComponentStatesAsync(smartService, items.Select(i => i.Id).ToArray(), cancellationToken).ConfigureAwait(false);
                // A connection whose id has no returned state is left with null; if a state id
                // appears twice, the first match is used.
                foreach (var item in items)
                    item.ComponentState = status.FirstOrDefault(c => c.Id == item.Id);
            }

            // The returned sequence is the enriched list itself, possibly empty.
            return items;
        }

        /// <inheritdoc />
        public async Task<IEnumerable<ConnectionFieldModel>> GetListAsync(int siteId, ConnectionExtraFieldType extraFields, CancellationToken cancellationToken)
        {
            // ListOwnerOptions scopes the list to the given site id, and the generic service's
            // GetListByAsync is used instead of GetListAsync.
            var listOptions = new ListOwnerOptions(ComponentType.Connection, siteId)
            {
                ExtraFields = extraFields.ToStringArray()
            };

            var items =
                (await commandHandler.GetDefaultGetCommandHandler(ct => genericService.GetListByAsync(smartService, listOptions, ct))
                    .ExecuteAsync(cancellationToken).ConfigureAwait(false)).Select(d => d.ToModel()).ToList();

            if (items.Any())
            {
                // State enrichment works exactly as in the unscoped overload, over the site's
                // connections only.
                var status = await componentStateService.GetComponentStatesAsync(smartService, items.Select(i => i.Id).ToArray(), cancellationToken).ConfigureAwait(false);
                foreach (var item in items)
                    item.ComponentState = status.FirstOrDefault(c => c.Id == item.Id);
            }

            return items;
        }

        /// <inheritdoc />
        public async Task<IEnumerable<ConnectionFieldModel>> GetIndependentListAsync(ConnectionExtraFieldType extraFields, CancellationToken cancellationToken)
        {
            // Adds the filter expression Cluster=0 to the list request alongside the extra fields,
            // narrowing which connections the service returns.
            var listOptions = new ListOptions(ComponentType.Connection)
            {
                ExtraFields = extraFields.ToStringArray(),
                ListFilter = "Cluster=0"
            };

            var items =
                (await commandHandler.GetDefaultGetCommandHandler(ct => genericService.GetListAsync(smartService, listOptions, ct))
                    .ExecuteAsync(cancellationToken).ConfigureAwait(false)).Select(d => d.ToModel()).ToList();

            if (items.Any())
            {
                // States are attached to the filtered list the same way as in the other list
                // methods.
                var status = await componentStateService.GetComponentStatesAsync(smartService, items.Select(i => i.Id).ToArray(), cancellationToken).ConfigureAwait(false);
                foreach (var item in items)
                    item.ComponentState = status.FirstOrDefault(c => c.Id == item.Id);
            }

            return items;
        }

        /// <inheritdoc />
        public Task<ConnectionModel> GetAsync(int connectionId, CancellationToken cancellationToken)
        {
            // The handler's task is returned directly without awaiting, so this method adds no
            // async state machine and surfaces any fault from the handler unchanged.
            return commandHandler.GetDefaultGetCommandHandler(ct => connectionService.GetAsync(smartService, connectionId, ct)).ExecuteAsync(cancellationToken);
        }

        /// <inheritdoc />
        public Task<bool> AddAsync(ConnectionModel connection, CancellationToken cancellationToken)
        {
            // Add, update and delete each use their own default handler type; the bool result is
            // whatever the handler's execution yields.
            return commandHandler.GetDefaultAddCommandHandler(ct => connectionService.AddAsync(smartService, connection, ct)).ExecuteAsync(cancellationToken);
        }

        /// <inheritdoc />
        public Task<bool> UpdateAsync(ConnectionModel connection, CancellationToken cancellationToken)
        {
            return commandHandler.GetDefaultUpdateCommandHandler(ct => connectionService.UpdateAsync(smartService, connection, ct)).ExecuteAsync(cancellationToken);
        }

        /// <inheritdoc />
        public Task<bool> DeleteAsync(int connectionId, CancellationToken cancellationToken)
        {
            return commandHandler.GetDefaultDeleteCommandHandler(ct => connectionService.DeleteAsync(smartService, connectionId, ct)).ExecuteAsync(cancellationToken);
        }

        /// <inheritdoc />
        public Task<IEnumerable<HierarchyModel>> GetHierarchyAsync(int connectionId, CancellationToken cancellationToken)
        {
            // The hierarchy is read through the object-link service using the connection id, not
            // through the connection service.
            return commandHandler.GetDefaultGetCommandHandler(ct => objectLinkService.GetHierarchyAsync(smartService, connectionId, ct)).ExecuteAsync(cancellationToken);
        }

        /// <inheritdoc />
        public Task<MacAddressInfoModel> MacAddressExistsAsync(string macAddress, CancellationToken cancellationToken)
        {
            // The MAC address string is passed through unchanged, and the service's info model for
            // that address is returned as is.
            return commandHandler.GetDefaultGetCommandHandler(ct => connectionService.MacAddressExistsAsync(smartService, macAddress, ct)).ExecuteAsync(cancellationToken);
        }
    }
}
