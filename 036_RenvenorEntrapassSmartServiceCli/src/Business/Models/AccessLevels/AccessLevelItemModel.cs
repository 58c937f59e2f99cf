namespace Renvenor.Entrapass.SmartService.Client.Business.Models.AccessLevels
{
    public class AccessLevelItemModel : DataComponentModel
    {
        public int? FloorGroupID { get => GetProperty<int?>(); set => SetProperty(value); }

        public int? DoorID { get => GetProperty<int?>(); set => SetProperty(value); }

        public int? ScheduleID { get => GetProperty<int?>(); set => SetProperty(value); }

        public bool? AllowExtendedSchedule { get => GetProperty<bool?>(); set => SetProperty(value); }
    }
}
