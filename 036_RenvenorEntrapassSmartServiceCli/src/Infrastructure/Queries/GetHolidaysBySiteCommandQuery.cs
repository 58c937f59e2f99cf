/*
 * Lists the holidays of one site: the builder chain names Sites, the site id, then Holidays, and
 * sends a Get with the session key, yielding an ArrayOfLightComponentOfHolidayDto.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetHolidaysBySiteCommandQuery : ICommandQuery<ArrayOfLightComponentOfHolidayDto>
    {
        /// <summary>
        /// The site whose holidays are requested, set once by the constructor.
        /// </summary>
        private readonly int siteID;

        public GetHolidaysBySiteCommandQuery(int siteID)
        {
            this.siteID = siteID;
        }

        public Task<ArrayOfLightComponentOfHolidayDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder
                .Create(system.Uri)
                .Endpoint("Sites")
                .Id(siteID)
                .Endpoint("Holidays")
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<ArrayOfLightComponentOfHolidayDto>(cancellationToken);
        }
    }
}
