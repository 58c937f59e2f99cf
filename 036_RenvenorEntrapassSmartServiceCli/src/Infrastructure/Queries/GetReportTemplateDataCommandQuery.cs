/*
 * Fetches the data of one report template by integer id. It issues a GET on ReportTemplatesData
 * with .Id(id) and the session key. Unlike GetReportTemplateCommandQuery, the result is typed as
 * CommandResultDto rather than ReportTemplateDto.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Dtos;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetReportTemplateDataCommandQuery : ICommandQuery<CommandResultDto>
    {
        private readonly int id;

        public GetReportTemplateDataCommandQuery(int id)
        {
            this.id = id;
        }

        public Task<CommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey,
            CancellationToken cancellationToken)
        {
            // The only difference from the template query is the endpoint name and the result
            // type. The id and session handling are identical.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("ReportTemplatesData").Id(id)
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<CommandResultDto>(cancellationToken);
        }
    }
}
