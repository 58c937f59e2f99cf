/*
 * Changes which unlock schedule a door follows: ExecuteAsync sends a PUT to
 * ModifyDoorUnlockSchedule with the door id and FkUnlockSchedule as URL parameters, passes
 * FkUnlockSchedule to PutXml as the body too, and reads the reply as ServiceCommandResultDto.
 */
using System.Threading;
using System.Threading.Tasks;

using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class ModifyDoorUnlockScheduleCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        private readonly string id;
        private readonly string FkUnlockSchedule;
        

        public ModifyDoorUnlockScheduleCommandQuery(string id, string FkUnlockSchedule)
        {
            this.id = id;
            this.FkUnlockSchedule = FkUnlockSchedule;
        }

        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // FkUnlockSchedule feeds both the query string and PutXml, so any change to how it is
            // built affects both places.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("ModifyDoorUnlockSchedule")
                .SessionKey(sessionKey)
                .UrlParameter("id", id)
                .UrlParameter("FkUnlockSchedule", FkUnlockSchedule)
                .PutXml(FkUnlockSchedule)
                .ToQuery()
                .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }
    }
}
