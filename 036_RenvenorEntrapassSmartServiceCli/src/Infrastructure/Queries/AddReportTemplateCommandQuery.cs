/*
 * Posts a ReportTemplateDto to the ReportTemplates endpoint, addressed by the string id and
 * carrying the session key, and returns a task for the IntResult reply. Nothing is validated here;
 * a null id or template goes straight to the builder.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class AddReportTemplateCommandQuery : ICommandQuery<IntResult>
    {
        private readonly string id;
        private readonly ReportTemplateDto reportTemplate;

        public AddReportTemplateCommandQuery(string id, ReportTemplateDto reportTemplate)
        {
            this.id = id;
            this.reportTemplate = reportTemplate;
        }

        public Task<IntResult> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder
                .Create(system.Uri)
                .Endpoint("ReportTemplates")
                .Id(id)
                .SessionKey(sessionKey)
                .PostXml(reportTemplate)
                .ToQuery()
                .SendAsync<IntResult>(cancellationToken);
        }
    }
}
