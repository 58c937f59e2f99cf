/*
 * Fetches one report template by its integer id. The method chains a GET on ReportTemplates with
 * .Id(id) and the session key. It returns SendAsync's task typed as ReportTemplateDto.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Dtos;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetReportTemplateCommandQuery : ICommandQuery<ReportTemplateDto>
    {
        private readonly int id;

        public GetReportTemplateCommandQuery(int id)
        {
            this.id = id;
        }

        public Task<ReportTemplateDto> ExecuteAsync(ISystemBase system, string sessionKey,
            CancellationToken cancellationToken)
        {
            // The id is attached through Id() on the ReportTemplates endpoint rather than as a URL
            // parameter. The cancellation token reaches only SendAsync.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("ReportTemplates").Id(id)
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<ReportTemplateDto>(cancellationToken);
        }
    }
}
