/*
 * Fetches the CardDoorAccess rows for one id as an ArrayOfSmartLinkDataRowDto. The id and the
 * includeAllDoors flag are fixed at construction and are sent with the caller's session key each
 * time ExecuteAsync runs.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetDoorAccessCommandQuery : ICommandQuery<ArrayOfSmartLinkDataRowDto>
    {
        private readonly int id;
        /// <summary>
        /// This is kept as a string and passed to UrlParameter unchanged, so the caller decides its
        /// exact text.
        /// </summary>
        private readonly string includeAllDoors;

        public GetDoorAccessCommandQuery(int id, string includeAllDoors)
        {
            this.id = id;
            this.includeAllDoors = includeAllDoors;
        }

        public Task<ArrayOfSmartLinkDataRowDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                               .Endpoint("CardDoorAccess")
                               .Id(id)
                               .SessionKey(sessionKey)
                               .UrlParameter("includeAllDoors", includeAllDoors)
                               .Get()
                               .ToQuery()
                               .SendAsync<ArrayOfSmartLinkDataRowDto>(cancellationToken);
        }
    }
}
