namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Doors
{
    /// <summary>
    /// One Salto calendar (its ID is what a door's CalendarID holds).
    /// </summary>
    public class CalendarsItemListModel : ModelBase
    {
        public int? ID { get => GetProperty<int?>(); set => SetProperty(value); }

        public string Name { get => GetProperty<string>(); set => SetProperty(value); }
    }
}
