/*
 * Lists the controllers under one gateway or site. It sends a GET whose path is built as
 * "GatewaysSites", then the id, then "Controllers". The reply is read as an
 * ArrayOfLightComponentOfControllerDto.
 */
using System.Threading.Tasks;
using System.Threading;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetControllersByGatewayOrSiteCommandQuery : ICommandQuery<ArrayOfLightComponentOfControllerDto>
    {
        /// <summary>
        /// Used as a path segment, not as a URL parameter.
        /// </summary>
        private readonly int gatewaySiteID;

        public GetControllersByGatewayOrSiteCommandQuery(int gatewaySiteID)
        {
            this.gatewaySiteID = gatewaySiteID;
        }

        public Task<ArrayOfLightComponentOfControllerDto> ExecuteAsync(
            ISystemBase system,
            string sessionKey,
            CancellationToken cancellationToken)
        {
            // The chain order builds the path, so moving Id after the second Endpoint call would
            // place the id at the end instead.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("GatewaysSites").Id(gatewaySiteID).Endpoint("Controllers")
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<ArrayOfLightComponentOfControllerDto>(cancellationToken);
        }
    }
}
