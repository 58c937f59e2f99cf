/*
 * Queries component states filtered by type. ExecuteAsync sends a GET to ComponentsStatesByType
 * with the type and ids strings as URL parameters and reads the rows as
 * ArrayOfSmartLinkDataRowDto.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
	using System;
	using System.Threading;
	using System.Threading.Tasks;

	using static QueryBuilderExtensions;

    public class GetComponentsStatesByTypeCommandQuery : ICommandQuery<ArrayOfSmartLinkDataRowDto>
    {
        private readonly string type;

        private readonly string ids;
        public GetComponentsStatesByTypeCommandQuery(string type, string ids)
        {
            this.type = type;
            this.ids = ids;
        }

		public Task<ArrayOfSmartLinkDataRowDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
		{
			// Both strings come from the constructor and are sent in the order type, then ids, and
			// this method does not check their content.
			return QueryBuilder.Create(system.Uri).Endpoint("ComponentsStatesByType").SessionKey(sessionKey).UrlParameter("type",type).UrlParameter("ids",ids).Get()
                .ToQuery().SendAsync<ArrayOfSmartLinkDataRowDto>(cancellationToken);
		}
	}
}
