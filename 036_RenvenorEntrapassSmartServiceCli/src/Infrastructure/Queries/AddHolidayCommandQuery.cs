/*
 * Posts a HolidayDto to the Holidays endpoint under the given id and session key and returns a
 * task for the IntResult reply. The chain follows the other Add queries: Create, Endpoint, Id,
 * SessionKey, body, ToQuery, SendAsync.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class AddHolidayCommandQuery : ICommandQuery<IntResult>
    {
        private readonly string id;
        private readonly HolidayDto holiday;

        public AddHolidayCommandQuery(string id, HolidayDto holiday)
        {
            this.id = id;
            this.holiday = holiday;
        }
        public Task<IntResult> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder
                .Create(system.Uri)
                .Endpoint("Holidays")
                .Id(id)
                .SessionKey(sessionKey)
                .PostXml(holiday)
                .ToQuery()
                .SendAsync<IntResult>(cancellationToken);
        }
    }
}
