/*
 * Fetches the single doors that belong to one owner. The owner id is placed in the request path,
 * and the caller's choice of T, any subtype of ArrayOfLightComponentDto, sets the type the reply
 * is deserialized into.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries.Generic
{
    /// <summary>
    /// Queries the single doors of the requested owner.
    /// </summary>
    public class GetSingleDoorListByOwnerCommandQuery<T> : ICommandQuery<T> where T : ArrayOfLightComponentDto
    {
        readonly int ownerId;
        

        public GetSingleDoorListByOwnerCommandQuery(int ownerId)
        {
            this.ownerId = ownerId;            
        }

        public Task<T> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // Endpoint, Id and Endpoint are chained in order to form the Owners, owner id,
            // SingleDoors path. The doorOrCab parameter is fixed to "door".
            var q = QueryBuilder.Create(system.Uri)
                .Endpoint("Owners")
                .Id(ownerId)
                .Endpoint("SingleDoors")
                .SessionKey(sessionKey)                

                // *** Parameters ***
                .UrlParameter("doorOrCab", "door");

            return q.Get().ToQuery().SendAsync<T>(cancellationToken);
        }
    }
}
