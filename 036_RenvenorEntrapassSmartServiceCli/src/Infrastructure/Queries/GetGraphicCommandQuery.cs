/*
 * Reads one graphic with a GET on Graphics followed by Id(id) and the session key, and
 * deserializes the reply as GraphicDto from the imported Dtos namespace.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
	using System;
	using System.Threading;
	using System.Threading.Tasks;
	using Renvenor.Entrapass.SmartService.Client.Dtos;

	using static QueryBuilderExtensions;

    public class GetGraphicCommandQuery : ICommandQuery<GraphicDto>
    {
        private readonly int id;

        /// <summary>
        /// The id is fixed when the instance is built, so each graphic needs a new instance.
        /// </summary>
        public GetGraphicCommandQuery(int id)
        {
            this.id = id;
        }

		public Task<GraphicDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
		{
			return QueryBuilder.Create(system.Uri).Endpoint("Graphics").Id(id).SessionKey(sessionKey).Get()
                .ToQuery().SendAsync<GraphicDto>(cancellationToken);
		}
	}
}
