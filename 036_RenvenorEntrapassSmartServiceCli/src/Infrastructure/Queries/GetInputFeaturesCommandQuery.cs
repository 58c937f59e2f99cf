/*
 * Reads the features of one input: a GET to the InputsFeatures endpoint carries the input id and
 * session key and is answered as an InputFeaturesDto.
 */
using System.Threading;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetInputFeaturesCommandQuery : ICommandQuery<InputFeaturesDto>
    {
        private readonly int id;

        public GetInputFeaturesCommandQuery(int id)
        {
            this.id = id;
        }

        public Task<InputFeaturesDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // The endpoint name differs from the Inputs queries and the reply type is
            // InputFeaturesDto rather than InputDto, but the Id and SessionKey steps are the same.
            return QueryBuilder.Create(system.Uri)
                               .Endpoint("InputsFeatures")
                               .Id(id)
                               .SessionKey(sessionKey)
                               .Get()
                               .ToQuery()
                               .SendAsync<InputFeaturesDto>(cancellationToken);
        }
    }
}
