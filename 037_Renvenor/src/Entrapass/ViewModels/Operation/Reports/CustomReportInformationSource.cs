/*
 * Holds the report list given to the constructor and an event type list created empty; outside
 * code can't replace either property, but it can change the event type list's contents.
 */
using System.Collections.Generic;
using Renvenor.Entrapass.Business.Models;

namespace Renvenor.Entrapass.ViewModels.Operation.Reports
{
    public class CustomReportInformationSource : ReportInformationSource
    {
        public CustomReportInformationSource(IEnumerable<ReportInfo> availableReports)
        {
            AvailableReports = availableReports;
            AvailableEventTypes = new List<EventType>();
        }

        public IEnumerable<ReportInfo> AvailableReports { get; private set; }

        public List<EventType> AvailableEventTypes { get; private set; }
    }
}
