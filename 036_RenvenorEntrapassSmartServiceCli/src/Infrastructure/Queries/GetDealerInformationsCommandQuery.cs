/*
 * Fetches dealer information with a GET on DealerInformations that passes only the session key,
 * and returns the reply as DealerInformationsDto; the constructor takes nothing and no fields are
 * kept.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
	using System;
	using System.Threading;
	using System.Threading.Tasks;

	using static QueryBuilderExtensions;

    public class GetDealerInformationsCommandQuery : ICommandQuery<DealerInformationsDto>
    {
        public GetDealerInformationsCommandQuery()
        {
        }

		public Task<DealerInformationsDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
		{
			return QueryBuilder.Create(system.Uri).Endpoint("DealerInformations").SessionKey(sessionKey).Get()
                .ToQuery().SendAsync<DealerInformationsDto>(cancellationToken);
		}
	}
}
