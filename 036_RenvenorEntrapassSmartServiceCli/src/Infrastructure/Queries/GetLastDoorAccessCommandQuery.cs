/*
 * Fetches LastDoorAccess rows as an ArrayOfSmartLinkDataRowDto for the id and accessType given at
 * construction.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetLastDoorAccessCommandQuery : ICommandQuery<ArrayOfSmartLinkDataRowDto>
    {
        private readonly int id;
        private readonly string accessType;

        public GetLastDoorAccessCommandQuery(int id, string accessType)
        {
            this.id = id;
            this.accessType = accessType;
        }

        public Task<ArrayOfSmartLinkDataRowDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // Unlike the queries that call Id, this one sends the id as a URL parameter named id,
            // next to accessType, so UrlParameter here takes an int as well as a string.
            return QueryBuilder.Create(system.Uri)
                               .Endpoint("LastDoorAccess")
                               .SessionKey(sessionKey)
                               .UrlParameter("id", id)
                               .UrlParameter("accessType", accessType)
                               .Get()
                               .ToQuery()
                               .SendAsync<ArrayOfSmartLinkDataRowDto>(cancellationToken);
        }
    }
}
