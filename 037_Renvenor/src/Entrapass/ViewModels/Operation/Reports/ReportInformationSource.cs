/*
 * Exposes the available reports as a sequence and the available event types as a list, both
 * getter-only.
 */
using System.Collections.Generic;
using Renvenor.Entrapass.Business.Models;

namespace Renvenor.Entrapass.ViewModels.Operation.Reports
{
    public interface ReportInformationSource
    {
        IEnumerable<ReportInfo> AvailableReports { get; }

        List<EventType> AvailableEventTypes { get; }
    }
}
