/*
 * Reads one holiday by id with a GET on Holidays followed by Id(id) and the session key, and
 * returns the reply as HolidayDto.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
	using System;
	using System.Threading;
	using System.Threading.Tasks;

	using static QueryBuilderExtensions;

    public class GetHolidayByIDCommandQuery : ICommandQuery<HolidayDto>
    {
        private readonly int id;

        /// <summary>
        /// The int id is stored as given, and no range check is made before it is sent.
        /// </summary>
        public GetHolidayByIDCommandQuery(int id)
        {
            this.id = id;
        }

		public Task<HolidayDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
		{
			return QueryBuilder.Create(system.Uri).Endpoint("Holidays").Id(id).SessionKey(sessionKey).Get()
                .ToQuery().SendAsync<HolidayDto>(cancellationToken);
		}
	}
}
