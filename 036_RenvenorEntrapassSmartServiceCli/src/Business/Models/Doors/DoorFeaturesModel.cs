
/*
 * Feature settings for the door identified by DoorID; every other property is nullable, so each
 * feature can be absent while the door id is always a number.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Doors
{
    public class DoorFeaturesModel : ModelBase
    {
        public int DoorID { get => GetProperty<int>(); set => SetProperty(value); }

        public bool? IsElevatorCab { get => GetProperty<bool?>(); set => SetProperty(value); }

        public bool? IsTimeAndAttendance { get => GetProperty<bool?>(); set => SetProperty(value); }

        public DoorTypes? AccessType { get => GetProperty<DoorTypes?>(); set => SetProperty(value); }

        public DoorReaderTypes? DoorReader { get => GetProperty<DoorReaderTypes?>(); set => SetProperty(value); }

        public bool? ExtendedScheduleAllowed { get => GetProperty<bool?>(); set => SetProperty(value); }

        public string UTValue { get => GetProperty<string>(); set => SetProperty(value); }

        /// <summary>
        /// ExternalDoor is int? here but bool? in DoorFieldModel and DoorModel, so values cannot be
        /// copied between them directly.
        /// </summary>
        public int? ExternalDoor { get => GetProperty<int?>(); set => SetProperty(value); }
    }
}
