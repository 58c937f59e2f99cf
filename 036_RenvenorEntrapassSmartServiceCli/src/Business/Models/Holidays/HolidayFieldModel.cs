
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Holidays
{
    /// <summary>
    /// Defines a model of the holiday fields required for Add/Modify.
    /// </summary>
    public class HolidayFieldModel : DataComponentModel
    {
        /// <summary>
        /// Gets ot sets the description 2.
        /// </summary>
        public string Description2
        {
            // Description2 is listed before Description, which holds the first description.
            get => GetProperty<string>(nameof(Description2));
            set => SetProperty(value, nameof(Description2));
        }

        /// <summary>
        /// Gets ot sets the description 1.
        /// </summary>
        public string Description
        {
            get => GetProperty<string>(nameof(Description));
            set => SetProperty(value, nameof(Description));
        }

        /// <summary>
        /// Gets or sets the component type.
        /// </summary>
        public ComponentType Component
        {
            get => GetProperty<ComponentType>(nameof(Component));
            set => SetProperty(value, nameof(Component));
        }

        /// <summary>
        /// Gets or sets the Id of the holiday group to which the holiday is assigned.
        /// </summary>
        public int Owner
        {
            get => GetProperty<int>(nameof(Owner));
            set => SetProperty(value, nameof(Owner));
        }
    }
}
