using Telerik.Windows.Controls;

namespace Renvenor.Entrapass.Views.Configuration.Operators
{
    /// <summary>
    /// The operator window of WindowType.OperatorActions over OperatorWindowViewModel (set as its data
    /// context by the window service): names, login, password, e-mail, security level and workspace.
    /// </summary>
    public partial class OperatorWindow : RadWindow
    {
        public OperatorWindow()
        {
            InitializeComponent();
        }
    }
}
