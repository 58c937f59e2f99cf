/*
 * Requests archival data rows for a session. ExecuteAsync sends a GET to the ArchivalData endpoint
 * with archivalCount and archivalIDs as URL parameters and reads the reply as
 * ArrayOfSmartLinkDataRowDto.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
	using System;
	using System.Threading;
	using System.Threading.Tasks;

	using static QueryBuilderExtensions;

    public class GetArchivalDataCommandQuery : ICommandQuery<ArrayOfSmartLinkDataRowDto>
    {
        private readonly int archivalCount;

        private readonly string archivalIDs;
        public GetArchivalDataCommandQuery(int archivalCount, string archivalIDs)
        {
            this.archivalCount = archivalCount;
            this.archivalIDs = archivalIDs;
        }

		public Task<ArrayOfSmartLinkDataRowDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
		{
			// The constructor's values sit in readonly fields, so an instance always sends the
			// same parameters, and archivalIDs is passed exactly as given.
			return QueryBuilder.Create(system.Uri).Endpoint("ArchivalData").SessionKey(sessionKey).UrlParameter("archivalCount",archivalCount).UrlParameter("archivalIDs",archivalIDs).Get()
                .ToQuery().SendAsync<ArrayOfSmartLinkDataRowDto>(cancellationToken);
		}
	}
}
