/*
 * Requests the holidays under one owner entry: ExecuteAsync gives the builder the "Owners"
 * endpoint, the stored site ID and then the "Holidays" endpoint, adds the session key, and returns
 * the SendAsync task without awaiting it.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetHolidaysByOwnerCommandQuery : ICommandQuery<ArrayOfLightComponentOfHolidayDto>
    {
        private readonly int siteID;
        public GetHolidaysByOwnerCommandQuery(int siteID)
        {
            this.siteID = siteID;
        }

        public Task<ArrayOfLightComponentOfHolidayDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // Id(siteID) comes between the two Endpoint calls, and that order must be kept. A null
            // system throws NullReferenceException at system.Uri right away, before any task
            // exists.
            var queryBuilder = QueryBuilder.Create(system.Uri)
                                           .Endpoint("Owners")
                                           .Id(siteID)
                                           .Endpoint("Holidays")
                                           .SessionKey(sessionKey)
                                           .Get();

            return queryBuilder.ToQuery().SendAsync<ArrayOfLightComponentOfHolidayDto>(cancellationToken);
        }
    }
}
