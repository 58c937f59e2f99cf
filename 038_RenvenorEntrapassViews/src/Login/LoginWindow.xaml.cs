/*
 * Code-behind of the login window: on each password change it copies the box's text into the
 * LoginInfoViewModel data context, and its forgotten password link opens a ForgottenPasswordWindow
 * over a new view model.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Renvenor.Entrapass.ViewModels.Login;

namespace Renvenor.Entrapass.Views.Login
{
    /// <summary>
    /// The login window over LoginInfoViewModel; the password box gives its text to the view model.
    /// </summary>
    public partial class LoginWindow : ChildWindow
    {
        public LoginWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The cast throws if the data context is another type, and a null context fails on the
        /// assignment.
        /// </summary>
        private void PasswordBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            ((LoginInfoViewModel)DataContext).Password = PasswordBox.Password;
        }

        private void ForgottenPassword_Click(object sender, RoutedEventArgs e)
        {
            var viewModel = new ForgottenPasswordViewModel();
            var window = new ForgottenPasswordWindow { DataContext = viewModel };
            // The window closes itself when the view model's OnClose emits.
            viewModel.OnClose.Subscribe(_ => window.Close());
            window.Show();
        }
    }
}
