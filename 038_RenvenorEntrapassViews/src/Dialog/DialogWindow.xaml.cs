using Telerik.Windows.Controls;

namespace Renvenor.Entrapass.Views.Dialog
{
    /// <summary>
    /// The dialog window of WindowType.DialogWindow over DialogWindowViewModel (set as its data
    /// context by the window service): title, text, error and its buttons.
    /// </summary>
    public partial class DialogWindow : RadWindow
    {
        public DialogWindow()
        {
            InitializeComponent();
        }
    }
}
