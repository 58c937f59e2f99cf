using System.Windows;
using System.Windows.Controls;
using Renvenor.Entrapass.ViewModels.Login;

namespace Renvenor.Entrapass.Views.Login
{
    /// <summary>
    /// The change password window over ChangePasswordViewModel; the password boxes give their text
    /// to the view model.
    /// </summary>
    public partial class ChangePasswordWindow : ChildWindow
    {
        public ChangePasswordWindow()
        {
            InitializeComponent();
        }

        private void PasswordBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            var viewModel = (ChangePasswordViewModel)DataContext;
            viewModel.OldPassword = OldPasswordBox.Password;
            viewModel.NewPassword = NewPasswordBox.Password;
        }
    }
}
