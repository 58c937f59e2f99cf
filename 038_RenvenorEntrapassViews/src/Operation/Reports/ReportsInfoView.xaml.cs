using System.Windows;
using System.Windows.Controls;
using Indeed.Navigation;
using Indeed.Services;
using Renvenor.Entrapass.Framework.Contexts;
using Renvenor.Entrapass.Framework.Resources;
using Renvenor.Entrapass.ViewModels;

namespace Renvenor.Entrapass.Views.Operation.Reports
{
    /// <summary>
    /// The reports menu page: its entries (QuickReport, CustomReport, UserList, texts of the
    /// ReportsInfoView resources the wizards' titles read too) open the report wizards' pages.
    /// </summary>
    public partial class ReportsInfoView : Page
    {
        public ReportsInfoView()
        {
            InitializeComponent();
            this.SetResources("ReportsInfoView", LanguageContext.Instance.Current);
        }

        private static INavigationService Navigation
        {
            get { return ServiceProvider.Instance.Resolve<INavigationService>(); }
        }

        private void QuickReport_Click(object sender, RoutedEventArgs e)
        {
            Navigation.NavigateToQuickReport();
        }

        private void CustomReport_Click(object sender, RoutedEventArgs e)
        {
            Navigation.NavigateToCustomReport();
        }

        private void UserList_Click(object sender, RoutedEventArgs e)
        {
            Navigation.NavigateToUserList();
        }
    }
}
