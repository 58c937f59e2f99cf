using System;
using System.Linq;
using System.Windows.Controls;
using Indeed.Navigation;
using Indeed.Services;
using Renvenor.Entrapass.Business.Enums;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.ViewModels;
using Renvenor.Entrapass.ViewModels.Operation.Reports;
using Renvenor.Entrapass.ViewModels.Operation.Reports.QuickReport;
using Telerik.Windows.Controls;

namespace Renvenor.Entrapass.Views.Operation.Reports
{
    /// <summary>
    /// The quick report wizard's page over QuickReportViewModel, its steps one after the other:
    /// the all-events report (id 0, the one the wizard selects) over a period, of the journal or
    /// of the alarms, then its rows. Finish or Cancel goes back to the reports menu.
    /// </summary>
    public partial class QuickReportView : Page
    {
        public QuickReportView()
        {
            InitializeComponent();
            var viewModel = new QuickReportViewModel(new QuickReportInformationSource(
                new[] { new ReportInfo { ID = "0", Description = "All events" } }, EventTypes()), "QuickReport");
            // The wizard keeps its document's title in the exporter's context.
            viewModel.ReportExporterViewModel.ExportDocumentContext = new RadExportDocumentContext(new RadGridView());
            DataContext = viewModel;
            viewModel.OnClose.Subscribe(_ => ServiceProvider.Instance.Resolve<INavigationService>().NavigateToOperationReport());
            Unloaded += (sender, e) => viewModel.Dispose();
        }

        /// <summary>
        /// The event types a report is asked for: the journal's events or the alarms.
        /// </summary>
        internal static EventType[] EventTypes()
        {
            return Enum.GetValues(typeof(ReportEventType)).Cast<ReportEventType>()
                .Select(type => new EventType { ID = ((int)type).ToString(), Description = type.ToString(), Type = type }).ToArray();
        }
    }
}
