/*
 * Requests the DoorsByAccessLevel endpoint for the access levels in accessLevelIDs and returns the
 * rows as an ArrayOfSmartLinkDataRowDto. Both parameters are stored at construction and sent
 * unchanged as URL parameters on every call.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetDoorByAccessLevelCommandQuery : ICommandQuery<ArrayOfSmartLinkDataRowDto>
    {
        private readonly string accessLevelIDs;
        private readonly string shortReturn;

        public GetDoorByAccessLevelCommandQuery(string accessLevelIDs, string shortReturn)
        {
            this.accessLevelIDs = accessLevelIDs;
            this.shortReturn = shortReturn;
        }

        public Task<ArrayOfSmartLinkDataRowDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // No Id call is made here; the access levels are sent only as the accessLevelIDs
            // parameter. The fields are readonly, so one instance can be executed repeatedly.
            return QueryBuilder.Create(system.Uri)
                               .Endpoint("DoorsByAccessLevel")
                               .SessionKey(sessionKey)
                               .UrlParameter("accessLevelIDs", accessLevelIDs)
                               .UrlParameter("shortReturn", shortReturn)
                               .Get()
                               .ToQuery()
                               .SendAsync<ArrayOfSmartLinkDataRowDto>(cancellationToken);
        }
    }
}
