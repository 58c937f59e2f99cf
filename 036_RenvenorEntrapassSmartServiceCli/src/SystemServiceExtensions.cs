/*
 * Gives ISystemService blocking counterparts of its async methods, each wrapping one async call in
 * a lambda handed to AsyncHelper.RunSync. The wrappers that return a value hand back the type the
 * async call produces, and the void ones pass nothing back to the caller. Arguments pass through
 * unchanged. No wrapper checks service itself, so a null service is only dereferenced when RunSync
 * invokes the lambda, not when the wrapper is entered.
 */
namespace Renvenor.Entrapass.SmartService.Client
{
    using System.Collections.Generic;
    using System.IO;

    using Renvenor.Entrapass.SmartService.Client.Business;
    using Renvenor.Entrapass.SmartService.Client.Business.Models;
    using Renvenor.Entrapass.SmartService.Client.Business.Models.Systems;
    using Renvenor.Entrapass.SmartService.Client.Business.Services;

    public static class SystemServiceExtensions
    {
        public static IEnumerable<DataRootModel> GetDataRoots(this ISystemService service)
        {
            return AsyncHelper.RunSync(() => service.GetDataRootsAsync());
        }

        public static DealerInformationModel GetDealerInformation(this ISystemService service)
        {
            return AsyncHelper.RunSync(() => service.GetDealerInformationAsync());
        }

        public static DeviceCountsModel GetDeviceCounts(this ISystemService service)
        {
            return AsyncHelper.RunSync(() => service.GetDeviceCountsAsync());
        }

        /// <summary>
        /// A null accountId, which is the default, is forwarded as is rather than being replaced
        /// with a value here.
        /// </summary>
        public static SystemCountsModel GetSystemCounts(this ISystemService service, int? accountId = null)
        {
            return AsyncHelper.RunSync(() => service.GetSystemCountsAsync(accountId));
        }

        public static IEnumerable<TimeZoneModel> GetTimeZones(this ISystemService service)
        {
            return AsyncHelper.RunSync(() => service.GetTimeZonesAsync());
        }

        public static IEnumerable<LicenseDoorIntegrationModel> GetWirelessLockIntegrationType(this ISystemService service)
        {
            return AsyncHelper.RunSync(() => service.GetWirelessLockIntegrationTypeAsync());
        }

        public static ComponentDescriptionModel GetDefaultDescription(this ISystemService service, ComponentType componentType)
        {
            return AsyncHelper.RunSync(() => service.GetDefaultDescriptionAsync(componentType));
        }

        public static CommandResultModel GetLogo(this ISystemService service)
        {
            return AsyncHelper.RunSync(() => service.GetLogoAsync());
        }

        public static ScheduleEmailNotificationModel GetScheduleEmailNotification(this ISystemService service)
        {
            return AsyncHelper.RunSync(() => service.GetScheduleEmailNotificationAsync());
        }

        /// <summary>
        /// RunSync is given the call as a task-returning lambda, and nothing from it is passed back
        /// to the caller of this wrapper.
        /// </summary>
        public static void GetOperatorSpace(this ISystemService service, int operatorId)
        {
            AsyncHelper.RunSync(() => service.GetOperatorSpaceAsync(operatorId));
        }

        public static void ModifyScheduleEmailNotification(this ISystemService service, int scheduleId, string email)
        {
            AsyncHelper.RunSync(() => service.ModifyScheduleEmailNotificationAsync(scheduleId, email));
        }

        public static void SetOperatorSpace(this ISystemService service, int operatorId, Stream stream)
        {
            // The stream is handed to the async call as is; this wrapper neither rewinds nor
            // disposes it, so ownership stays with the caller.
            AsyncHelper.RunSync(() => service.SetOperatorSpaceAsync(operatorId, stream));
        }

        public static void GetFriendlyError(this ISystemService service, string errorCode, LanguageType languageBypassCode)
        {
            // The non-nullable languageBypassCode is wrapped in LanguageType? to match the async
            // signature, so from this overload a value is always supplied.
            AsyncHelper.RunSync(() => service.GetFriendlyErrorAsync(errorCode, new LanguageType?(languageBypassCode)));
        }
    }
}
