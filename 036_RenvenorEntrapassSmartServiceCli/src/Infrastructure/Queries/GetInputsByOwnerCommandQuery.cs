/*
 * Lists the inputs linked to one owner. It uses the same endpoint, id, Inputs chain as the
 * controller and site queries, with a GET and the session key, and reads the reply as an
 * ArrayOfLightComponentOfInputDto.
 */
using System.Threading;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetInputsByOwnerCommandQuery : ICommandQuery<ArrayOfLightComponentOfInputDto>
    {
        /// <summary>
        /// This is the owner id, not an input id, which is why it is placed right after the Owners
        /// endpoint in the chain.
        /// </summary>
        private readonly int id;

        public GetInputsByOwnerCommandQuery(int id)
        {
            this.id = id;
        }

        public Task<ArrayOfLightComponentOfInputDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                               .Endpoint("Owners")
                               .Id(id)
                               .Endpoint("Inputs")
                               .SessionKey(sessionKey)
                               .Get()
                               .ToQuery()
                               .SendAsync<ArrayOfLightComponentOfInputDto>(cancellationToken);
        }
    }
}
