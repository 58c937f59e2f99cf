/*
 * Pairs a time zone's numeric Index with its Name, both read and written through the base
 * accessors.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Systems
{
    public class TimeZoneModel : ModelBase
    {
        public int Index
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        public string Name
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }
    }
}
