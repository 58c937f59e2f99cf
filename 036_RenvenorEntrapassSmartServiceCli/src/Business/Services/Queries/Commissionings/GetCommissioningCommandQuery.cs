/*
 * Fetches the commissioning records of one component as an ArrayOfCommissioningDto. It sends the
 * session key and componentID as URL parameters on a Get to Commissionings.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Commissionings
{
    public class GetCommissioningCommandQuery : ICommandQuery<ArrayOfCommissioningDto>
    {
        private readonly ISystemBase system;
        private readonly int componentId;
        private readonly int? referenceId;

        public GetCommissioningCommandQuery(ISystemBase system, int componentId, int? referenceId)
        {
            this.system = system;
            this.componentId = componentId;
            this.referenceId = referenceId;
        }

        public Task<ArrayOfCommissioningDto> ExecuteAsync(string sessionKey, CancellationToken cancellationToken)
        {
            // Collapses the nullable reference to an int for the UrlParameter call: null becomes
            // 0, and 7 stays 7.
            int referenceNumber = referenceId == null ? 0 : (int) referenceId;
            
            // The reference parameter carries a predicate on referenceId.HasValue. With a null
            // reference, the 0 placeholder goes with a false condition rather than standing for a
            // real reference.
            return 
                QueryBuilder.Create(system.Uri)
                    .Endpoint("Commissionings")
                    .UrlParameter("sdkey", sessionKey)
                    .UrlParameter("componentID", componentId)
                    .UrlParameter("reference", referenceNumber, () => referenceId.HasValue)
                    .Get()
                    .ToQuery()
                    .SendAsync<ArrayOfCommissioningDto>(cancellationToken);
        }
    }
}
