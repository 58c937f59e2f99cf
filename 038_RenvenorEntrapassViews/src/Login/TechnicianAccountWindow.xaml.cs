using System.Windows.Controls;

namespace Renvenor.Entrapass.Views.Login
{
    /// <summary>
    /// The technician account window over TechnicianAccountViewModel: a field technician's accounts,
    /// the switch to the chosen one and the log out (which closes this window).
    /// </summary>
    public partial class TechnicianAccountWindow : ChildWindow
    {
        public TechnicianAccountWindow()
        {
            InitializeComponent();
        }
    }
}
