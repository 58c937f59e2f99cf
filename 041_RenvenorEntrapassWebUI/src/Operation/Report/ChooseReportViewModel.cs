/*
 * Loads the report list from the application's report service and exposes it with a visibility
 * flag for the custom-report area. GetAvailableCustomReports must be awaited before
 * CustomReportList is read, because until then the list is null.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Reports;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Operation.Report
{
    public class ChooseReportViewModel : ViewModelBase
    {
        internal IEnumerable<ReportModel> CustomReportList { get; private set; }

        public ENVisibility CustomReportVisibility
        {
            get => GetProperty<ENVisibility>();
            set => SetProperty(value);
        }

        public async Task<IEnumerable<ReportModel>> GetReportListAsync(CancellationToken cancellationToken)
        {
            return await ApplicationContext.Current.ReportService.GetReportListAsync(cancellationToken);
        }

        public async Task GetAvailableCustomReports(CancellationToken cancellationToken)
        {
            CustomReportList = await GetReportListAsync(cancellationToken);

            // An empty list collapses the custom-report area, and any report makes it visible.
            CustomReportVisibility = CustomReportList.Any() ? ENVisibility.Visible : ENVisibility.Collapsed;
        }
    }
}
