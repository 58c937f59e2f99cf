using System;
using System.Linq;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Controls;
using Indeed.Navigation;
using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Framework.Enums;
using Renvenor.Entrapass.ViewModels;
using Renvenor.Entrapass.ViewModels.Login;
using Renvenor.Entrapass.Views.Login;

namespace Renvenor.Entrapass.Views
{
    /// <summary>
    /// The start page: it asks for the login, and once an operator is signed in shows the main page;
    /// a field technician (an operator with technician accounts) first chooses the account to work
    /// in, or logs out and is asked for the login again.
    /// </summary>
    public partial class BootStrapper : Page
    {
        public BootStrapper()
        {
            InitializeComponent();
            Loaded += BootStrapper_Loaded;
        }

        private void BootStrapper_Loaded(object sender, RoutedEventArgs e)
        {
            var viewModel = new LoginInfoViewModel();
            var window = new LoginWindow { DataContext = viewModel };
            // The answers of the server close the windows: on the window's thread.
            viewModel.OnClose.ObserveOnDispatcher().Subscribe(result =>
            {
                window.Close();
                if (result.WindowResult != WindowResult.OK)
                    return;
                var accounts = RenvenorContext.Instance.Operator.TechnicianLoginAccount;
                if (accounts != null && accounts.Any())
                    ChooseTechnicianAccount();
                else
                    ServiceProvider.Instance.Resolve<INavigationService>().NavigateToMain();
            });
            window.Show();
        }

        private void ChooseTechnicianAccount()
        {
            var viewModel = new TechnicianAccountViewModel();
            var window = new TechnicianAccountWindow { DataContext = viewModel };
            viewModel.OnClose.ObserveOnDispatcher().Subscribe(result =>
            {
                window.Close();
                if (result.WindowResult == WindowResult.OK)
                    ServiceProvider.Instance.Resolve<INavigationService>().NavigateToMain();
            });
            window.Closed += (sender, e) =>
            {
                if (RenvenorContext.Instance.Operator == Operator.Empty)
                    BootStrapper_Loaded(this, null);
            };
            window.Show();
        }
    }
}
