/*
 * Declares four asynchronous, cancellable read-only calls for system-wide data: data roots, dealer
 * information, device counts and time zones.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Managers
{
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using Renvenor.Entrapass.SmartService.Client.Business.Models.Systems;

    public interface ISystemManager
    {
        Task<IEnumerable<DataRootModel>> GetDataRootsAsync(CancellationToken cancellationToken);

        /// <summary>
        /// Dealer information and device counts each return a single model, while data roots and
        /// time zones return sequences.
        /// </summary>
        Task<DealerInformationModel> GetDealerInformationAsync(CancellationToken cancellationToken);

        Task<DeviceCountsModel> GetDeviceCountsAsync(CancellationToken cancellationToken);

        Task<IEnumerable<TimeZoneModel>> GetTimeZonesAsync(CancellationToken cancellationToken);
    }
}
