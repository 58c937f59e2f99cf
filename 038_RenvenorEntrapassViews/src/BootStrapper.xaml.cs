using System;
using System.Windows;
using System.Windows.Controls;
using Indeed.Navigation;
using Indeed.Services;
using Renvenor.Entrapass.Framework.Enums;
using Renvenor.Entrapass.ViewModels;
using Renvenor.Entrapass.ViewModels.Login;
using Renvenor.Entrapass.Views.Login;

namespace Renvenor.Entrapass.Views
{
    /// <summary>
    /// The start page: it asks for the login, and once an operator is signed in shows the main page.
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
            viewModel.OnClose.Subscribe(result =>
            {
                window.Close();
                if (result.WindowResult == WindowResult.OK)
                    ServiceProvider.Instance.Resolve<INavigationService>().NavigateToMain();
            });
            window.Show();
        }
    }
}
