using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Holidays;

namespace Renvenor.Entrapass.Web.Business.Services
{
    /// <summary>
    /// Service for holiday communication with <see cref="ISmartServiceContext"/>
    /// </summary>
    public class HolidayService
    {
        /// <summary>
        /// Every member below is a one-line pass-through to context.Holiday.
        /// </summary>
        private readonly ISmartServiceContext context;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="context">Smart Service context</param>
        public HolidayService(ISmartServiceContext context)
        {
            // The context is stored as given, with no null check, so a null context fails only at
            // the first call.
            this.context = context;
        }

        /// <summary>
        /// Gets all holidays from <see cref="ISmartServiceContext"/>
        /// </summary>
        /// <param name="cancellationToken">Propagates notification that operations should be canceled</param>
        /// <returns>Returns list of all holidays</returns>
        public Task<IEnumerable<HolidayFieldModel>> GetHolidayListAsync(CancellationToken cancellationToken) => context.Holiday.GetListAsync(cancellationToken);

        /// <summary>
        /// Gets specific holiday from <paramref name="holidayId"/>
        /// </summary>
        /// <param name="holidayId">Id of holiday to get</param>
        /// <param name="cancellationToken">Propagates notification that operations should be canceled</param>
        /// <returns>Returns <see cref="HolidayModel"/> or null if holiday is not found</returns>
        public Task<HolidayModel> GetHolidayAsync(int holidayId, CancellationToken cancellationToken) => context.Holiday.GetAsync(holidayId, cancellationToken);

        /// <summary>
        /// Updates specific holiday trough <see cref="ISmartServiceContext"/>
        /// </summary>
        /// <param name="holiday">Modified holiday to update</param>
        /// <param name="cancellationToken">Propagates notification that operations should be canceled</param>
        /// <returns>Returns true if update is performed, false otherwise</returns>
        public Task<bool> UpdateAsync(HolidayModel holiday, CancellationToken cancellationToken) => context.Holiday.UpdateAsync(holiday, cancellationToken);

        /// <summary>
        /// Adds new holiday trough <see cref="ISmartServiceContext"/>
        /// </summary>
        /// <param name="holiday">New holiday added</param>
        /// <param name="gatewayConnectionId">Connected gateway id</param>
        /// <param name="cancellationToken">Propagates notification that operations should be canceled</param>
        /// <returns>Returns true if add is performed, false otherwise</returns>
        public Task<bool> AddAsync(HolidayModel holiday, CancellationToken cancellationToken,  int gatewayConnectionId = 0) => context.Holiday.AddAsync(holiday, gatewayConnectionId, cancellationToken);

        /// <summary>
        /// Deletes specific holiday trough <see cref="ISmartServiceContext"/>
        /// </summary>
        /// <param name="holidayId">Id of holiday to delete</param>
        /// <param name="cancellationToken">Propagates notification that operations should be canceled</param>
        /// <returns>Returns true if delete is performed, false otherwise</returns>
        public Task<bool> DeleteAsync(int holidayId, CancellationToken cancellationToken) => context.Holiday.DeleteAsync(holidayId, cancellationToken);
    }
}
