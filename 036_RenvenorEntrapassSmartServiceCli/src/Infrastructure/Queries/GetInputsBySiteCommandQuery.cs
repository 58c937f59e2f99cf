/*
 * Lists the inputs of one site by chaining Sites, the site id and Inputs, then sending a GET with
 * the session key and reading the reply as an ArrayOfLightComponentOfInputDto.
 */
using System.Threading;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetInputsBySiteCommandQuery : ICommandQuery<ArrayOfLightComponentOfInputDto>
    {
        /// <summary>
        /// Holds the site id, which must follow the Sites endpoint; that is why Id is called before
        /// the second Endpoint.
        /// </summary>
        private readonly int id;

        public GetInputsBySiteCommandQuery(int id)
        {
            this.id = id;
        }

        public Task<ArrayOfLightComponentOfInputDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                               .Endpoint("Sites")
                               .Id(id)
                               .Endpoint("Inputs")
                               .SessionKey(sessionKey)
                               .Get()
                               .ToQuery()
                               .SendAsync<ArrayOfLightComponentOfInputDto>(cancellationToken);
        }
    }
}
