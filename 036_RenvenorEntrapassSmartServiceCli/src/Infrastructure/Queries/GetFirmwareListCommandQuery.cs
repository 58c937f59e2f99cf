/*
 * Lists firmwares with a GET on the Firmwares endpoint that sends only the session key, and
 * returns the reply deserialized as FirmwaresDto; the query has no fields and no constructor
 * arguments.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
	using System;
	using System.Threading;
	using System.Threading.Tasks;

	using static QueryBuilderExtensions;

    public class GetFirmwareListCommandQuery : ICommandQuery<FirmwaresDto>
    {
        public GetFirmwareListCommandQuery()
        {
        }

		public Task<FirmwaresDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
		{
			return QueryBuilder.Create(system.Uri).Endpoint("Firmwares").SessionKey(sessionKey).Get()
                .ToQuery().SendAsync<FirmwaresDto>(cancellationToken);
		}
	}
}
