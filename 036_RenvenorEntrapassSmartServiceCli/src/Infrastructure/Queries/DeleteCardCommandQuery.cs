/*
 * Sends a delete request for one card to the Cards endpoint and returns the service's
 * ServiceCommandResultDto. The card id and the two directory identifiers are captured once at
 * construction and reused on every ExecuteAsync call.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class DeleteCardCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        private readonly int id;
        private readonly string activeDirectoryID;

        private readonly string LDAPUniqueID;

        public DeleteCardCommandQuery(int id, string activeDirectoryID, string LDAPUniqueID)
        {
            this.id = id;
            this.activeDirectoryID = activeDirectoryID;
            this.LDAPUniqueID = LDAPUniqueID;
        }

        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // The chain supplies the system's base URI, the Cards endpoint, the card id, the
            // session key and both identifiers as URL parameters, and selects the DELETE verb. It
            // then sends the request and yields the typed result, passing the cancellation token
            // to the send.
            return QueryBuilder
                .Create(system.Uri)
                .Endpoint("Cards")
                .Id(id)
                .SessionKey(sessionKey)
                .UrlParameter("activeDirectoryID", activeDirectoryID)
                .UrlParameter("LDAPUniqueID", LDAPUniqueID)
                .Delete()
                .ToQuery()
                .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }
    }
}
