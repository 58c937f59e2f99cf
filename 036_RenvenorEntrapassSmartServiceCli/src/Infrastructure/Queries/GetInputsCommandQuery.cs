/*
 * Lists inputs without any scoping: a GET on the Inputs endpoint with no id, read as the same
 * array DTO that the controller, owner and site queries return.
 */
using System.Threading;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetInputsCommandQuery : ICommandQuery<ArrayOfLightComponentOfInputDto>
    {
        /// <summary>
        /// The constructor takes no arguments and the class holds no state, so one instance can be
        /// reused; the only per-call data is the system and session key passed to ExecuteAsync.
        /// </summary>
        public GetInputsCommandQuery()
        {
        }

        public Task<ArrayOfLightComponentOfInputDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                               .Endpoint("Inputs")
                               .SessionKey(sessionKey)
                               .Get()
                               .ToQuery()
                               .SendAsync<ArrayOfLightComponentOfInputDto>(cancellationToken);
        }
    }
}
