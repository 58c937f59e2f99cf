/*
 * Sends the ControllerHardReset command for one controller. The constructor's id is attached as
 * the "id" URL parameter of a PUT, and the reply is read into a ServiceCommandResultDto.
 */
using System.Threading.Tasks;
using System.Threading;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class ControllerHardResetCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        /// <summary>
        /// Stored as a string; this class does not validate it.
        /// </summary>
        private readonly string id;

        public ControllerHardResetCommandQuery(string id)
        {
            this.id = id;
        }

        public Task<ServiceCommandResultDto> ExecuteAsync(
            ISystemBase system,
            string sessionKey,
            CancellationToken cancellationToken)
        {
            // Returns the builder's task directly without awaiting, so an exception raised while
            // building the query is thrown to the caller synchronously.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("ControllerHardReset")
                .SessionKey(sessionKey)
                .UrlParameter("id", id)
                .Put()
                .ToQuery()
                .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }
    }
}
