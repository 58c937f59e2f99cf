using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Maps;

namespace Renvenor.Entrapass.Web.UI.Operation.Maps
{
    /// <summary>
    /// A component of the map builder's tree: the component listed, the map object it becomes once
    /// dropped on the map, and whether it matches the search.
    /// </summary>
    public class ComponentTreeViewItemViewModel : ViewModelBase
    {
        public ComponentTreeViewItemViewModel(object component)
        {
            this.Component = component;
            this.Visibility = ENVisibility.Visible;
        }

        public object Component { get; }

        public MapObjectModel MapItem { get; set; }

        public ENVisibility Visibility
        {
            get => this.GetProperty<ENVisibility>();
            set => this.SetProperty(value);
        }
    }
}
