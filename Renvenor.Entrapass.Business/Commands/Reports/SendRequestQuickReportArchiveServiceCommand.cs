using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Events;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.Commands.Reports
{
    /// <summary>
    /// Asks the server for a quick report: the events of the chosen reports and event type over a period, of the
    /// chosen components, optionally of the cards whose field matches a text; the server answers with the number
    /// of the report it queued, whose events then come with the event stream (its count, to the report watcher).
    /// </summary>
    public class SendRequestQuickReportArchiveServiceCommand : IAsyncModelCommand<RenvenorContext, IRestResponse>
    {
        private readonly IEnumerable<string> reportIds;
        private readonly string eventType;
        private readonly DateTime startDate;
        private readonly DateTime endDate;
        private readonly IEnumerable<string> filterIds;
        private readonly bool useCardFilter;
        private readonly string cardFilterType;
        private readonly string cardFilterText;

        public SendRequestQuickReportArchiveServiceCommand(IEnumerable<string> reportIds, string eventType, DateTime startDate, DateTime endDate,
            IEnumerable<string> filterIds, bool useCardFilter, string cardFilterType, string cardFilterText)
        {
            this.reportIds = reportIds;
            this.eventType = eventType;
            this.startDate = startDate;
            this.endDate = endDate;
            this.filterIds = filterIds;
            this.useCardFilter = useCardFilter;
            this.cardFilterType = cardFilterType;
            this.cardFilterText = cardFilterText;
        }

        public IAsyncData<IRestResponse> Apply(RenvenorContext context)
        {
            return ServiceProvider.Instance.Resolve<IReportService>()
                .SendRequestQuickReportArchive(context.Operator.SdKey, string.Join(",", reportIds), eventType, startDate, endDate,
                    filterIds, useCardFilter, cardFilterType, cardFilterText)
                .SelectMany(EventsMonitoringTask.HandOnReportRun)
                .ErrorsAsExceptions();
        }
    }
}
