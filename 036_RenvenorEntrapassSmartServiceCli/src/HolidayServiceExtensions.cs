using Renvenor.Entrapass.SmartService.Client.Business.Models.Holidays;
using Renvenor.Entrapass.SmartService.Client.Business.Services;
using System.Collections.Generic;

namespace Renvenor.Entrapass.SmartService.Client
{
    /// <summary>
    /// Provides extensions methods for <see cref="IHolidayService"/>.
    /// </summary>
    public static class HolidayServiceExtensions
    {
        /// <summary>
        /// Retrieves the complete list of persisted Holiday objects contained in Entrapass DataBase.
        /// </summary>
        /// <param name="service">An object implementing <see cref="IHolidayService"/> interface.</param>
        /// <returns>An object enumeration containing the complete list of Holiday.</returns>
        public static IEnumerable<HolidayFieldModel> GetList(this IHolidayService service) => AsyncHelper.RunSync(() => service.GetListAsync());

        /// <summary>
        /// Get the specified holiday identifier.
        /// </summary>
        /// <param name="service">An object implementing <see cref="IHolidayService"/> interface.</param>
        /// <param name="holidayId">The holiday identifier to be retrieved.</param>
        public static HolidayModel Get(this IHolidayService service, int holidayId) => AsyncHelper.RunSync(() => service.GetAsync(holidayId));

        /// <summary>
        /// Adds the specified holiday to Entrapass DataBase.
        /// </summary>
        /// <param name="service">An object implementing <see cref="IHolidayService"/> interface.</param>
        /// <param name="holiday">Holiday to be added.</param>
        /// <param name="gatewayConnectionId"></param>
        public static bool Add(this IHolidayService service, HolidayModel holiday, int gatewayConnectionId = 0) => AsyncHelper.RunSync(() => service.AddAsync(holiday, gatewayConnectionId));

        /// <summary>
        /// Updates the specified holiday to Entrapass DataBase.
        /// </summary>
        /// <param name="service">An object implementing <see cref="IHolidayService"/> interface.</param>
        /// <param name="holiday">Holiday to be updated.</param>
        public static bool Update(this IHolidayService service, HolidayModel holiday) => AsyncHelper.RunSync(() => service.UpdateAsync(holiday));

        /// <summary>
        /// Deletes the specified holiday from Entrapass DataBase.
        /// </summary>
        /// <param name="service">An object implementing <see cref="IHolidayService"/> interface.</param>
        /// <param name="holidayId">The holiday (database) identifier to be deleted.</param>
        public static bool Delete(this IHolidayService service, int holidayId) => AsyncHelper.RunSync(() => service.DeleteAsync(holidayId));
    }
}
