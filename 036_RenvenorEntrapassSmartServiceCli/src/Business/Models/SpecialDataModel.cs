namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    /// <summary>
    /// The SpecialData members, filled by name from the SpecialDataDto.
    /// </summary>
    public class SpecialDataModel : ModelBase
    {
        public string Result
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }
    }
}
