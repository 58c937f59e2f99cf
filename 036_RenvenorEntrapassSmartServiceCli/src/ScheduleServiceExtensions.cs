/*
 * Exposes blocking versions of the schedule service calls for listing, reading, adding and
 * deleting schedules. Each method wraps its async call in a lambda, returns what
 * AsyncHelper.RunSync yields, and keeps no state, so the calls are independent of one another.
 */
namespace Renvenor.Entrapass.SmartService.Client
{
    using System.Collections.Generic;
    using Business.Models.Schedules;
    using Business.Services;

    public static class ScheduleServiceExtensions
    {
        public static IEnumerable<ScheduleFieldModel> GetListByOwner(this IScheduleService service,
            int parentId,
            ScheduleExtraFieldType extraFields)
        {
            return AsyncHelper.RunSync(() => service.GetListByOwnerAsync(parentId, extraFields));
        }

        /// <summary>
        /// Unlike GetListByOwner, only ownerId is required here. includeUndefined defaults to false
        /// and extra fields default to Standard.
        /// </summary>
        public static IEnumerable<ScheduleFieldModel> GetListOwner(this IScheduleService service,
            int ownerId,
            bool includeUndefined = false,
            ScheduleExtraFieldType extraFields = ScheduleExtraFieldType.Standard)
        {
            return AsyncHelper.RunSync(() => service.GetListOwnerAsync(ownerId,includeUndefined,extraFields));
        }

        public static ScheduleModel Get(this IScheduleService service,
            int scheduleId)
        {
            return AsyncHelper.RunSync(() => service.GetAsync(scheduleId));
        }

        public static bool Add(this IScheduleService service,
            ScheduleModel scheduleModel,
            int? parentId = null)
        {
            // parentId is optional and is forwarded as null when omitted.
            return AsyncHelper.RunSync(() => service.AddAsync(scheduleModel, parentId));
        }

        public static bool Delete(this IScheduleService service,
            int scheduleId)
        {
            return AsyncHelper.RunSync(() => service.DeleteAsync(scheduleId));
        }
    }
}
