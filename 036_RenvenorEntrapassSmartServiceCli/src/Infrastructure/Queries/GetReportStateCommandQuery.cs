/*
 * Asks the service for the state of one report identified by a string tag. It chains a GET on the
 * GetReportState endpoint with the session key and a reportTag URL parameter, then returns
 * SendAsync's task typed as ReportStateInfoDto.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Dtos;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetReportStateCommandQuery : ICommandQuery<ReportStateInfoDto>
    {
        /// <summary>
        /// The tag is sent as a query parameter, not as a path id, and it is passed through
        /// unchanged.
        /// </summary>
        private readonly string reportTag;

        public GetReportStateCommandQuery(string reportTag)
        {
            this.reportTag = reportTag;
        }

        public Task<ReportStateInfoDto> ExecuteAsync(ISystemBase system, string sessionKey,
            CancellationToken cancellationToken)
        {
            // The method returns the task directly without awaiting it, so an error raised while
            // building the request (for example a null system) surfaces synchronously.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("GetReportState")
                .SessionKey(sessionKey)
                .UrlParameter("reportTag", reportTag)
                .Get()
                .ToQuery()
                .SendAsync<ReportStateInfoDto>(cancellationToken);
        }
    }
}
