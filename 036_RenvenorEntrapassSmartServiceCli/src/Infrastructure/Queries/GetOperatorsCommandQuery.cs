/*
 * Lists operators in light form with a GET on Operators that carries only the session key. Each
 * item in the reply holds an id, a description, a component type and extended fields.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetOperatorsCommandQuery : ICommandQuery<ArrayOfLightComponentOfOperatorDto>
    {
        /// <summary>
        /// Takes no arguments, so the request depends only on the system and the session key.
        /// </summary>
        public GetOperatorsCommandQuery()
        {
        }

        public Task<ArrayOfLightComponentOfOperatorDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("Operators")                
                .SessionKey(sessionKey)                
                .Get()
                .ToQuery()
                .SendAsync<ArrayOfLightComponentOfOperatorDto>(cancellationToken);
        }
    }
}
