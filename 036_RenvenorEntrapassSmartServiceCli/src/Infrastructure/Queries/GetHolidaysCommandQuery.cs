/*
 * Fetches the full holiday list. ExecuteAsync builds a request on the "Holidays" endpoint of the
 * system's base URI with only the session key, ends the chain with Get(), and returns the
 * SendAsync task without awaiting it.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    using System.Threading;
    using System.Threading.Tasks;

    public class GetHolidaysCommandQuery : ICommandQuery<ArrayOfLightComponentOfHolidayDto>
    {

        /// <summary>
        /// Holds no state, so one instance can run against any system and session.
        /// </summary>
        public GetHolidaysCommandQuery()
        {
        }

        public Task<ArrayOfLightComponentOfHolidayDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            var queryBuilder = QueryBuilder.Create(system.Uri)
                                           .Endpoint("Holidays")
                                           .SessionKey(sessionKey)
                                           .Get();

            return queryBuilder.ToQuery().SendAsync<ArrayOfLightComponentOfHolidayDto>(cancellationToken);
        }
    }
}
