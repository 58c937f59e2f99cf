/*
 * System-wide reads and a few writes, most built as one command query run through CommandHandler
 * and mapped into a model. Two reads, system counts and friendly error text, get a disposable
 * result that is deserialized as XML inside a using block before mapping. Operator space leaves as
 * raw bytes and comes in as a stream plus its length. IsMacAsync alone skips CommandHandler and
 * runs its query against the system passed in.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Systems;
using Renvenor.Entrapass.SmartService.Client.Business.Options.Generic;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services
{
    public class SystemService : ServiceBase, ISystemService
    {
        public SystemService(ISmartService smartService) : base(smartService)
        {
        }

        public async Task<IEnumerable<DataRootModel>> GetDataRootsAsync(CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<DataRootModel>>(await CommandHandler.ExecuteGetAsync(new GetDataRootsCommandQuery(), cancellationToken).ConfigureAwait(false));

        public async Task<DealerInformationModel> GetDealerInformationAsync(CancellationToken cancellationToken = default(CancellationToken))
            => Map<DealerInformationModel>(await CommandHandler.ExecuteGetAsync(new GetDealerInformationsCommandQuery(), cancellationToken).ConfigureAwait(false));

        public async Task<DeviceCountsModel> GetDeviceCountsAsync(CancellationToken cancellationToken = default(CancellationToken))
            => Map<DeviceCountsModel>(await CommandHandler.ExecuteGetAsync(new GetDeviceCountsCommandQuery(), cancellationToken).ConfigureAwait(false));

        /// <summary>
        /// The counts of the given account, or of the current one.
        /// </summary>
        public async Task<SystemCountsModel> GetSystemCountsAsync(int? accountId = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // A null accountId stays null through the ?. operator, so no account is named;
            // otherwise the id is sent as text.
            using (var stream = await CommandHandler.ExecuteGetAsync(new GetSystemCountsCommandQuery(accountId?.ToStringInvariant()), cancellationToken).ConfigureAwait(false))
            {
                // Deserialization happens inside the using block, so the content is read before
                // the result is disposed.
                return Map<SystemCountsModel>(stream.DeserializeXml<SystemCountsDto>());
            }
        }

        public async Task<IEnumerable<TimeZoneModel>> GetTimeZonesAsync(CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<TimeZoneModel>>(await CommandHandler.ExecuteGetAsync(new GetTimeZoneCommandQuery(), cancellationToken).ConfigureAwait(false));

        public async Task<IEnumerable<LicenseDoorIntegrationModel>> GetWirelessLockIntegrationTypeAsync(CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<LicenseDoorIntegrationModel>>(await CommandHandler.ExecuteGetAsync(new GetIntegrationForLicenseDoorCommandQuery(), cancellationToken).ConfigureAwait(false));

        /// <summary>
        /// Sends the component type as its integer value in text form.
        /// </summary>
        public async Task<ComponentDescriptionModel> GetDefaultDescriptionAsync(ComponentType componentType, CancellationToken cancellationToken = default(CancellationToken))
            => Map<ComponentDescriptionModel>(await CommandHandler.ExecuteGetAsync(new GetObjectDescriptionCommandQuery(((int)componentType).ToStringInvariant()), cancellationToken).ConfigureAwait(false));

        /// <summary>
        /// The logo comes back as a CommandResultModel, not as raw bytes.
        /// </summary>
        public async Task<CommandResultModel> GetLogoAsync(CancellationToken cancellationToken = default(CancellationToken))
            => Map<CommandResultModel>(await CommandHandler.ExecuteGetAsync(new GetSystemLogoCommandQuery(), cancellationToken).ConfigureAwait(false));

        public async Task<ScheduleEmailNotificationModel> GetScheduleEmailNotificationAsync(CancellationToken cancellationToken = default(CancellationToken))
            => Map<ScheduleEmailNotificationModel>(await CommandHandler.ExecuteGetAsync(new GetScheduleEmailNotificationCommandQuery(), cancellationToken).ConfigureAwait(false));

        /// <summary>
        /// Only completion is surfaced; the handler's result is not returned.
        /// </summary>
        public Task ModifyScheduleEmailNotificationAsync(int scheduleId, string email, CancellationToken cancellationToken = default(CancellationToken))
            => CommandHandler.ExecuteUpdateAsync(new ModifyScheduleEmailNotificationCommandQuery(scheduleId.ToStringInvariant(), email), cancellationToken);

        public async Task<IEnumerable<ReaderTemplateFieldModel>> GetReaderTemplateListAsync(CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<ReaderTemplateFieldModel>>(await CommandHandler.ExecuteGetAsync(new GetReaderTemplatesCommandQuery(), cancellationToken).ConfigureAwait(false));

        /// <summary>
        /// The list options carry ComponentType.Undefined together with the chosen fields.
        /// </summary>
        public async Task<IEnumerable<ReaderTemplateFieldModel>> GetReaderTemplateListEXTAsync(ReaderTemplateFieldType fields, CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<ReaderTemplateFieldModel>>(await CommandHandler.ExecuteGetAsync(new GetReaderTemplatesEXTCommandQuery(new ListOptions(ComponentType.Undefined) { ExtraFields = fields.ToStringArray() }), cancellationToken).ConfigureAwait(false));

        /// <summary>
        /// Returns the bytes unmapped, straight from the handler task.
        /// </summary>
        public Task<byte[]> GetOperatorSpaceAsync(int operatorId, CancellationToken cancellationToken = default(CancellationToken))
            => CommandHandler.ExecuteGetAsync(new GetOperatorSpaceCommandQuery(operatorId), cancellationToken);

        public async Task<bool> SetOperatorSpaceAsync(int operatorId, Stream stream, CancellationToken cancellationToken = default(CancellationToken))
        {
            // stream.Length is read before sending, so the stream must support seeking or Length
            // throws NotSupportedException. The length is sent as text along with the stream.
            var result = await CommandHandler.ExecuteUpdateAsync(new SetOperatorSpaceCommandQuery(operatorId.ToStringInvariant(), stream.Length.ToStringInvariant(), stream), cancellationToken).ConfigureAwait(false);
            // A null result and a result with HasFault both count as failure and give false.
            return result != null && !result.HasFault;
        }

        public async Task<FriendlyErrorCodeTextModel> GetFriendlyErrorAsync(string errorCode, LanguageType? languageBypassCode = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Without a language override, null is sent; otherwise the enum's integer value is
            // sent as text.
            var query = new GetFriendlyErrorCodeTextCommandQuery(errorCode, languageBypassCode == null ? null : ((int)languageBypassCode.Value).ToStringInvariant());
            using (var stream = await CommandHandler.ExecuteGetAsync(query, cancellationToken).ConfigureAwait(false))
            {
                return Map<FriendlyErrorCodeTextModel>(stream.DeserializeXml<FriendlyErrorCodeTextDto>());
            }
        }

        /// <summary>
        /// Runs the query directly on the given system with null extra arguments, bypassing
        /// CommandHandler, then maps the result.
        /// </summary>
        public async Task<IsMacModel> IsMacAsync(ISystemBase system, CancellationToken cancellationToken = default(CancellationToken))
            => Map<IsMacModel>(await new IsMacCommandQuery(null).ExecuteAsync(system, null, cancellationToken).ConfigureAwait(false));
    }
}
