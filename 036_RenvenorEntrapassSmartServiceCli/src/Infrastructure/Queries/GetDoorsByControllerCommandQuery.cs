/*
 * Lists the doors of one controller with a GET to a path built as "Controllers", the controller
 * id, then "Doors". The reply is read as an ArrayOfLightComponentOfDoorDto.
 */
using System.Threading.Tasks;
using System.Threading;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetDoorsByControllerCommandQuery : ICommandQuery<ArrayOfLightComponentOfDoorDto>
    {
        private readonly int controllerID;

        public GetDoorsByControllerCommandQuery(int controllerID)
        {
            this.controllerID = controllerID;
        }

        public Task<ArrayOfLightComponentOfDoorDto> ExecuteAsync(
            ISystemBase system,
            string sessionKey,
            CancellationToken cancellationToken)
        {
            // The second Endpoint call comes after Id, so "Doors" is nested under the chosen
            // controller.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("Controllers").Id(controllerID).Endpoint("Doors")
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<ArrayOfLightComponentOfDoorDto>(cancellationToken);
        }
    }
}
