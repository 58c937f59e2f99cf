using Telerik.Windows.Controls;

namespace Renvenor.Entrapass.Views.Operation.Video.Ptz
{
    /// <summary>
    /// The preset name window of WindowType.PTZPresetNameWindow over PTZPresetNameWindowViewModel (set
    /// as its data context by the window service).
    /// </summary>
    public partial class PTZPresetNameWindow : RadWindow
    {
        public PTZPresetNameWindow()
        {
            InitializeComponent();
        }
    }
}
