using Telerik.Windows.Controls;

namespace Renvenor.Entrapass.Views.Operation.Maps
{
    /// <summary>
    /// The map window of WindowType.MapDetails over MapWindowViewModel (set as its data context by
    /// the window service): the map's name and its objects' places.
    /// </summary>
    public partial class MapWindow : RadWindow
    {
        public MapWindow()
        {
            InitializeComponent();
        }
    }
}
