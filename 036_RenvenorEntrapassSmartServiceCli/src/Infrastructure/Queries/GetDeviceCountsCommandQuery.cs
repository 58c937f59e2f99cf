/*
 * Reads device counts with a GET on the DeviceCounts endpoint that carries only the session key,
 * and returns the deserialized DeviceCountsDto through the SendAsync task.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
	using System;
	using System.Threading;
	using System.Threading.Tasks;

	using static QueryBuilderExtensions;

    public class GetDeviceCountsCommandQuery : ICommandQuery<DeviceCountsDto>
    {
        public GetDeviceCountsCommandQuery()
        {
        }

		public Task<DeviceCountsDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
		{
			return QueryBuilder.Create(system.Uri).Endpoint("DeviceCounts").SessionKey(sessionKey).Get()
                .ToQuery().SendAsync<DeviceCountsDto>(cancellationToken);
		}
	}
}
