/*
 * Posts a CommissioningDto as XML to the Commissionings endpoint for the given id, sending the
 * session key, and returns the service's IntResult; the DTO's ShouldSerialize methods decide which
 * fields go into the body.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class AddCommissioningCommandQuery : ICommandQuery<IntResult>
    {
        private readonly string id;
        /// <summary>
        /// The DTO is held by reference, so changes made to it before ExecuteAsync runs appear in
        /// the posted body.
        /// </summary>
        private readonly CommissioningDto commissioning;

        public AddCommissioningCommandQuery(string id, CommissioningDto commissioning)
        {
            this.id = id;
            this.commissioning = commissioning;
        }

        public Task<IntResult> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("Commissionings")
                .Id(id)
                .SessionKey(sessionKey)
                .PostXml(commissioning)
                .ToQuery().SendAsync<IntResult>(cancellationToken);
        }
    }
}
