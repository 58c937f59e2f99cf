using Renvenor.Entrapass.Business.Models;

namespace Renvenor.Entrapass.ViewModels.Operation.Reports.QuickReport
{
    /// <summary>
    /// A row of a quick report's result: one event of the report, with the card it names once looked up.
    /// </summary>
    public class QuickReportDataRow
    {
        public EventInfo EventInfo { get; set; }

        public CardInfo CardInfo { get; set; }
    }
}
