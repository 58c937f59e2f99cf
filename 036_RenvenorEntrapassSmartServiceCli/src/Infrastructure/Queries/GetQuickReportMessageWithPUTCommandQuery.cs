/*
 * Sends the same nine values as GetQuickReportMessageCommandQuery to "QuickReportMessages" as URL
 * parameters. It ends the chain with PutXml(filterIDs) instead of Get, so filterIDs is not among
 * the URL parameters. The reply is read as IntResult, and all ten values are strings kept exactly
 * as given.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetQuickReportMessageWithPUTCommandQuery : ICommandQuery<IntResult>
    {
        /// <summary>
        /// EventSelection and EventType start with capitals, matching both their constructor
        /// parameters and the URL keys used below.
        /// </summary>
        private readonly string EventSelection;
        private readonly string EventType;
        private readonly string startDate;
        private readonly string startTime;
        private readonly string endDate;
        private readonly string endTime;
        private readonly string cardFilter;
        private readonly string cardFilterLowerBound;
        private readonly string cardFilterUpperBound;
        /// <summary>
        /// Handed to PutXml, so it must already be in the text form that call expects.
        /// </summary>
        private readonly string filterIDs;

        public GetQuickReportMessageWithPUTCommandQuery(
            string EventSelection,
            string EventType,
            string startDate,
            string startTime,
            string endDate,
            string endTime,
            string cardFilter,
            string cardFilterLowerBound,
            string cardFilterUpperBound,
            string filterIDs)
        {
            // Each parameter has the same name as its field, so every assignment needs this. on
            // the left. Without it, the parameter would be assigned to itself and the field would
            // stay null.
            this.EventSelection = EventSelection;
            this.EventType = EventType;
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
            // Nine UrlParameter calls come first, and PutXml closes the chain where the GET
            // variant calls Get.
            var queryBuilder = QueryBuilder.Create(system.Uri)
                                           .Endpoint("QuickReportMessages")
                                           .SessionKey(sessionKey)
                                           .UrlParameter("EventSelection", EventSelection)
                                           .UrlParameter("EventType", EventType)
                                           .UrlParameter("startDate", startDate)
                                           .UrlParameter("startTime", startTime)
                                           .UrlParameter("endDate", endDate)
                                           .UrlParameter("endTime", endTime)
                                           .UrlParameter("cardFilter", cardFilter)
                                           .UrlParameter("cardFilterLowerBound", cardFilterLowerBound)
                                           .UrlParameter("cardFilterUpperBound", cardFilterUpperBound)
                                           .PutXml(filterIDs);

            return queryBuilder.ToQuery().SendAsync<IntResult>(cancellationToken);
        }
    }
}
