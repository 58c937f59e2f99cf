/*
 * Asks the server to email a quick event report. The query goes to SendQuickReportByEmail with no
 * body and carries the session key, the date period, the address, the report format and the event
 * filters. The response stream is deserialized into an int, which is wrapped and returned.
 */
using System;
using System.Collections.Generic;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.Reports
{
    /// <summary>
    /// The server answers with the number of the report it queued.
    /// </summary>
    internal class SendQuickReportByEmailRestCommand : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly string eventSelection;
        private readonly string eventType;
        private readonly DateTime startDate;
        private readonly DateTime endDate;
        private readonly string email;
        private readonly string reportFormat;
        /// <summary>
        /// Handed to EventFilters as is, together with eventSelection, eventType and the three
        /// card-filter values. This class neither enumerates it nor checks it for null or empty.
        /// </summary>
        private readonly IEnumerable<string> filterIds;
        /// <summary>
        /// Always passed to EventFilters with cardFilterType and cardFilterText, whatever the
        /// flag's value; this class does not check the two strings.
        /// </summary>
        private readonly bool useCardFilter;
        private readonly string cardFilterType;
        private readonly string cardFilterText;

        internal SendQuickReportByEmailRestCommand(Guid sdKey, string eventSelection, string eventType, DateTime startDate, DateTime endDate, string email, string reportFormat, IEnumerable<string> filterIds, bool useCardFilter, string cardFilterType, string cardFilterText)
        {
            this.sdKey = sdKey;
            this.eventSelection = eventSelection;
            this.eventType = eventType;
            this.startDate = startDate;
            this.endDate = endDate;
            this.email = email;
            this.reportFormat = reportFormat;
            this.filterIds = filterIds;
            this.useCardFilter = useCardFilter;
            this.cardFilterType = cardFilterType;
            this.cardFilterText = cardFilterText;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // Period receives both dates unchanged; nothing here checks that startDate comes
            // before endDate or what kind of DateTime they are.
            var builder = QueryBuilder.Create(endPoint)
                .Endpoint("SendQuickReportByEmail")
                .SessionKey(sdKey)
                .Period(startDate, endDate)
                .Param("email", email)
                .Param("reportFormat", reportFormat)
                .EventFilters(eventSelection, eventType, filterIds, useCardFilter, cardFilterType, cardFilterText)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => RestResponse.Wrap(DeserializeWithoutNamespaces<int, int>(response.Stream)));
        }
    }
}
