/*
 * Cancels a report identified by reportTag, passing reportTag and reportFlush as URL parameters of
 * a PUT to CancelReport along with the session key, and yields a ServiceCommandResultDto.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class CancelReportCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        private readonly string reportTag;
        private readonly string reportFlush;

        public CancelReportCommandQuery(string reportTag, string reportFlush)
        {
            this.reportTag = reportTag;
            this.reportFlush = reportFlush;
        }

        /// <summary>
        /// reportFlush is sent twice, as a URL parameter and as the XML body given to PutXml.
        /// </summary>
        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("CancelReport")
                .SessionKey(sessionKey)
                .UrlParameter("reportTag", this.reportTag)
                .UrlParameter("reportFlush", this.reportFlush)
                .PutXml(this.reportFlush)
                .ToQuery()
                .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }
    }
}
