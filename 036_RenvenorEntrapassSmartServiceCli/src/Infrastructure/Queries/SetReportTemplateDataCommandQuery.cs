/*
 * Uploads report template data: the stream is the body of a Post to ReportTemplatesData, sent with
 * the id, the session key and a length URL parameter, and the task yields
 * ServiceCommandResultInfoDto.
 */
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class SetReportTemplateDataCommandQuery : ICommandQuery<ServiceCommandResultInfoDto>
    {
        private readonly string id;
        private readonly string length;
        /// <summary>
        /// Read only once ExecuteAsync runs and never disposed here; unlike the graphic background
        /// upload, this one uses Post and has no pictureType.
        /// </summary>
        private readonly Stream stream;

        public SetReportTemplateDataCommandQuery(string id, string length, Stream stream)
        {
            this.id = id;
            this.length = length;
            this.stream = stream;
        }

        public Task<ServiceCommandResultInfoDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder
                .Create(system.Uri)
                .Endpoint("ReportTemplatesData")
                .Id(id)
                .SessionKey(sessionKey)
                .UrlParameter("length", length)
                .Post(stream)
                .ToQuery()
                .SendAsync<ServiceCommandResultInfoDto>(cancellationToken);
        }
    }
}
