/*
 * Carries a single Description string through the property store inherited from ModelBase, with no
 * other data.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    public class DescriptionsModel : ModelBase
    {
        public string Description
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }
    }
}
