/*
 * Lets callers query system data without a cancellation token, either as a Task or synchronously.
 * Each async overload passes CancellationToken.None to ISystemManager. Each synchronous one hands
 * that overload to AsyncHelper.RunSync and returns its value.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Systems;

namespace Renvenor.Entrapass.SmartService.Client.Business.Managers
{
    public static class SystemManagerExtensions
    {
        #region GetDataRoots

        public static Task<IEnumerable<DataRootModel>> GetDataRootsAsync(this ISystemManager manager)
        {
            // Uses no cancellation; the interface method does the query.
            return manager.GetDataRootsAsync(CancellationToken.None);
        }

        public static IEnumerable<DataRootModel> GetDataRoots(this ISystemManager manager)
        {
            // The method group binds to the parameterless extension above, because the interface
            // method needs a token; the other synchronous methods here bind the same way.
            return AsyncHelper.RunSync(manager.GetDataRootsAsync);
        }

        #endregion

        #region GetDealerInformation

        public static Task<DealerInformationModel> GetDealerInformationAsync(this ISystemManager manager)
        {
            return manager.GetDealerInformationAsync(CancellationToken.None);
        }

        public static DealerInformationModel GetDealerInformation(this ISystemManager manager)
        {
            return AsyncHelper.RunSync(manager.GetDealerInformationAsync);
        }

        #endregion

        #region GetDevicecounts

        public static Task<DeviceCountsModel> GetDeviceCountsAsync(this ISystemManager manager)
        {
            return manager.GetDeviceCountsAsync(CancellationToken.None);
        }

        public static DeviceCountsModel GetDeviceCounts(this ISystemManager manager)
        {
            // Returns the device counts once the async query has finished, with no way to cancel
            // it.
            return AsyncHelper.RunSync(manager.GetDeviceCountsAsync);
        }

        #endregion

        #region GetTimeZones

        public static Task<IEnumerable<TimeZoneModel>> GetTimeZonesAsync(this ISystemManager manager)
        {
            return manager.GetTimeZonesAsync(CancellationToken.None);
        }

        public static IEnumerable<TimeZoneModel> GetTimeZones(this ISystemManager manager)
        {
            // Returns the time zones as a plain sequence, through the same RunSync pattern.
            return AsyncHelper.RunSync(manager.GetTimeZonesAsync);
        }

        #endregion
    }
}
