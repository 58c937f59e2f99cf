/*
 * Describes one panel as a field row with its id, descriptions and sub-component, stored through
 * ModelBase's GetProperty and SetProperty.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Panels
{
    public class PanelFieldModel : ModelBase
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

        public string Description1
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
        /// Computed rather than stored: it always returns IntrusionPanel and has no setter, so no
        /// caller can change it.
        /// </summary>
        public ComponentType Component => ComponentType.IntrusionPanel;

        public SubComponentType SubComponent
        {
            get => GetProperty<SubComponentType>();
            set => SetProperty(value);
        }
    }
}
