/*
 * Calls Put() with no argument on the ArmAlarmSystem endpoint, passing the id as an id URL
 * parameter along with the session key. The reply is read as a ServiceCommandResultDto, and the id
 * is sent as given without any check.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class ArmAlarmSystemCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        private readonly string id;

        public ArmAlarmSystemCommandQuery(string id)
        {
            this.id = id;
        }

        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder
                .Create(system.Uri)
                .Endpoint("ArmAlarmSystem")
                .SessionKey(sessionKey)
                .UrlParameter("id", id)
                .Put()
                .ToQuery()
                .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }
    }
}
