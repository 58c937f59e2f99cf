/*
 * Lists the exit reader information for one controller by sending controllerID as a URL parameter
 * to the DoorExitReaderInfos endpoint. It returns a DoorExitReaderInfosDto whose Items are
 * DoorExitReaderInfoDto entries.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetDoorExitReaderInfosCommandQuery : ICommandQuery<DoorExitReaderInfosDto>
    {
        /// <summary>
        /// This is a string rather than an int, so it reaches UrlParameter exactly as the caller
        /// wrote it.
        /// </summary>
        private readonly string controllerID;

        public GetDoorExitReaderInfosCommandQuery(string controllerID)
        {
            this.controllerID = controllerID;
        }

        public Task<DoorExitReaderInfosDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                               .Endpoint("DoorExitReaderInfos")
                               .SessionKey(sessionKey)
                               .UrlParameter("controllerID", controllerID)
                               .Get()
                               .ToQuery()
                               .SendAsync<DoorExitReaderInfosDto>(cancellationToken);
        }
    }
}
