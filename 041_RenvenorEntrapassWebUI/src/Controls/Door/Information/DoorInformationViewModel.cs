using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Relays;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Schedules;
using Renvenor.Entrapass.Web.UI.Operation.Door;

namespace Renvenor.Entrapass.Web.UI.Controls.Door.Information
{
    /// <summary>
    /// The door's name, unlock schedule, relay to follow and lock settings: list selections stored as ids on
    /// DoorViewModel.DoorModel, and which fields are enabled (from the door's field visibility).
    /// </summary>
    public class DoorInformationViewModel : ViewModelBase
    {
        public DoorInformationViewModel(DoorViewModel model)
        {
            DoorViewModel = model;
            Relays = new List<RelayFieldModel>();
        }

        public DoorViewModel DoorViewModel { get; set; }

        public IList<ScheduleFieldModel> Schedules { get; set; }

        public IList<RelayFieldModel> Relays { get; set; }

        public bool IsSaltoConfigured => ApplicationContext.SmartService.Operator.IsSaltoConfigured;

        public bool IsPrimarySecondaryLanguageEnabled => DoorViewModel.DoorFieldVisibilityViewModel.InformationFieldVisibilityViewModel.IsPrimarySecondaryLanguageEnabled;

        public bool EnableLockInformation => DoorViewModel.DoorFieldVisibilityViewModel.InformationFieldVisibilityViewModel.IsLockInformationControlEnabled;

        public bool EnableRelayToFollowLockInformation => EnableLockInformation;

        public bool IsGracePeriodVisible => DoorViewModel.DoorFieldVisibilityViewModel.InformationFieldVisibilityViewModel.IsGracePeriodVisible;

        /// <summary>
        /// -1: no schedule (the door's unlock schedule becomes 0); else a position in Schedules.
        /// </summary>
        public int SelectedScheduleIndex
        {
            get => GetProperty<int>(-1);
            set
            {
                SetProperty(value);
                DoorViewModel.DoorModel.FkUnlockSchedule = value >= 0 ? Schedules[value].Id : 0;
            }
        }

        /// <summary>
        /// -1: no relay follows the lock (0); else a position in Relays.
        /// </summary>
        public int SelectedRelayIndex
        {
            get => GetProperty<int>(-1);
            set
            {
                SetProperty(value);
                DoorViewModel.DoorModel.FkRelayLockingDevice = value >= 0 ? Relays[value].Id : 0;
            }
        }

        /// <summary>
        /// First person in: the unlock schedule unlocks the door only after a first access is granted.
        /// </summary>
        public bool IsFirstPersonChecked
        {
            get => DoorViewModel.DoorModel.UnlockScheduleAccessGranted ?? false;
            set
            {
                DoorViewModel.DoorModel.UnlockScheduleAccessGranted = value;
                SetProperty(value);
            }
        }

        public bool ReadWriteCardCheckBox
        {
            get => DoorViewModel.DoorModel.ReadMiFareCard ?? false;
            set
            {
                DoorViewModel.DoorModel.ReadMiFareCard = value;
                SetProperty(value);
            }
        }

        /// <summary>
        /// The door's schedules (the door view model's, in their order) and the relays of its controller, with the
        /// door's unlock schedule and relay to follow selected.
        /// </summary>
        public async Task SetAsync(CancellationToken cancellationToken)
        {
            Schedules = DoorViewModel.Schedules ?? new List<ScheduleFieldModel>();
            var relays = await ApplicationContext.RelayService.GetListOwnerAsync(DoorViewModel.DoorFieldModel.ControllerId, false, RelayExtraFieldType.Standard, false, cancellationToken);
            Relays = relays.ToList();

            var schedule = Schedules.FirstOrDefault(s => s.Id == DoorViewModel.DoorModel.FkUnlockSchedule);
            SelectedScheduleIndex = Schedules.IndexOf(schedule);
            var relay = Relays.FirstOrDefault(r => r.Id == DoorViewModel.DoorModel.FkRelayLockingDevice);
            SelectedRelayIndex = Relays.IndexOf(relay);
        }
    }
}
