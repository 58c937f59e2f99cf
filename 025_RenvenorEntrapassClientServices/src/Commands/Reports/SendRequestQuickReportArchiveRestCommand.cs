/*
 * Requests a quick event report for a period without emailing it. The query goes to
 * QuickReportMessages with the session key, the period and the event filters, and the reply is
 * deserialized to an int and wrapped. It matches SendQuickReportByEmailRestCommand except that the
 * email and reportFormat parameters are missing and the endpoint differs, so a change to the
 * filters may need making in both.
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
    internal class SendRequestQuickReportArchiveRestCommand : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly string eventSelection;
        private readonly string eventType;
        private readonly DateTime startDate;
        private readonly DateTime endDate;
        /// <summary>
        /// Forwarded unchanged to EventFilters with the selection, type and card-filter values;
        /// this class does not enumerate or validate it.
        /// </summary>
        private readonly IEnumerable<string> filterIds;
        private readonly bool useCardFilter;
        private readonly string cardFilterType;
        private readonly string cardFilterText;

        internal SendRequestQuickReportArchiveRestCommand(Guid sdKey, string eventSelection, string eventType, DateTime startDate, DateTime endDate, IEnumerable<string> filterIds, bool useCardFilter, string cardFilterType, string cardFilterText)
        {
            this.sdKey = sdKey;
            this.eventSelection = eventSelection;
            this.eventType = eventType;
            this.startDate = startDate;
            this.endDate = endDate;
            this.filterIds = filterIds;
            this.useCardFilter = useCardFilter;
            this.cardFilterType = cardFilterType;
            this.cardFilterText = cardFilterText;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // The server receives the endpoint name QuickReportMessages, not the class name, and
            // no HTTP verb or body is set here.
            var builder = QueryBuilder.Create(endPoint)
                .Endpoint("QuickReportMessages")
                .SessionKey(sdKey)
                .Period(startDate, endDate)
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
