/*
 * Deletes one access level by sending DELETE to the AccessLevels and id path segments with the
 * session key, and reads the reply as a ServiceCommandResultDto.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries {
    public class DeleteAccessLevelCommandQuery : ICommandQuery<ServiceCommandResultDto> {
        /// <summary>
        /// The Id overload turns this int into text with the invariant culture, so 42 always
        /// becomes "42".
        /// </summary>
        private readonly int id;
        public DeleteAccessLevelCommandQuery(int id) {
            this.id = id;
        }

        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken) {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("AccessLevels")
                .Id(this.id)
                .SessionKey(sessionKey)
                .Delete()
                .ToQuery()
                .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }
    }
}
