using System;
using System.Collections.Generic;
using System.Windows.Controls;
using Indeed.Navigation;
using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.Queries.Reports;
using Renvenor.Entrapass.Framework.Helpers;
using Renvenor.Entrapass.ViewModels;
using Renvenor.Entrapass.ViewModels.Operation.Reports;
using Renvenor.Entrapass.ViewModels.Operation.Reports.CustomReport;
using Telerik.Windows.Controls;

namespace Renvenor.Entrapass.Views.Operation.Reports
{
    /// <summary>
    /// The custom report wizard's page over CustomReportViewModel, its steps one after the other:
    /// one of the server's reports over a period, then its rows. Finish or Cancel goes back to the
    /// reports menu.
    /// </summary>
    public partial class CustomReportView : Page
    {
        public CustomReportView()
        {
            InitializeComponent();
            new LoadReportsQuery(RenvenorContext.Instance).Execute().Subscribe(
                reports => Dispatcher.BeginInvoke(new Action(() => Open(reports))),
                error => LogHelper.WriteLog("Reports: " + error.Message));
        }

        private void Open(IList<ReportInfo> reports)
        {
            var source = new CustomReportInformationSource(reports);
            source.AvailableEventTypes.AddRange(QuickReportView.EventTypes());
            var viewModel = new CustomReportViewModel(source, "CustomReport");
            // The wizard keeps its document's title in the exporter's context.
            viewModel.ReportExporterViewModel.ExportDocumentContext = new RadExportDocumentContext(new RadGridView());
            DataContext = viewModel;
            viewModel.OnClose.Subscribe(_ => ServiceProvider.Instance.Resolve<INavigationService>().NavigateToOperationReport());
            Unloaded += (sender, e) => viewModel.Dispose();
        }
    }
}
