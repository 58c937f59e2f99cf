using System.Windows.Controls;
using Renvenor.Entrapass.ViewModels.Configuration.AccessLevel;

namespace Renvenor.Entrapass.Views.Configuration.AccessLevel
{
    /// <summary>
    /// The access level page over AccessLevelViewModel: the gateway sites, their access levels with
    /// their doors, the door view and the commands.
    /// </summary>
    public partial class AccessLevelView : Page
    {
        public AccessLevelView()
        {
            InitializeComponent();
            DataContext = new AccessLevelViewModel();
        }
    }
}
