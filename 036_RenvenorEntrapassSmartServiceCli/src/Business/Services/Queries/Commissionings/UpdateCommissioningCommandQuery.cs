/*
 * Updates an existing commissioning record. A CommissioningModifyDto is sent through PutXml to
 * Commissionings, with its ComponentId as the path id, so CommentAppend and InformationAppend go
 * along with the base fields.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Commissionings
{
    public class UpdateCommissioningCommandQuery : ICommandQuery<ServiceCommandResult>
    {
        private readonly ISystemBase system;
        private readonly CommissioningModifyDto commissioning;

        public UpdateCommissioningCommandQuery(ISystemBase system, CommissioningModifyDto commissioning)
        {
            this.system = system;
            this.commissioning = commissioning;
        }

        /// <summary>
        /// ComponentId is read from the dto at send time and selects the record in the URL; a null
        /// dto throws NullReferenceException here.
        /// </summary>
        public Task<ServiceCommandResult> ExecuteAsync(string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("Commissionings")
                .Id(commissioning.ComponentId)
                .UrlParameter("sdkey", sessionKey)
                .PutXml(commissioning)
                .ToQuery()
                .SendAsync<ServiceCommandResult>(cancellationToken);
        }
    }
}
