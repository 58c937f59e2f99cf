/*
 * Fetches a response as a raw Stream. Unlike the other queries here, the chain makes no Endpoint
 * call, so the GET uses only what QueryBuilder builds from system.Uri and the session key.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
	using System;
	using System.IO;
	using System.Threading;
	using System.Threading.Tasks;

	using static QueryBuilderExtensions;

    public class GetFlashPolicyCommandQuery : ICommandQuery<Stream>
    {
        public GetFlashPolicyCommandQuery()
        {
        }

		public Task<Stream> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
		{
			return QueryBuilder.Create(system.Uri).SessionKey(sessionKey).Get()
                .ToQuery().SendAsync<Stream>(cancellationToken);
		}
	}
}
