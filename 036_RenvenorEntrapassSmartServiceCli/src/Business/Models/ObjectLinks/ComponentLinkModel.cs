/*
 * Links to one component by number, carrying its component type, description and free-text
 * information. Each value is stored under its own property name through ModelBase.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.ObjectLinks
{
    public class ComponentLinkModel: ModelBase
    {
        /// <summary>
        /// The number of the linked item, kept apart from the Component type that says which kind
        /// of item it is.
        /// </summary>
        public int ReferenceId
        {
            get => GetProperty<int>(nameof(ReferenceId));

            set => SetProperty(value, nameof(ReferenceId));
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

        public string Information
        {
            get => GetProperty<string>(nameof(Information));

            set => SetProperty(value, nameof(Information));
        }
    }
}
