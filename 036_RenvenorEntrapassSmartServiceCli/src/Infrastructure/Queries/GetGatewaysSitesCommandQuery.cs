/*
 * Query with no parameters that lists gateway sites from the GatewaysSites endpoint, reading the
 * reply into ArrayOfLightComponentOfGatewaySiteDto.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    using System.Threading;
    using System.Threading.Tasks;
    public class GetGatewaysSitesCommandQuery : ICommandQuery<ArrayOfLightComponentOfGatewaySiteDto>
    {
        /// <inheritdoc/>
        public Task<ArrayOfLightComponentOfGatewaySiteDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // The session key is the only value sent with the GET.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("GatewaysSites")
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<ArrayOfLightComponentOfGatewaySiteDto>(cancellationToken);
        }
    }
}
