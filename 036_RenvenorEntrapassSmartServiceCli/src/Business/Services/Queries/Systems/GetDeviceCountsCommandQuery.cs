/*
 * Requests device totals and commissioning counts as a DeviceCountsDto through a GET on the
 * DeviceCounts endpoint, passing the session key as sdkey.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Systems
{
    public class GetDeviceCountsCommandQuery : ICommandQuery<DeviceCountsDto>
    {
        private readonly ISystemBase system;
        public GetDeviceCountsCommandQuery(ISystemBase system)
        {
            this.system = system;
        }

        public Task<DeviceCountsDto> ExecuteAsync(string sessionKey, CancellationToken cancellationToken)
        {
            // Only sdkey is added, with no Id or filter, unlike the camera queries, which attach
            // an Id.
            var query = QueryBuilder.Create(system.Uri).Endpoint("DeviceCounts").UrlParameter("sdkey", sessionKey).Get().ToQuery();
            return query.SendAsync<DeviceCountsDto>(cancellationToken);
        }
    }
}
