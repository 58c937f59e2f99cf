/*
 * Looks up links for one component. The integer id goes through Id() right after the "Links"
 * endpoint, objectID and physicalAddress travel as URL parameters, and the reply is read as
 * ArrayOfSmartLinkDataRowDto.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetLinkCommandQuery : ICommandQuery<ArrayOfSmartLinkDataRowDto>
    {
        private readonly int id;
        private readonly string objectID;
        private readonly string physicalAddress;

        /// <summary>
        /// All three values are stored once, so ExecuteAsync can run many times, each time with its
        /// own session key and cancellation token.
        /// </summary>
        public GetLinkCommandQuery(int id, string objectID, string physicalAddress)
        {
            this.id = id;
            this.objectID = objectID;
            this.physicalAddress = physicalAddress;
        }

        public Task<ArrayOfSmartLinkDataRowDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // Id(id) follows Endpoint("Links"), and the key is spelled "objectID" with an
            // upper-case D.
            var queryBuilder = QueryBuilder.Create(system.Uri)
                                           .Endpoint("Links")
                                           .Id(id)
                                           .SessionKey(sessionKey)
                                           .UrlParameter("objectID", objectID)
                                           .UrlParameter("physicalAddress", physicalAddress)
                                           .Get();

            return queryBuilder.ToQuery().SendAsync<ArrayOfSmartLinkDataRowDto>(cancellationToken);
        }
    }
}
