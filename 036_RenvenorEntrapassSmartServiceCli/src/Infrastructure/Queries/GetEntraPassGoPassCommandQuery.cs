/*
 * Requests EntraPassGo pass information for a user with a GET on EntraPassGoPass, sending
 * entraPassGoUser and entraPassGoKey as URL parameters and reading the reply as
 * EntraPassGoPassInfoDto.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
	using System;
	using System.Threading;
	using System.Threading.Tasks;

	using static QueryBuilderExtensions;

    public class GetEntraPassGoPassCommandQuery : ICommandQuery<EntraPassGoPassInfoDto>
    {
        private readonly string entraPassGoUser;

        private readonly string entraPassGoKey;

        public GetEntraPassGoPassCommandQuery(string entraPassGoUser, string entraPassGoKey)
        {
            this.entraPassGoUser = entraPassGoUser;
            this.entraPassGoKey = entraPassGoKey;
        }

		public Task<EntraPassGoPassInfoDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
		{
			// Both values from the constructor are sent as URL parameters, user first and key
			// second, and this method does not check either of them.
			return QueryBuilder.Create(system.Uri).Endpoint("EntraPassGoPass").SessionKey(sessionKey).UrlParameter("entraPassGoUser",entraPassGoUser).UrlParameter("entraPassGoKey",entraPassGoKey).Get()
                .ToQuery().SendAsync<EntraPassGoPassInfoDto>(cancellationToken);
		}
	}
}
