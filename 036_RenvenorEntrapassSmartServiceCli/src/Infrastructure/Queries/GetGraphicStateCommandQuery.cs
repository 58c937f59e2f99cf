/*
 * Reads state rows for one graphic with a GET on GraphicsStates, using Id(id) plus statusID as a
 * URL parameter, and reads the reply as ArrayOfSmartLinkDataRowDto.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
	using System;
	using System.Threading;
	using System.Threading.Tasks;

	using static QueryBuilderExtensions;

    public class GetGraphicStateCommandQuery : ICommandQuery<ArrayOfSmartLinkDataRowDto>
    {
        private readonly int id;

        private readonly string statusID;

        public GetGraphicStateCommandQuery(int id, string statusID)
        {
            this.id = id;
            this.statusID = statusID;
        }

		public Task<ArrayOfSmartLinkDataRowDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
		{
			// The endpoint is GraphicsStates, with Graphics in the plural. The id is added through
			// Id before the statusID URL parameter.
			return QueryBuilder.Create(system.Uri).Endpoint("GraphicsStates").Id(id).SessionKey(sessionKey).UrlParameter("statusID",statusID).Get()
                .ToQuery().SendAsync<ArrayOfSmartLinkDataRowDto>(cancellationToken);
		}
	}
}
