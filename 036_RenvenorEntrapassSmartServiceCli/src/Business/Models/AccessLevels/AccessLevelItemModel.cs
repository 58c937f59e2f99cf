/*
 * One entry of an access level, pairing optional door, floor group and schedule ids through
 * ModelBase-backed properties.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.AccessLevels
{
    public class AccessLevelItemModel : DataComponentModel
    {
        public int? FloorGroupId { get => GetProperty<int?>(); set => SetProperty(value); }

        public int? DoorId { get => GetProperty<int?>(); set => SetProperty(value); }

        public int? ScheduleId { get => GetProperty<int?>(); set => SetProperty(value); }

        /// <summary>
        /// This is nullable, so null is distinct from an explicit false.
        /// </summary>
        public bool? AllowExtendedSchedule { get => GetProperty<bool?>(); set => SetProperty(value); }
    }
}
