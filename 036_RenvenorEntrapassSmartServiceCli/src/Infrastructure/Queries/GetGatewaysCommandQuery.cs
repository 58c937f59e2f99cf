/*
 * Query with no parameters that lists gateways from the Gateways endpoint, reading the reply into
 * ArrayOfLightComponentOfGatewayDto.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    using System.Threading;
    using System.Threading.Tasks;
    public class GetGatewaysCommandQuery : ICommandQuery<ArrayOfLightComponentOfGatewayDto>
    {
        /// <inheritdoc/>
        public Task<ArrayOfLightComponentOfGatewayDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // The session key is the only value sent with the GET.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("Gateways")
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<ArrayOfLightComponentOfGatewayDto>(cancellationToken);
        }
    }
}
