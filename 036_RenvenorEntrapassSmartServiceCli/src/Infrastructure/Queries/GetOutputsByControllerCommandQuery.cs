/*
 * Fetches the outputs of one controller with a GET that chains the Controllers endpoint, the
 * controller id through Id(), then Outputs, and reads the reply as
 * ArrayOfLightComponentOfOutputDto.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetOutputsByControllerCommandQuery : ICommandQuery<ArrayOfLightComponentOfOutputDto>
    {
        /// <summary>
        /// The controller id is an int, so it can never be null, and it is placed through Id()
        /// between the two Endpoint() calls rather than as a URL parameter.
        /// </summary>
        private readonly int controllerID;

        public GetOutputsByControllerCommandQuery(int controllerID)
        {
            this.controllerID = controllerID;
        }

        public Task<ArrayOfLightComponentOfOutputDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri).Endpoint("Controllers").Id(controllerID).Endpoint("Outputs").SessionKey(sessionKey).Get().ToQuery().SendAsync<ArrayOfLightComponentOfOutputDto>(cancellationToken);
        }
    }
}
