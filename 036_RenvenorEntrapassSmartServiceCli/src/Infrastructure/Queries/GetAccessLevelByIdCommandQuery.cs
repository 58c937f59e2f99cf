/*
 * Reads one access level by sending GET to the AccessLevels and id path segments with the session
 * key, and reads the reply as an AccessLevelDto.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries {
    public class GetAccessLevelByIdCommandQuery : ICommandQuery<AccessLevelDto> {
        private readonly int id;

        public GetAccessLevelByIdCommandQuery(int id) {
            this.id = id;

        }

        /// <summary>
        /// No body is attached, because Get only sets the method.
        /// </summary>
        public Task<AccessLevelDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken) {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("AccessLevels")
                .Id(this.id)
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<AccessLevelDto>(cancellationToken);
        }
    }
}
