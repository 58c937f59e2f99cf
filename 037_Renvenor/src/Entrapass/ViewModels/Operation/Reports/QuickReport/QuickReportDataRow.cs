using Renvenor.Entrapass.Business.Models;

namespace Renvenor.Entrapass.ViewModels.Operation.Reports.QuickReport
{
    /// <summary>
    /// A row of a quick report's result: one event of the report.
    /// </summary>
    public class QuickReportDataRow
    {
        public EventInfo EventInfo { get; set; }
    }
}
