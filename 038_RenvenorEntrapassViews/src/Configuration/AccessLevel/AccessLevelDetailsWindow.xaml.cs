using Telerik.Windows.Controls;

namespace Renvenor.Entrapass.Views.Configuration.AccessLevel
{
    /// <summary>
    /// The access level window of WindowType.AccessLevelDetails over AccessLevelDetailsViewModel
    /// (set as its data context by the window service): names, doors with their schedule and floor
    /// group.
    /// </summary>
    public partial class AccessLevelDetailsWindow : RadWindow
    {
        public AccessLevelDetailsWindow()
        {
            InitializeComponent();
        }
    }
}
