/*
 * Serves read-only system queries for data roots, dealer information, device counts and time
 * zones. Each system service call is wrapped in the command handler's default get command. Each
 * call passes the stored smart service and the token supplied by the handler, and ExecuteAsync
 * receives the caller's token.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Systems;
using Renvenor.Entrapass.SmartService.Client.Business.Services;

namespace Renvenor.Entrapass.SmartService.Client.Business.Managers
{
    public class SystemManager: ISystemManager
    {
        #region Fields

        /// <summary>
        /// Given to both the command handler and every system service call.
        /// </summary>
        private readonly ISmartService smartService;
        private readonly ISystemService systemService;

        private readonly CommandHandler commandHandler;

        #endregion

        #region Constructors

        public SystemManager(ISmartService smartService)
            : this(smartService, SystemService.Current)
        { }

        public SystemManager(ISmartService smartService, ISystemService systemService)
        {
            this.smartService = smartService;
            this.systemService = systemService;

            // One handler per manager, built from the same smart service that the service calls
            // use.
            commandHandler = new CommandHandler(this.smartService);
        }

        #endregion

        #region ISystemManager

        public Task<IEnumerable<DataRootModel>> GetDataRootsAsync(CancellationToken cancellationToken)
        {
            // The four queries take nothing but the token, so they differ only in which system
            // service method the lambda calls.
            return commandHandler
                .GetDefaultGetCommandHandler(ct => systemService.GetDataRootsAsync(smartService, ct))
                .ExecuteAsync(cancellationToken);
        }

        public Task<DealerInformationModel> GetDealerInformationAsync(CancellationToken cancellationToken)
        {
            // Same get-command wrapping as the data-roots query, for a single result instead of a
            // sequence.
            return commandHandler
                .GetDefaultGetCommandHandler(ct => systemService.GetDealerInformationAsync(smartService, ct))
                .ExecuteAsync(cancellationToken);
        }

        public Task<DeviceCountsModel> GetDeviceCountsAsync(CancellationToken cancellationToken)
        {
            return commandHandler
                .GetDefaultGetCommandHandler(ct => systemService.GetDeviceCountsAsync(smartService, ct))
                .ExecuteAsync(cancellationToken);
        }

        public Task<IEnumerable<TimeZoneModel>> GetTimeZonesAsync(CancellationToken cancellationToken)
        {
            return commandHandler
                .GetDefaultGetCommandHandler(ct => systemService.GetTimeZonesAsync(smartService, ct))
                .ExecuteAsync(cancellationToken);
        }

        #endregion
    }
}
