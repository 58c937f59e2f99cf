/*
 * Declares connection operations: four list queries, a single read, and create, update and delete,
 * plus a MAC address lookup and reading and saving connection info labels. The list methods share
 * an extraFields selector that defaults to ConnectionExtraFieldType.Standard; they differ only in
 * their filter, which is none, a site, an owner, or independent connections. Add, update and
 * delete return Task<bool>, and every method accepts an optional cancellation token.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Connections;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services
{
    public interface IConnectionService
    {
        Task<IEnumerable<ConnectionFieldModel>> GetListAsync(ConnectionExtraFieldType extraFields = ConnectionExtraFieldType.Standard,
            CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// A call with one int argument binds here rather than to the overload taking only
        /// extraFields. Even a literal 0, which C# could also convert to the enum, picks this
        /// overload, because an exact int match is the better conversion.
        /// </summary>
        Task<IEnumerable<ConnectionFieldModel>> GetListAsync(int siteId, 
            ConnectionExtraFieldType extraFields = ConnectionExtraFieldType.Standard, 
            CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Same shape as the site filter, but it takes an owner id.
        /// </summary>
        Task<IEnumerable<ConnectionFieldModel>> GetListOwnerAsync(int ownerId, 
            ConnectionExtraFieldType extraFields = ConnectionExtraFieldType.Standard, 
            CancellationToken cancellationToken = default(CancellationToken));

        Task<IEnumerable<ConnectionFieldModel>> GetIndependentListAsync(ConnectionExtraFieldType extraFields = ConnectionExtraFieldType.Standard,
            CancellationToken cancellationToken = default(CancellationToken));

        Task<ConnectionModel> GetAsync(int connectionId, CancellationToken cancellationToken = default(CancellationToken));

        Task<bool> AddAsync(ConnectionModel connection, CancellationToken cancellationToken = default(CancellationToken));

        Task<bool> UpdateAsync(ConnectionModel connection, CancellationToken cancellationToken = default(CancellationToken));

        Task<bool> DeleteAsync(int connectionId, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Returns a MacAddressInfoModel rather than a bool, so callers read the outcome from that
        /// model.
        /// </summary>
        Task<MacAddressInfoModel> MacAddressExistsAsync(string macAddress, CancellationToken cancellationToken = default(CancellationToken));

        Task<IEnumerable<ConnectionInfoLabelModel>> GetConnectionInfoLabelsAsync(CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Takes a concrete List rather than IEnumerable, and returns a plain Task, so nothing
        /// comes back to the caller.
        /// </summary>
        Task SaveConnectionInfoLabelAsync(List<ConnectionInfoLabelModel> connectionInfoLabelsModel, CancellationToken cancellationToken = default(CancellationToken));
    }
}
