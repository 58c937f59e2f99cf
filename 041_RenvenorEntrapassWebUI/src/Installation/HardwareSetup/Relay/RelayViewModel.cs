/*
 * Loads a relay through RelayService and keeps it in RelayModel. It mirrors the activation period,
 * stored in seconds on the model, as a TimeSpan for the timer field. Save permission is derived
 * from the operator's relay rights. The remaining methods pass schedule, map and camera list
 * queries straight to their services. GetRelayByIdAsync must complete before
 * TemporaryActivationTimer is set or either AllowExtended property is read, because all of them
 * dereference RelayModel.
 */
namespace Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Relay
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;

    using Renvenor.Entrapass.SmartService.Client.Business.Models;
    using Renvenor.Entrapass.SmartService.Client.Business.Models.Maps;
    using Renvenor.Entrapass.SmartService.Client.Business.Models.Relays;
    using Renvenor.Entrapass.SmartService.Client.Business.Models.Schedules;
    using Renvenor.Entrapass.SmartService.Client.Business.Models.Video;
    using Renvenor.Entrapass.Web.UI;

    #endregion

    public class RelayViewModel : ViewModelBase
    {
        public RelayViewModel()
        {
        }

        public RelayModel RelayModel { get; set; }

        /// <summary>
        /// Write-only. Each assignment recomputes SaveEnabled.
        /// </summary>
        public AccessExtendedRights RightsNeededToSave
        {
            set
            {
                SetProperty(value);

                // HasFlag is true only when every bit of value is set in the operator's
                // DeviceRelayRight, so a zero value always enables saving.
                SaveEnabled = ApplicationContext.SmartService.Operator.DeviceRelayRight.HasFlag(value);
            }
        }

        public bool SaveEnabled
        {
            get => this.GetProperty<bool>();

            private set => SetProperty(value);
        }

        /// <summary>
        /// The getter returns the stored TimeSpan, and the setter also writes whole seconds back to
        /// the model. For example, 01:30:05 gives TotalSeconds 5405, stored as ActivationPeriod
        /// 5405.
        /// </summary>
        public TimeSpan TemporaryActivationTimer
        {
            get => this.GetProperty<TimeSpan>();

            set
            {
                SetProperty(value);
                // The int cast drops fractional seconds, so 00:00:01.7 is stored as 1.
                RelayModel.ActivationPeriod = (int)value.TotalSeconds;
            }
        }

        /// <summary>
        /// A null value on the model reads as false.
        /// </summary>
        public bool EnergizeScheduleAllowExtended => this.RelayModel.FkEnergizeScheduleAllowExtended.GetValueOrDefault();

        public bool DeactivateScheduleAllowExtended => this.RelayModel.FkDeactivateScheduleAllowExtended.GetValueOrDefault();

        public async Task GetRelayByIdAsync(int relayId, CancellationToken cancellationToken = default)
        {
            RelayModel = await ApplicationContext.Current.RelayService.GetByIdAsync(relayId, cancellationToken);

            // A null period becomes zero. Because this goes through the property setter,
            // ActivationPeriod is written back as 0. For example, 90 seconds becomes 00:01:30.
            TemporaryActivationTimer = new TimeSpan(0, 0, RelayModel.ActivationPeriod.GetValueOrDefault());
        }

        /// <summary>
        /// Sends the model passed in, which need not be RelayModel, and returns the service's
        /// result unchanged.
        /// </summary>
        public Task<bool> UpdateRelay(RelayModel relayModel, CancellationToken cancellationToken = default)
        {
            return ApplicationContext.Current.RelayService.Update(relayModel, cancellationToken);
        }

        public async Task<IEnumerable<ScheduleFieldModel>> GetListOwnerAsync(int parentId, CancellationToken cancellationToken)
        {
            // Always queries with false and ScheduleExtraFieldType.Standard, so callers cannot
            // change those filters here.
            return await ApplicationContext.Current.ScheduleService.GetListOwnerAsync(parentId, false, ScheduleExtraFieldType.Standard, cancellationToken);
        }

        public async Task<IEnumerable<ScheduleFieldModel>> GetListNoExtendedByOwnerAsync(int parentId, CancellationToken cancellationToken)
        {
            return await ApplicationContext.Current.ScheduleService.GetListNoExtendedByOwnerAsync(parentId, cancellationToken);
        }

        public async Task<IEnumerable<MapFieldModel>> GetListAsync(MapExtraFieldType fieldType = MapExtraFieldType.None, CancellationToken cancellationToken = default)
        {
            return await ApplicationContext.Current.MapService.GetListAsync(fieldType, cancellationToken);
        }

        public async Task<IEnumerable<CameraModel>> GetListOwnerByAsync(int onwerId = 0, CancellationToken cancellationToken = default)
        {
            // The ownership flags and CameraExtraFieldType.None are fixed. Only the owner id and
            // the token vary, and the owner id defaults to 0.
            return await ApplicationContext.Current.VideoService.GetListOwnerByAsync(onwerId, false, true, CameraExtraFieldType.None, cancellationToken);
        }

        public async Task<ScheduleModel> GetScheduleByIdAsync(int scheduleId, CancellationToken cancellationToken = default)
        {
            // Reaches ScheduleService directly on ApplicationContext rather than through
            // ApplicationContext.Current like the other queries.
            return await ApplicationContext.ScheduleService.GetAsync(scheduleId, cancellationToken);
        }
    }
}
