/*
 * Represents a site entry with an id, two descriptions and the commissioning state it takes as a
 * parent.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Sites
{
    public class SiteFieldModel : ModelBase
    {
        public int Id
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        public string Description
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string Description2
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Non-nullable, so this always holds some CommissioningStates value and cannot be null.
        /// </summary>
        public CommissioningStates CommissioningStateAsParent
        {
            get => GetProperty<CommissioningStates>();
            set => SetProperty(value);
        }
    }
}
