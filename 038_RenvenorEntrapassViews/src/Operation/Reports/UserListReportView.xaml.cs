using System.Windows;
using System.Windows.Controls;
using Indeed.Navigation;
using Indeed.Services;
using Renvenor.Entrapass.ViewModels;
using Renvenor.Entrapass.ViewModels.Operation.Reports.Users;

namespace Renvenor.Entrapass.Views.Operation.Reports
{
    /// <summary>
    /// The users report wizard's page over UsersReportViewModel: its current step (the report's
    /// type and what it is chosen by, the card holders' selection, their reading, the rows) and
    /// Next; Close goes back to the reports menu.
    /// </summary>
    public partial class UserListReportView : Page
    {
        private readonly UsersReportViewModel viewModel = new UsersReportViewModel();

        public UserListReportView()
        {
            InitializeComponent();
            DataContext = viewModel;
            Loaded += (sender, e) => viewModel.LoadPage();
            Unloaded += (sender, e) => viewModel.Dispose();
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            ServiceProvider.Instance.Resolve<INavigationService>().NavigateToOperationReport();
        }
    }
}
