using Telerik.Windows.Controls;

namespace Renvenor.Entrapass.Views.Operation.FloorGroup
{
    /// <summary>
    /// The floor group window of WindowType.FloorGroupSelector over FloorGroupSelectorViewModel (set
    /// as its data context by the window service).
    /// </summary>
    public partial class FloorGroupSelectorWindow : RadWindow
    {
        public FloorGroupSelectorWindow()
        {
            InitializeComponent();
        }
    }
}
