/*
 * Code-behind for the About window; the OnOk handler closes the window.
 */
using System.Windows;

namespace Renvenor.Entrapass.Ldap.SystemTray.Pages
{
    public partial class About : Window
    {
        public About()
        {
            InitializeComponent();
        }

        private void OnOk(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
