/*
 * Sends a PUT to InputContinuousSupervision with the session key and the id as a URL parameter,
 * and reads the reply as a ServiceCommandResultDto.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class InputContinuousSupervisionCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        /// <summary>
        /// Unlike the other input queries, the id here is a string and goes in through UrlParameter
        /// rather than Id, and the Put carries no body.
        /// </summary>
        private readonly string id;

        public InputContinuousSupervisionCommandQuery(string id)
        {
            this.id = id;
        }

        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                               .Endpoint("InputContinuousSupervision")
                               .SessionKey(sessionKey)
                               .UrlParameter("id", id)
                               .Put()
                               .ToQuery()
                               .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }
    }
}
