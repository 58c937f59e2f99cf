using System.Collections.Generic;
using Renvenor.Entrapass.Business.Models;

namespace Renvenor.Entrapass.ViewModels.Operation.Reports
{
    /// <summary>
    /// The quick report's source: the reports offered (the all-events report "0" among them) and the event
    /// types (journal, alarms) a quick report can be asked for; its kind puts the wizard in quick report mode.
    /// </summary>
    public class QuickReportInformationSource : ReportInformationSource
    {
        public QuickReportInformationSource(IEnumerable<ReportInfo> availableReports, IEnumerable<EventType> availableEventTypes)
        {
            AvailableReports = availableReports;
            AvailableEventTypes = new List<EventType>(availableEventTypes);
        }

        public IEnumerable<ReportInfo> AvailableReports { get; private set; }

        public List<EventType> AvailableEventTypes { get; private set; }
    }
}
