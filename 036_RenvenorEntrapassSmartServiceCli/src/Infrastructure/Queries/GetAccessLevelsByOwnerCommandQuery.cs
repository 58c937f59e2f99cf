/*
 * Lists the access levels under one owner with a GET, and reads the reply as an
 * ArrayOfLightComponentOfAccessLevelDto.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries {
    public class GetAccessLevelsByOwnerCommandQuery : ICommandQuery<ArrayOfLightComponentOfAccessLevelDto> {
        private readonly int id;

        public GetAccessLevelsByOwnerCommandQuery(int id) {
            this.id = id;
        }

        public Task<ArrayOfLightComponentOfAccessLevelDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken) {
            // Id adds to the same Endpoints collection as Endpoint, so the owner id sits between
            // the two names: id 7 gives Owners, 7, AccessLevels.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("Owners")
                .Id(this.id)
                .Endpoint("AccessLevels")
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<ArrayOfLightComponentOfAccessLevelDto>(cancellationToken);
        }
    }
}
