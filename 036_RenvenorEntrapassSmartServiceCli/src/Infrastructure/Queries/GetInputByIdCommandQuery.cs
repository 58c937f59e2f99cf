/*
 * Fetches one input by its numeric id: it builds a GET on the Inputs endpoint with that id and the
 * session key and reads the reply as an InputDto.
 */
using System.Threading;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetInputByIdCommandQuery : ICommandQuery<InputDto>
    {
        private readonly int id;

        public GetInputByIdCommandQuery(int id)
        {
            this.id = id;
        }

        public Task<InputDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // This is the same chain as the delete query except for Get, so only the verb
            // separates reading an input from removing it.
            return QueryBuilder.Create(system.Uri)
                               .Endpoint("Inputs")
                               .Id(id)
                               .SessionKey(sessionKey)
                               .Get()
                               .ToQuery()
                               .SendAsync<InputDto>(cancellationToken);
        }
    }
}
