/*
 * Declares system-wide reads and a few writes: data roots, dealer data, device and system counts,
 * time zones, default descriptions, the logo, reader templates, the e-mail notification schedule,
 * per-operator saved spaces and friendly error texts. IsMacAsync alone takes the system to ask as
 * an argument.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Systems;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services
{
    /// <summary>
    /// The system as a whole: data roots, counts, time zones, descriptions, logo, reader templates,
    /// e-mail schedule, operator spaces and error texts.
    /// </summary>
    public interface ISystemService
    {
        Task<IEnumerable<DataRootModel>> GetDataRootsAsync(CancellationToken cancellationToken = default(CancellationToken));

        Task<DealerInformationModel> GetDealerInformationAsync(CancellationToken cancellationToken = default(CancellationToken));

        Task<DeviceCountsModel> GetDeviceCountsAsync(CancellationToken cancellationToken = default(CancellationToken));

        Task<SystemCountsModel> GetSystemCountsAsync(int? accountId = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<IEnumerable<TimeZoneModel>> GetTimeZonesAsync(CancellationToken cancellationToken = default(CancellationToken));

        Task<IEnumerable<LicenseDoorIntegrationModel>> GetWirelessLockIntegrationTypeAsync(CancellationToken cancellationToken = default(CancellationToken));

        Task<ComponentDescriptionModel> GetDefaultDescriptionAsync(ComponentType componentType, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// The logo comes back as a CommandResultModel rather than as raw bytes.
        /// </summary>
        Task<CommandResultModel> GetLogoAsync(CancellationToken cancellationToken = default(CancellationToken));

        Task<ScheduleEmailNotificationModel> GetScheduleEmailNotificationAsync(CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Returns a plain Task with no success flag, unlike the set and update members that return
        /// bool.
        /// </summary>
        Task ModifyScheduleEmailNotificationAsync(int scheduleId, string email, CancellationToken cancellationToken = default(CancellationToken));

        Task<IEnumerable<ReaderTemplateFieldModel>> GetReaderTemplateListAsync(CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// The EXT form takes a ReaderTemplateFieldType to pick the fields, where
        /// GetReaderTemplateListAsync takes none.
        /// </summary>
        Task<IEnumerable<ReaderTemplateFieldModel>> GetReaderTemplateListEXTAsync(ReaderTemplateFieldType fields, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// An operator's space is read back as a byte array and written from a Stream; both calls
        /// key it by the same operatorId.
        /// </summary>
        Task<byte[]> GetOperatorSpaceAsync(int operatorId, CancellationToken cancellationToken = default(CancellationToken));

        Task<bool> SetOperatorSpaceAsync(int operatorId, Stream stream, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// languageBypassCode is a nullable LanguageType, null by default.
        /// </summary>
        Task<FriendlyErrorCodeTextModel> GetFriendlyErrorAsync(string errorCode, LanguageType? languageBypassCode = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Asks the given SmartService, before any login, whether it runs on a Mac.
        /// </summary>
        Task<IsMacModel> IsMacAsync(ISystemBase system, CancellationToken cancellationToken = default(CancellationToken));
    }
}
