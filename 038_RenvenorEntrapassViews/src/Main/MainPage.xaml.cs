using System;
using System.Windows;
using System.Windows.Controls;
using Indeed.Navigation;
using Indeed.Services;
using Renvenor.Entrapass.ViewModels;
using Renvenor.Entrapass.ViewModels.Login;
using Renvenor.Entrapass.ViewModels.Main;
using Renvenor.Entrapass.Views.Login;

namespace Renvenor.Entrapass.Views.Main
{
    /// <summary>
    /// The main page once an operator is signed in, over MainViewModel (the welcome message and the
    /// video package notice): the menus (each page shows the items the operator's rights allow) and
    /// the change of password.
    /// </summary>
    public partial class MainPage : Page
    {
        public MainPage()
        {
            InitializeComponent();
            var viewModel = new MainViewModel();
            DataContext = viewModel;
            Loaded += (sender, e) => viewModel.LoadPage();
        }

        private static INavigationService Navigation
        {
            get { return ServiceProvider.Instance.Resolve<INavigationService>(); }
        }

        private void Operation_Click(object sender, RoutedEventArgs e)
        {
            Navigation.NavigateToOperationInfo();
        }

        private void Configuration_Click(object sender, RoutedEventArgs e)
        {
            Navigation.NavigateToConfigurationInfo();
        }

        private void HardwareSetup_Click(object sender, RoutedEventArgs e)
        {
            Navigation.NavigateToHardwareSetupInfo();
        }

        private void ChangePassword_Click(object sender, RoutedEventArgs e)
        {
            var viewModel = new ChangePasswordViewModel();
            var window = new ChangePasswordWindow { DataContext = viewModel };
            viewModel.OnClose.Subscribe(_ => window.Close());
            window.Show();
        }
    }
}
