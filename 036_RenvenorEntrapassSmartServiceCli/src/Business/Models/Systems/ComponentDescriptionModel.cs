namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Systems
{
    /// <summary>
    /// The ObjectDescription members, filled by name from the ObjectDescriptionDto.
    /// </summary>
    public class ComponentDescriptionModel : ModelBase
    {
        public string PrimaryName
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string SecondaryName
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }
    }
}
