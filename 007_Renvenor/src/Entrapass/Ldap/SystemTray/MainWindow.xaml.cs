using System.Windows;
using Renvenor.Entrapass.Ldap.SystemTray.Extensions;
using Renvenor.Entrapass.Ldap.SystemTray.ViewModels;

namespace Renvenor.Entrapass.Ldap.SystemTray
{
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            // The view model comes from the Unity container, which supplies its constructor
            // dependencies.
            this.InitUnityDataContext<MainViewModel>();
        }
    }
}
