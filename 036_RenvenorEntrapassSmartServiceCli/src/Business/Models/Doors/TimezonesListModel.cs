namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Doors
{
    /// <summary>
    /// One Salto time zone (SaltoReference is what a door's ExtWorldTimeZoneID holds).
    /// </summary>
    public class TimezonesListModel : ModelBase
    {
        public string SaltoReference { get => GetProperty<string>(); set => SetProperty(value); }

        public string Name { get => GetProperty<string>(); set => SetProperty(value); }
    }
}
