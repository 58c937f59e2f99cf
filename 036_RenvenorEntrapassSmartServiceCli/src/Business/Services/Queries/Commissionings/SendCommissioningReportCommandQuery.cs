/*
 * Asks the ReportCommissioning endpoint to send a commissioning report for several components to
 * an email address. All inputs go into URL parameters of a Get. The component ids are joined into
 * one comma-separated value, and the reply is read as a ServiceCommandResult.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Commissionings
{
    public class SendCommissioningReportCommandQuery : ICommandQuery<ServiceCommandResult>
    {
        private readonly ISystemBase system;
        private readonly string destinationEmail;
        private readonly int reportTemplateId;
        /// <summary>
        /// Enumerated only when ExecuteAsync runs. A lazy sequence therefore reflects its source at
        /// that moment, and running the query twice enumerates it twice.
        /// </summary>
        private readonly IEnumerable<int> componentIds;

        public SendCommissioningReportCommandQuery(ISystemBase system, string destinationEmail, int reportTemplateId, IEnumerable<int> componentIds) 
        {
            this.system = system;
            this.destinationEmail = destinationEmail;
            this.reportTemplateId = reportTemplateId;
            this.componentIds = componentIds;
        }

        /// <summary>
        /// string.Join turns {3, 8, 12} into "3,8,12" and an empty sequence into an empty string. A
        /// null componentIds throws ArgumentNullException while the URL parameters are being
        /// prepared.
        /// </summary>
        public Task<ServiceCommandResult> ExecuteAsync(string sessionKey, CancellationToken cancellationToken)
        {
            return 
                QueryBuilder.Create(system.Uri)
                    .Endpoint("ReportCommissioning")
                    .UrlParameter("sdkey", sessionKey)
                    .UrlParameter("destinationEmail", destinationEmail)
                    .UrlParameter("reportTemplate", reportTemplateId)
                    .UrlParameter("componentIDs", string.Join(",", componentIds))
                    .Get()
                    .ToQuery()
                    .SendAsync<ServiceCommandResult>(cancellationToken);
        }
    }
}
