/*
 * Lists the inputs under one controller. The request chains the Controllers endpoint, the
 * controller id and then the Inputs endpoint, sends a GET with the session key, and reads the
 * reply as the array DTO of light input components.
 */
using System.Threading;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetInputsByControllerCommandQuery : ICommandQuery<ArrayOfLightComponentOfInputDto>
    {
        private readonly int controllerID;

        public GetInputsByControllerCommandQuery(int controllerID)
        {
            this.controllerID = controllerID;
        }

        public Task<ArrayOfLightComponentOfInputDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // Id sits between the two Endpoint calls so that the number follows Controllers, not
            // Inputs; moving it would tie the id to a different segment.
            return QueryBuilder.Create(system.Uri)
                               .Endpoint("Controllers")
                               .Id(controllerID)
                               .Endpoint("Inputs")
                               .SessionKey(sessionKey)
                               .Get()
                               .ToQuery()
                               .SendAsync<ArrayOfLightComponentOfInputDto>(cancellationToken);
        }
    }
}
