/*
 * Sends a GET to "QuickReportMessages" with ten string values captured by the constructor: an
 * event selection and type, a start and end date and time, a card filter with lower and upper
 * bounds, and filter IDs. Each value becomes one URL parameter, and the reply is read as
 * IntResult. Nothing is parsed or validated here, so the request carries the caller's text as
 * given.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetQuickReportMessageCommandQuery : ICommandQuery<IntResult>
    {
        private readonly string eventSelection;
        private readonly string eventType;
        private readonly string startDate;
        private readonly string startTime;
        private readonly string endDate;
        private readonly string endTime;
        private readonly string cardFilter;
        private readonly string cardFilterLowerBound;
        private readonly string cardFilterUpperBound;
        private readonly string filterIDs;

        /// <summary>
        /// All ten parameters are strings in one positional list, so swapping startDate and
        /// endDate, or the two card filter bounds, compiles without complaint.
        /// </summary>
        public GetQuickReportMessageCommandQuery(
            string eventSelection,
            string eventType,
            string startDate,
            string startTime,
            string endDate,
            string endTime,
            string cardFilter,
            string cardFilterLowerBound,
            string cardFilterUpperBound,
            string filterIDs)
        {
            this.eventSelection = eventSelection;
            this.eventType = eventType;
            this.startDate = startDate;
            this.startTime = startTime;
            this.endDate = endDate;
            this.endTime = endTime;
            this.cardFilter = cardFilter;
            this.cardFilterLowerBound = cardFilterLowerBound;
            this.cardFilterUpperBound = cardFilterUpperBound;
            this.filterIDs = filterIDs;
        }

        public Task<IntResult> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // The first two keys are "EventSelection" and "EventType" with capitals, while their
            // fields are lower-case. The key strings, not the field names, are what the request
            // carries.
            var queryBuilder = QueryBuilder.Create(system.Uri)
                                           .Endpoint("QuickReportMessages")
                                           .SessionKey(sessionKey)
                                           .UrlParameter("EventSelection", eventSelection)
                                           .UrlParameter("EventType", eventType)
                                           .UrlParameter("startDate", startDate)
                                           .UrlParameter("startTime", startTime)
                                           .UrlParameter("endDate", endDate)
                                           .UrlParameter("endTime", endTime)
                                           .UrlParameter("cardFilter", cardFilter)
                                           .UrlParameter("cardFilterLowerBound", cardFilterLowerBound)
                                           .UrlParameter("cardFilterUpperBound", cardFilterUpperBound)
                                           .UrlParameter("filterIDs", filterIDs)
                                           .Get();

            // The task is returned without awaiting it. The PUT variant differs only in passing
            // filterIDs to PutXml instead of as a URL parameter.
            return queryBuilder.ToQuery().SendAsync<IntResult>(cancellationToken);
        }
    }
}
