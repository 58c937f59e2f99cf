/*
 * Calls the "ReportMessages" endpoint for one integer id over a start-to-end window. The id goes
 * through Id() after the endpoint, then the start and end dates and times follow as four URL
 * parameters, and the reply is read as IntResult.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetReportMessageCommandQuery : ICommandQuery<IntResult>
    {
        private readonly int id;
        private readonly string startDate;
        private readonly string startTime;
        private readonly string endDate;
        private readonly string endTime;

        /// <summary>
        /// Dates and times arrive as four separate strings with no format check here. startDate and
        /// endDate can be swapped at a call site without a compile error.
        /// </summary>
        public GetReportMessageCommandQuery(int id, string startDate, string startTime, string endDate, string endTime)
        {
            this.id = id;
            this.startDate = startDate;
            this.startTime = startTime;
            this.endDate = endDate;
            this.endTime = endTime;
        }

        public Task<IntResult> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // Id(id) sits right after Endpoint, ahead of the session key and the four parameters.
            var queryBuilder = QueryBuilder.Create(system.Uri)
                                           .Endpoint("ReportMessages")
                                           .Id(id)
                                           .SessionKey(sessionKey)
                                           .UrlParameter("startDate", startDate)
                                           .UrlParameter("startTime", startTime)
                                           .UrlParameter("endDate", endDate)
                                           .UrlParameter("endTime", endTime)
                                           .Get();

            return queryBuilder.ToQuery().SendAsync<IntResult>(cancellationToken);
        }
    }
}
