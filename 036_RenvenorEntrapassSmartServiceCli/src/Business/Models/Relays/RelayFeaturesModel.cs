namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Relays
{
    /// <summary>
    /// The RelayFeatures members, filled by name from the RelayFeaturesDto.
    /// </summary>
    public class RelayFeaturesModel : ModelBase
    {
        public int RelayID
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        public string ATValue
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }
    }
}
