namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Cards
{
    /// <summary>
    /// One row of a generic list, read by RowMap (by the names of its fields).
    /// </summary>
    public class CardDoorAccessFieldModel : ModelBase
    {
        public int Id { get => GetProperty<int>(); set => SetProperty(value); }

        public string Description { get => GetProperty<string>(); set => SetProperty(value); }

        public int? ScheduleId { get => GetProperty<int?>(); set => SetProperty(value); }

        public string DoorDescription { get => GetProperty<string>(); set => SetProperty(value); }

        public string ScheduleDescription { get => GetProperty<string>(); set => SetProperty(value); }

        public string DataDescription { get => GetProperty<string>(); set => SetProperty(value); }

        public int? DeniedSchedule { get => GetProperty<int?>(); set => SetProperty(value); }
    }
}
