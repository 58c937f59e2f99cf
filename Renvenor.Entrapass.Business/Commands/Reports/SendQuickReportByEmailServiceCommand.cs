using System;
using System.Collections.Generic;
using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Enums;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.Commands.Reports
{
    /// <summary>
    /// Asks the server to send a quick report by e-mail: the events of the chosen reports and event type over a
    /// period, of the chosen components, optionally of the cards whose field matches a text; the server answers
    /// with the number of the report it queued.
    /// </summary>
    public class SendQuickReportByEmailServiceCommand : IAsyncModelCommand<RenvenorContext, IRestResponse>
    {
        private readonly IEnumerable<string> reportIds;
        private readonly string eventType;
        private readonly DateTime startDate;
        private readonly DateTime endDate;
        private readonly string email;
        private readonly ReportFormat format;
        private readonly IEnumerable<string> filterIds;
        private readonly bool useCardFilter;
        private readonly string cardFilterType;
        private readonly string cardFilterText;

        public SendQuickReportByEmailServiceCommand(IEnumerable<string> reportIds, string eventType, DateTime startDate, DateTime endDate,
            string email, ReportFormat format, IEnumerable<string> filterIds, bool useCardFilter, string cardFilterType, string cardFilterText)
        {
            this.reportIds = reportIds;
            this.eventType = eventType;
            this.startDate = startDate;
            this.endDate = endDate;
            this.email = email;
            this.format = format;
            this.filterIds = filterIds;
            this.useCardFilter = useCardFilter;
            this.cardFilterType = cardFilterType;
            this.cardFilterText = cardFilterText;
        }

        public IAsyncData<IRestResponse> Apply(RenvenorContext context)
        {
            return ServiceProvider.Instance.Resolve<IReportService>()
                .SendQuickReportByEmail(context.Operator.SdKey, string.Join(",", reportIds), eventType, startDate, endDate, email,
                    format.ToString(), filterIds, useCardFilter, cardFilterType, cardFilterText)
                .ErrorsAsExceptions();
        }
    }
}
