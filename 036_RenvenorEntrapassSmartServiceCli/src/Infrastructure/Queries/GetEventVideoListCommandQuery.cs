/*
 * Query that asks the EventVideoList endpoint for event videos within a date and time window,
 * filtered by events, DVRs and state filters, and reads the answer into EventVideosDto.
 */
namespace  Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    using System.Threading;
    using System.Threading.Tasks;
    public class GetEventVideoListCommandQuery : ICommandQuery<EventVideosDto>
    {
        /// <summary>
        /// Date and time are held as separate strings and passed through as text; no parsing or
        /// range check is done here, so a start later than the end is not caught.
        /// </summary>
        private readonly string startDate;
        private readonly string startTime;
        private readonly string endDate;
        private readonly string endTime;
        /// <summary>
        /// Events, DVRs and both filter fields are single strings, so any list they carry must
        /// already be formatted by the caller.
        /// </summary>
        private readonly string Events;
        private readonly string DVRs;
        private readonly string stateFilters;
        private readonly string suspendStateFilters;

        public GetEventVideoListCommandQuery(string startDate, string startTime, string endDate, string endTime, string Events, string DVRs, string stateFilters, string suspendStateFilters)
        {
            this.startDate = startDate;
            this.startTime = startTime;
            this.endDate = endDate;
            this.endTime = endTime;
            this.Events = Events;
            this.DVRs = DVRs;
            this.stateFilters = stateFilters;
            this.suspendStateFilters = suspendStateFilters;
        }
        /// <inheritdoc/>
        public Task<EventVideosDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // The eight URL parameters are added in constructor order, each from its matching
            // field, and sent as a GET.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("EventVideoList")
                .SessionKey(sessionKey)
                .UrlParameter("startDate", this.startDate)
                .UrlParameter("startTime", this.startTime)
                .UrlParameter("endDate", this.endDate)
                .UrlParameter("endTime", this.endTime)
                .UrlParameter("Events", this.Events)
                .UrlParameter("DVRs", this.DVRs)
                .UrlParameter("stateFilters", this.stateFilters)
                .UrlParameter("suspendStateFilters", this.suspendStateFilters)
                .Get()
                .ToQuery()
                .SendAsync<EventVideosDto>(cancellationToken);
        }
    }
}
