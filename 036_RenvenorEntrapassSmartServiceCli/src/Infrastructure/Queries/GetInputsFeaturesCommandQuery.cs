/*
 * Reads features for inputs as a whole: a GET on InputsFeatures with only the session key and no
 * id, answered as an InputsFeaturesDto.
 */
using System.Threading;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetInputsFeaturesCommandQuery : ICommandQuery<InputsFeaturesDto>
    {
        public GetInputsFeaturesCommandQuery()
        {
        }

        public Task<InputsFeaturesDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // There is no Id call, which is what separates this from GetInputFeaturesCommandQuery;
            // that query targets one input and expects an InputFeaturesDto.
            return QueryBuilder.Create(system.Uri)
                               .Endpoint("InputsFeatures")
                               .SessionKey(sessionKey)
                               .Get()
                               .ToQuery()
                               .SendAsync<InputsFeaturesDto>(cancellationToken);
        }
    }
}
