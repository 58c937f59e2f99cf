/*
 * Reads the full status of one component with a GET on ComponentFullStatus followed by Id(id) and
 * the session key, and reads the reply as ComponentFullStatusDto.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
	using System;
	using System.Threading;
	using System.Threading.Tasks;

	using static QueryBuilderExtensions;

    public class GetFullStatusCommandQuery : ICommandQuery<ComponentFullStatusDto>
    {
        private readonly int id;

        /// <summary>
        /// The id is an int kept in a readonly field, so an instance always asks for the same
        /// component.
        /// </summary>
        public GetFullStatusCommandQuery(int id)
        {
            this.id = id;
        }

		public Task<ComponentFullStatusDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
		{
			return QueryBuilder.Create(system.Uri).Endpoint("ComponentFullStatus").Id(id).SessionKey(sessionKey).Get()
                .ToQuery().SendAsync<ComponentFullStatusDto>(cancellationToken);
		}
	}
}
