
/*
 * Describes one security level entry: its description, component type and owner number, each kept
 * in DataComponentModel under its own property name.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Operators
{
    public class SecurityLevelsFieldModel : DataComponentModel
    {
        public string Description
        {
            get => GetProperty<string>(nameof(Description));

            set => SetProperty(value, nameof(Description));
        }

        public ComponentType Component
        {
            get => GetProperty<ComponentType>(nameof(Component));

            set => SetProperty(value, nameof(Component));
        }

        /// <summary>
        /// Owner is a plain int, so it cannot be null.
        /// </summary>
        public int Owner
        {
            get => GetProperty<int>(nameof(Owner));

            set => SetProperty(value, nameof(Owner));
        }
    }
}
