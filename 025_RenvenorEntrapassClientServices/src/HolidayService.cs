/*
 * Forwards holiday create, edit, clone, delete and read operations to REST commands and queries,
 * each executed against the configured API endpoint and returned to the caller as an unawaited
 * IAsyncData response.
 */
using Indeed;
using System;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Client.Services.Commands.Holidays;
using Renvenor.Entrapass.Client.Services.Queries.Holidays;
using Renvenor.Entrapass.Configuration;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services
{
    /// <summary>
    /// Implements IHolidayService using Entrapass ApiServices over
    /// RESTful WebServices.
    /// </summary>
    public class HolidayService : IHolidayService
    {
        private string apiEndpoint => ServerConfig.Get(ServerConfigKeys.EndPointServiceAddress);

        public IAsyncData<IRestResponse> AddHoliday(Guid sdKey, HolidayDTO h)
        {
            var command = new AddHolidayRestCommand(sdKey, h);

            return command.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> EditHoliday(Guid sdKey, HolidayDTO h)
        {
            var command = new EditHolidayRestCommand(sdKey, h);

            return command.Execute(apiEndpoint);
        }

        /// <summary>
        /// Reuses AddHolidayRestCommand, so a clone is sent exactly as an add of the given DTO
        /// would be.
        /// </summary>
        public IAsyncData<IRestResponse> CloneHoliday(Guid sdKey, HolidayDTO h)
        {
            var command = new AddHolidayRestCommand(sdKey, h);

            return command.Execute(apiEndpoint);
        }

        /// <summary>
        /// Deletes by id string alone; no DTO is needed to identify the holiday.
        /// </summary>
        public IAsyncData<IRestResponse> DeleteHoliday(Guid sdKey, string holidayId)
        {
            var command = new DeleteHolidayRestCommand(sdKey, holidayId);

            return command.Execute(apiEndpoint);
        }

        /// <summary>
        /// A new query is built on each call; nothing is cached between lookups.
        /// </summary>
        public IAsyncData<IRestResponse> GetHolidayById(Guid sdKey, string  holidayId)
        {
            var query = new GetHolidayByIdRestQuery(sdKey, holidayId);
            return query.Execute(apiEndpoint);
        }

        /// <summary>
        /// Takes only the session key; no site, id or filter is passed.
        /// </summary>
        public IAsyncData<IRestResponse> GetHolidayList(Guid sdKey)
        {
            var query = new GetHolidayListRestQuery(sdKey);

            return query.Execute(apiEndpoint);
        }
    }
}
