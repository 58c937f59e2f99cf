/*
 * Declares schedule operations: add, clone, update and delete using a ScheduleDTO or a string id,
 * plus two reads.
 */
using System;
using Indeed;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Business.ServiceContracts
{
    public interface IScheduleService
    {
        IAsyncData<IRestResponse> AddSchedule(Guid sdKey, ScheduleDTO s);

        IAsyncData<IRestResponse> CloneSchedule(Guid sdKey, ScheduleDTO s);

        IAsyncData<IRestResponse> DeleteSchedule(Guid sdKey, string scheduleId);

        IAsyncData<IRestResponse> UpdateSchedule(Guid sdKey, ScheduleDTO s);

        /// <summary>
        /// The single-schedule read takes a LightComponentOfScheduleDTO rather than an id string.
        /// </summary>
        IAsyncData<IRestResponse> GetScheduleById(Guid sdKey, LightComponentOfScheduleDTO lightComponentOfSchedule);

        /// <summary>
        /// filterExtended defaults to false, so callers that omit it pass false.
        /// </summary>
        IAsyncData<IRestResponse> GetSchedulesForSite(Guid sdKey, string siteId, bool filterExtended = false);
    }
}
