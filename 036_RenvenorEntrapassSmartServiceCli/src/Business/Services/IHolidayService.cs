/*
 * Async contract for holidays: list them as HolidayFieldModel items, or fetch, add, update or
 * delete one HolidayModel by integer id. Add, update and delete report a bool.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Holidays;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services
{
    public interface IHolidayService
    {
        Task<IEnumerable<HolidayFieldModel>> GetListAsync(CancellationToken cancellationToken = default(CancellationToken));

        Task<HolidayModel> GetAsync(int holidayId, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// gatewayConnectionId is 0 when a caller omits it.
        /// </summary>
        Task<bool> AddAsync(HolidayModel holiday, int gatewayConnectionId = 0, CancellationToken cancellationToken = default(CancellationToken));

        Task<bool> UpdateAsync(HolidayModel holiday, CancellationToken cancellationToken = default(CancellationToken));

        Task<bool> DeleteAsync(int holidayId, CancellationToken cancellationToken = default(CancellationToken));
    }
}
