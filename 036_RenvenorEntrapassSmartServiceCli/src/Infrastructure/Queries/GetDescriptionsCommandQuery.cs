/*
 * Requests description rows for a set of IDs with a GET on Descriptions, sending the IDs string as
 * the single URL parameter and reading the reply as ArrayOfSmartLinkDataRowDto.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
	using System;
	using System.Threading;
	using System.Threading.Tasks;

	using static QueryBuilderExtensions;

    public class GetDescriptionsCommandQuery : ICommandQuery<ArrayOfSmartLinkDataRowDto>
    {
        /// <summary>
        /// The field has the same name as the constructor parameter, so the constructor needs the
        /// this. prefix to assign it.
        /// </summary>
        private readonly string IDs;

        public GetDescriptionsCommandQuery(string IDs)
        {
            this.IDs = IDs;
        }

		public Task<ArrayOfSmartLinkDataRowDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
		{
			return QueryBuilder.Create(system.Uri).Endpoint("Descriptions").SessionKey(sessionKey).UrlParameter("IDs",IDs).Get()
                .ToQuery().SendAsync<ArrayOfSmartLinkDataRowDto>(cancellationToken);
		}
	}
}
