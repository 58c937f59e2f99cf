/*
 * Lists, reads, adds, updates and deletes connections, and reads and saves the labels of their
 * information fields. Each method builds one query, runs it through the shared command handler and
 * maps the answer to models or passes on the handler's result. The list methods differ only in
 * their query type and owner id, and all pass the chosen extra fields as a string array. Add and
 * update send the model in its SiteDto form.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Connections;
using Renvenor.Entrapass.SmartService.Client.Business.Options.Generic;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries.Generic;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services
{
    /// <summary>
    /// Connections (the server's "sites"): lists, the record, MAC addresses and the labels of their
    /// information fields.
    /// </summary>
    public class ConnectionService : ServiceBase, IConnectionService
    {
        public ConnectionService(ISmartService smartService) : base(smartService)
        {
        }

        public async Task<IEnumerable<ConnectionFieldModel>> GetListAsync(ConnectionExtraFieldType extraFields = ConnectionExtraFieldType.Standard, CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<ConnectionFieldModel>>(await CommandHandler.ExecuteGetAsync(new GetListCommandQuery(new ListOptions(ComponentType.Connection) { ExtraFields = extraFields.ToStringArray() }), cancellationToken).ConfigureAwait(false));

        /// <summary>
        /// Lists by site through the "owner by" query, while GetListOwnerAsync uses the plain owner
        /// query with the same options.
        /// </summary>
        public async Task<IEnumerable<ConnectionFieldModel>> GetListAsync(int siteId, ConnectionExtraFieldType extraFields = ConnectionExtraFieldType.Standard, CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<ConnectionFieldModel>>(await CommandHandler.ExecuteGetAsync(new GetListOwnerByCommandQuery(new ListOwnerOptions(ComponentType.Connection, siteId) { ExtraFields = extraFields.ToStringArray() }), cancellationToken).ConfigureAwait(false));

        public async Task<IEnumerable<ConnectionFieldModel>> GetListOwnerAsync(int ownerId, ConnectionExtraFieldType extraFields = ConnectionExtraFieldType.Standard, CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<ConnectionFieldModel>>(await CommandHandler.ExecuteGetAsync(new GetListOwnerCommandQuery(new ListOwnerOptions(ComponentType.Connection, ownerId) { ExtraFields = extraFields.ToStringArray() }), cancellationToken).ConfigureAwait(false));

        /// <summary>
        /// The connections of no site.
        /// </summary>
        public async Task<IEnumerable<ConnectionFieldModel>> GetIndependentListAsync(ConnectionExtraFieldType extraFields = ConnectionExtraFieldType.Standard, CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<ConnectionFieldModel>>(await CommandHandler.ExecuteGetAsync(new GetListOwnerCommandQuery(new ListOwnerOptions(ComponentType.Connection, 0) { ExtraFields = extraFields.ToStringArray() }), cancellationToken).ConfigureAwait(false));

        public async Task<ConnectionModel> GetAsync(int connectionId, CancellationToken cancellationToken = default(CancellationToken))
            => Map<ConnectionModel>(await CommandHandler.ExecuteGetAsync(new GetSiteByIdCommandQuery(connectionId), cancellationToken).ConfigureAwait(false));

        public async Task<bool> AddAsync(ConnectionModel connection, CancellationToken cancellationToken = default(CancellationToken))
        {
            // A new connection is always added under the parent text "0". The id the handler
            // returns is written back onto the model, so the caller's instance carries it
            // afterwards.
            connection.Id = await CommandHandler.ExecuteAddAsync(new AddSiteCommandQuery("0", Map<SiteDto>(connection)), cancellationToken).ConfigureAwait(false);
            // The method has no false path: it returns true whenever the add completes.
            return true;
        }

        /// <summary>
        /// The model's id goes to the query as invariant text, and the handler's own bool is
        /// returned.
        /// </summary>
        public async Task<bool> UpdateAsync(ConnectionModel connection, CancellationToken cancellationToken = default(CancellationToken))
            => await CommandHandler.ExecuteUpdateAsync(new UpdateSiteCommandQuery(connection.Id.ToStringInvariant(), Map<SiteDto>(connection)), cancellationToken).ConfigureAwait(false);

        /// <summary>
        /// Deletes by the numeric id and returns the handler's task without awaiting it.
        /// </summary>
        public Task<bool> DeleteAsync(int connectionId, CancellationToken cancellationToken = default(CancellationToken))
            => CommandHandler.ExecuteDeleteAsync(new DeleteSiteCommandQuery(connectionId), cancellationToken);

        /// <summary>
        /// Unlike the other reads, this answer goes through ConnectionModelsMap.ToModel instead of
        /// the generic Map.
        /// </summary>
        public async Task<MacAddressInfoModel> MacAddressExistsAsync(string macAddress, CancellationToken cancellationToken = default(CancellationToken))
            => ConnectionModelsMap.ToModel(await CommandHandler.ExecuteGetAsync(new ExistsMACAddressCommandQuery(macAddress), cancellationToken).ConfigureAwait(false));

        public async Task<IEnumerable<ConnectionInfoLabelModel>> GetConnectionInfoLabelsAsync(CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<ConnectionInfoLabelModel>>(await CommandHandler.ExecuteGetAsync(new GetSiteInfoLabelsCommandQuery(), cancellationToken).ConfigureAwait(false));

        /// <summary>
        /// The whole label list is mapped to one SiteInfoLabelsDto and sent in a single update. The
        /// returned Task gives the caller no result.
        /// </summary>
        public Task SaveConnectionInfoLabelAsync(List<ConnectionInfoLabelModel> connectionInfoLabelsModel, CancellationToken cancellationToken = default(CancellationToken))
            => CommandHandler.ExecuteUpdateAsync(new SetSiteInfoLabelsCommandQuery(Map<SiteInfoLabelsDto>(connectionInfoLabelsModel)), cancellationToken);
    }
}
