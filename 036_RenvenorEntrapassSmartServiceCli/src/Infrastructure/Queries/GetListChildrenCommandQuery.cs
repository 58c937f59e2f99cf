/*
 * Lists the children of one component. The integer id goes through Id() after the "ListChildren"
 * endpoint, objectId and physicalAddress become URL parameters, and the SendAsync task is returned
 * typed as BasicComponentInfosDto.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetListChildrenCommandQuery : ICommandQuery<BasicComponentInfosDto>
    {
        private readonly int id;
        private readonly string objectId;
        private readonly string physicalAddress;

        /// <summary>
        /// The last two parameters are both strings, so swapping objectId and physicalAddress at a
        /// call site still compiles and sends each value under the other's key.
        /// </summary>
        public GetListChildrenCommandQuery(int id, string objectId, string physicalAddress)
        {
            this.id = id;
            this.objectId = objectId;
            this.physicalAddress = physicalAddress;
        }

        public Task<BasicComponentInfosDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // The key here is "objectId" with a lower-case d, which differs from the "objectID"
            // key used for Links.
            var queryBuilder = QueryBuilder.Create(system.Uri)
                                           .Endpoint("ListChildren")
                                           .Id(id)
                                           .SessionKey(sessionKey)
                                           .UrlParameter("objectId", objectId)
                                           .UrlParameter("physicalAddress", physicalAddress)
                                           .Get();

            return queryBuilder.ToQuery().SendAsync<BasicComponentInfosDto>(cancellationToken);
        }
    }
}
