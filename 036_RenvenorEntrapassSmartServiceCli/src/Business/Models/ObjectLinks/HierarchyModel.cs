/*
 * Holds one node of a component hierarchy: a number, its component type and a description.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.ObjectLinks
{
    public class HierarchyModel : ModelBase
    {
        public int Id
        {
            // Reads by the literal key "Id", while the setter passes no key and leaves that to
            // SetProperty.
            get => GetProperty<int>("Id");

            set => SetProperty(value);
        }

        public ComponentType Component
        {
            get => GetProperty<ComponentType>(nameof(Component));

            set => SetProperty(value, nameof(Component));
        }

        public string Description
        {
            get => GetProperty<string>(nameof(Description));

            set => SetProperty(value, nameof(Description));
        }
    }
}
