/*
 * Requests the serial device list for one gateway. It issues a GET on SerialDevices with the
 * session key and a gatewayID URL parameter. The response is typed as StringResult rather than as
 * a structured DTO.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Dtos;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetSerialDeviceListCommandQuery : ICommandQuery<StringResult>
    {
        private readonly int gatewayID;

        public GetSerialDeviceListCommandQuery(int gatewayID)
        {
            this.gatewayID = gatewayID;
        }

        public Task<StringResult> ExecuteAsync(ISystemBase system, string sessionKey,
            CancellationToken cancellationToken)
        {
            // Here the integer goes in as a query parameter, not through Id(), so the endpoint
            // path stays just SerialDevices.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("SerialDevices")
                .SessionKey(sessionKey)
                .UrlParameter("gatewayID", gatewayID)
                .Get()
                .ToQuery()
                .SendAsync<StringResult>(cancellationToken);
        }
    }
}
