/*
 * Turns schedule create, clone, update, delete and lookup calls into REST commands and queries
 * executed against the configured API endpoint, returning each pending response to the caller
 * without inspecting it.
 */
using Indeed;
using System;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Client.Services.Commands.Schedules;
using Renvenor.Entrapass.Client.Services.Queries.Schedules;
using Renvenor.Entrapass.Configuration;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Rest;


namespace Renvenor.Entrapass.Client.Services
{
    /// <summary>
    /// Implements IScheduleService using Entrapass ApiServices over
    /// RESTful WebServices.
    /// </summary>
    public class ScheduleService : IScheduleService
    {
        private string apiEndpoint => ServerConfig.Get(ServerConfigKeys.EndPointServiceAddress);

        public IAsyncData<IRestResponse> AddSchedule(Guid sdKey, ScheduleDTO s)
        {
            var command = new AddScheduleRestCommand(sdKey, s);

            return command.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> CloneSchedule(Guid sdKey, ScheduleDTO s)
        {
            // Unlike the access level and holiday services, cloning here has its own
            // CloneScheduleRestCommand instead of reusing the add command.
            var command = new CloneScheduleRestCommand(sdKey, s);

            return command.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> DeleteSchedule(Guid sdKey, string scheduleId)
        {
            var command = new DeleteScheduleRestCommand(sdKey, scheduleId);
            return command.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> UpdateSchedule(Guid sdKey, ScheduleDTO s)
        {
            var command = new UpdateScheduleRestCommand(sdKey, s);
            return command.Execute(apiEndpoint);
        }
            
        /// <summary>
        /// Looks up by LightComponentOfScheduleDTO, as access levels do, rather than by a plain id.
        /// </summary>
        public IAsyncData<IRestResponse> GetScheduleById(Guid sdKey, LightComponentOfScheduleDTO lightComponentOfSchedule)
        {
            var query = new GetScheduleByIdRestQuery(sdKey, lightComponentOfSchedule);
            return query.Execute(apiEndpoint);
        }

        /// <summary>
        /// The false default applies only when callers use ScheduleService directly; calls through
        /// IScheduleService take the interface's own default, since C# binds optional values at the
        /// call site.
        /// </summary>
        public IAsyncData<IRestResponse> GetSchedulesForSite(Guid sdKey, string siteId, bool filterExtended = false)
        {
            var query = new GetSchedulesForSiteRestQuery(sdKey, siteId, filterExtended);
            return query.Execute(apiEndpoint);
        }
    }
}
