/*
 * Contract for two kinds of email notification: ordinary ones, sent as EmailNotificationDTO, and
 * scheduled ones, sent as ScheduleEmailNotificationDTO. Each kind has list, add, edit and delete
 * calls.
 */
using System;
using Indeed;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Business.ServiceContracts
{
    public interface IEmailNotificationService
    {
        IAsyncData<IRestResponse> GetListOfEmailNotifications(Guid sdKey);

        IAsyncData<IRestResponse> GetScheduleEmailNotification(Guid sdKey);

        /// <summary>
        /// Checks for an existing notification by its id.
        /// </summary>
        IAsyncData<IRestResponse> FindIfEmailNotificationExists(Guid sdKey, string emailNotificationId);

        IAsyncData<IRestResponse> AddEmailNotification(Guid sdKey, EmailNotificationDTO en);

        IAsyncData<IRestResponse> EditEmailNotification(Guid sdKey, EmailNotificationDTO en);

        IAsyncData<IRestResponse> AddScheduleEmailNotification(Guid sdKey, ScheduleEmailNotificationDTO en);

        IAsyncData<IRestResponse> EditScheduleEmailNotification(Guid sdKey, ScheduleEmailNotificationDTO en);

        /// <summary>
        /// Deletes by component id rather than by notification id.
        /// </summary>
        IAsyncData<IRestResponse> DeleteEmailNotificationByComponentId(Guid sdKey, string componentID);

        IAsyncData<IRestResponse> DeleteScheduleEmailNotification(Guid sdKey, string id);

        /// <summary>
        /// Takes no id and applies to every notification.
        /// </summary>
        IAsyncData<IRestResponse> DeleteAllEmailNotifications(Guid sdKey);
    }
}
