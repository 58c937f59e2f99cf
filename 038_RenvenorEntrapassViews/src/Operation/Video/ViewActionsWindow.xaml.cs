using Telerik.Windows.Controls;

namespace Renvenor.Entrapass.Views.Operation.Video
{
    /// <summary>
    /// The video view window of WindowType.ViewActions over ViewActionsWindowViewModel (set as its data
    /// context by the window service).
    /// </summary>
    public partial class ViewActionsWindow : RadWindow
    {
        public ViewActionsWindow()
        {
            InitializeComponent();
        }
    }
}
