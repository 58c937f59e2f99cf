/*
 * Declares the asynchronous contract for connections: listing them with optional extra fields,
 * fetching, adding, updating and deleting one by id, reading its hierarchy links and looking up a
 * MAC address. Every member returns a Task and takes a CancellationToken as its last argument, so
 * each call can be awaited and cancelled.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Managers
{
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using Renvenor.Entrapass.SmartService.Client.Business.Models.Connections;
    using Renvenor.Entrapass.SmartService.Client.Business.Models.ObjectLinks;

    public interface IConnectionManager
    {
        Task<IEnumerable<ConnectionFieldModel>> GetListAsync(ConnectionExtraFieldType extraFields, CancellationToken cancellationToken);

        /// <summary>
        /// Overload of the list call that also takes a siteId; extraFields still picks the optional
        /// fields for each returned model.
        /// </summary>
        Task<IEnumerable<ConnectionFieldModel>> GetListAsync(int siteId, ConnectionExtraFieldType extraFields, CancellationToken cancellationToken);

        Task<IEnumerable<ConnectionFieldModel>> GetIndependentListAsync(ConnectionExtraFieldType extraFields, CancellationToken cancellationToken);

        Task<ConnectionModel> GetAsync(int connectionId, CancellationToken cancellationToken);

        /// <summary>
        /// Add, update and delete report their outcome only as a bool, so the return value carries
        /// no error detail.
        /// </summary>
        Task<bool> AddAsync(ConnectionModel connection, CancellationToken cancellationToken);

        Task<bool> UpdateAsync(ConnectionModel connection, CancellationToken cancellationToken);

        Task<bool> DeleteAsync(int connectionId, CancellationToken cancellationToken);

        Task<IEnumerable<HierarchyModel>> GetHierarchyAsync(int connectionId, CancellationToken cancellationToken);

        /// <summary>
        /// Takes the MAC address as a plain string and returns a MacAddressInfoModel, not a bool.
        /// </summary>
        Task<MacAddressInfoModel> MacAddressExistsAsync(string macAddress, CancellationToken cancellationToken);
    }
}
