/*
 * Lists the access levels under one site with a GET, and reads the reply as an
 * ArrayOfLightComponentOfAccessLevelDto.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries {
    public class GetAccessLevelsBySiteCommandQuery : ICommandQuery<ArrayOfLightComponentOfAccessLevelDto> {
        private readonly int id;

        public GetAccessLevelsBySiteCommandQuery(int id) {
            this.id = id;
        }

        public Task<ArrayOfLightComponentOfAccessLevelDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken) {
            // Id adds to the same Endpoints collection as Endpoint, so the site id sits between
            // the two names: id 3 gives Sites, 3, AccessLevels.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("Sites")
                .Id(this.id)
                .Endpoint("AccessLevels")
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<ArrayOfLightComponentOfAccessLevelDto>(cancellationToken);
        }
    }
}
