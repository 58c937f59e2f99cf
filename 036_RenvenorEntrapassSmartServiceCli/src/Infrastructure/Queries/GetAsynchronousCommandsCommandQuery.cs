/*
 * Lists asynchronous command information with a GET on AsyncCommandInfos that carries only the
 * session key and reads the reply as AsyncCommandInfosDto.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
	using System;
	using System.Threading;
	using System.Threading.Tasks;

	using static QueryBuilderExtensions;

    public class GetAsynchronousCommandsCommandQuery : ICommandQuery<AsyncCommandInfosDto>
    {
        public GetAsynchronousCommandsCommandQuery()
        {
        }

		public Task<AsyncCommandInfosDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
		{
			// The cancellation token goes straight to SendAsync, and because the query holds no
			// fields, one instance can be reused.
			return QueryBuilder.Create(system.Uri).Endpoint("AsyncCommandInfos").SessionKey(sessionKey).Get()
                .ToQuery().SendAsync<AsyncCommandInfosDto>(cancellationToken);
		}
	}
}
