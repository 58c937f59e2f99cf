/*
 * Reads action schedulers as XML streams, which are deserialized into DTOs and mapped into models,
 * and writes them by turning a model into an XmlDocument through ToXml. Every stream the handler
 * returns is disposed, either by a using block around the read or by an explicit Dispose when the
 * answer goes unread. Door and relay lists reuse the generic owner-list query with the component
 * type, owner, flags and extra fields.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.ActionScheduler;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Relays;
using Renvenor.Entrapass.SmartService.Client.Business.Options.Generic;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries.Generic;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services
{
    /// <summary>
    /// Action schedulers travel as XML documents; the doors and relays they may act on are listed
    /// per owner.
    /// </summary>
    public class ActionSchedulerService : ServiceBase, IActionSchedulerService
    {
        public ActionSchedulerService(ISmartService smartService) : base(smartService)
        {
        }

        /// <summary>
        /// Takes the owner and the undefined flag directly, where GetDoorListAsync takes them in
        /// DoorOptions; both send the same kind of owner-list query.
        /// </summary>
        public async Task<IEnumerable<DoorFieldModel>> GetDoorListOwnerAsync(int ownerId, bool includeUndefined = false, DoorExtraFieldType extraFieldType = DoorExtraFieldType.Standard, CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<DoorFieldModel>>(await CommandHandler.ExecuteGetAsync(new GetListOwnerCommandQuery(new ListOwnerOptions(ComponentType.Door, ownerId) { IncludeUndefined = includeUndefined, ExtraFields = extraFieldType.ToStringArray() }), cancellationToken).ConfigureAwait(false));

        public async Task<IEnumerable<ActionSchedulerFieldModel>> GetListAsync(CancellationToken cancellationToken = default(CancellationToken))
        {
            // The stream is disposed on leaving the block, so deserialization must finish inside
            // it, as it does here.
            using (var stream = await CommandHandler.ExecuteGetAsync(new GetActionSchedulersCommandQuery(), cancellationToken).ConfigureAwait(false))
            {
                return Map<IEnumerable<ActionSchedulerFieldModel>>(stream.DeserializeXml<ActionSchedulersDto>());
            }
        }

        public async Task<IEnumerable<DoorFieldModel>> GetDoorListAsync(DoorExtraFieldType extraFields = DoorExtraFieldType.Standard, DoorOptions doorOptions = null, ScheduleAction scheduleAction = ScheduleAction.None, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Null options fall back to a new DoorOptions, whose owner, undefined flag and
            // physical address then go into the query.
            var options = doorOptions ?? new DoorOptions();
            var listOptions = new ListOwnerOptions(ComponentType.Door, options.OwnerId) { IncludeUndefined = options.IncludeUndefined, PhysicalAddress = options.PhysicalAddress, ExtraFields = extraFields.ToStringArray() };
            return Map<IEnumerable<DoorFieldModel>>(await CommandHandler.ExecuteGetAsync(new GetListOwnerCommandQuery(listOptions), cancellationToken).ConfigureAwait(false));
        }

        public async Task<IEnumerable<RelayFieldModel>> GetRelayListAsync(RelayExtraFieldType extraFields = RelayExtraFieldType.Standard, RelayOptions options = null, ScheduleAction scheduleAction = ScheduleAction.None, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Null options fall back to a new RelayOptions, as with doors, and AssociateGroup is
            // also copied into the relay query.
            options = options ?? new RelayOptions();
            var listOptions = new ListOwnerOptions(ComponentType.Relay, options.OwnerId) { IncludeUndefined = options.IncludeUndefined, AssociateGroup = options.AssociateGroup, PhysicalAddress = options.PhysicalAddress, ExtraFields = extraFields.ToStringArray() };
            return Map<IEnumerable<RelayFieldModel>>(await CommandHandler.ExecuteGetAsync(new GetListOwnerCommandQuery(listOptions), cancellationToken).ConfigureAwait(false));
        }

        public async Task<ActionSchedulerModel> GetAsync(int actionSchedulerId, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The id is sent as a string, and the XML answer becomes one ActionSchedulerDto before
            // it is mapped.
            using (var stream = await CommandHandler.ExecuteGetAsync(new GetActionSchedulerCommandQuery(actionSchedulerId.ToStringInvariant()), cancellationToken).ConfigureAwait(false))
            {
                return Map<ActionSchedulerModel>(stream.DeserializeXml<ActionSchedulerDto>());
            }
        }

        /// <summary>
        /// The answer is the scheduler as the server stored it.
        /// </summary>
        public async Task<ActionSchedulerModel> AddAsync(ActionSchedulerModel model, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The model's own Id and its XML form are sent; the returned stream holds the stored
            // scheduler and is read before it is disposed.
            using (var stream = await CommandHandler.ExecuteAddAsync(new AddActionSchedulerCommandQuery(model.Id.ToStringInvariant(), ToXml(model)), cancellationToken).ConfigureAwait(false))
            {
                return Map<ActionSchedulerModel>(stream.DeserializeXml<ActionSchedulerDto>());
            }
        }

        /// <summary>
        /// The answer stream is disposed unread, so true means only that the update call returned
        /// without throwing.
        /// </summary>
        public async Task<bool> UpdateAsync(ActionSchedulerModel model, CancellationToken cancellationToken = default(CancellationToken))
        {
            (await CommandHandler.ExecuteUpdateAsync(new UpdateActionSchedulerCommandQuery(model.Id.ToStringInvariant(), ToXml(model)), cancellationToken).ConfigureAwait(false)).Dispose();
            return true;
        }

        /// <summary>
        /// Uses the plain ExecuteAsync and disposes the returned stream unread; true follows
        /// whenever the call returns.
        /// </summary>
        public async Task<bool> DeleteAsync(int actionSchedulerId, CancellationToken cancellationToken = default(CancellationToken))
        {
            (await CommandHandler.ExecuteAsync(new DeleteActionSchedulerCommandQuery(actionSchedulerId.ToStringInvariant()), cancellationToken).ConfigureAwait(false)).Dispose();
            return true;
        }

        /// <summary>
        /// Maps the model to an ActionSchedulerDto, serializes it to a stream and parses that
        /// stream into a new XmlDocument.
        /// </summary>
        private XmlDocument ToXml(ActionSchedulerModel model)
        {
            var document = new XmlDocument();
            using (Stream stream = Map<ActionSchedulerDto>(model).ToXmlStream())
            {
                // Load reads the whole stream into the document, so the stream can be disposed
                // right after while the document stays usable.
                document.Load(stream);
            }

            return document;
        }
    }
}
