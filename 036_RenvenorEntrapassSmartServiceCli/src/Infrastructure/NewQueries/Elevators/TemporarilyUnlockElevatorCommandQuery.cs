/*
 * Wraps one service command. The constructor captures three string values, and ExecuteAsync turns
 * them into a single PUT request that carries the session key, then deserializes the reply as a
 * ServiceCommandResultDto.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;
using static Renvenor.Entrapass.SmartService.Client.Infrastructure.QueryBuilderExtensions;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries.Elevators
{
    public class TemporarilyUnlockElevatorCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        readonly string id;
        readonly string delay;
        readonly string floorGroupID;
        
        /// <summary>
        /// Stores the values as given, with no checks. They are read only later, when ExecuteAsync
        /// builds the request.
        /// </summary>
        public TemporarilyUnlockElevatorCommandQuery(string id, string delay, string floorGroupID)
        {
            this.id = id;
            this.delay = delay;
            this.floorGroupID = floorGroupID;            
        }

        /// <summary>
        /// Each call builds and sends a fresh request, so the same instance can be executed again
        /// against another system or session.
        /// </summary>
        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("TemporarilyUnlockDoor")
                .SessionKey(sessionKey)  

                // *** Parameters ***
                .UrlParameter("id",id)
                .UrlParameter("delay", delay)
                .UrlParameter("floorGroupID", floorGroupID)                

                .PutXml(delay)

                .ToQuery()
                .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }
    }
}
