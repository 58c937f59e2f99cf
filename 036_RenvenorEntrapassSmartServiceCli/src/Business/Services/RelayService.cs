/*
 * Relay operations, each turned into one command query object that runs through the shared
 * CommandHandler, with the returned DTOs converted into models by Map. Listing has two routes: a
 * plain list of every relay, and owner-scoped lists. For the owner-scoped lists, RelayOptions and
 * the requested extra fields are folded into ListOwnerOptions by one private helper. Single reads,
 * update, delete and the state changes (activate, timed activate, deactivate, back to schedule)
 * each map to one query, with the relay id sent as text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.ObjectLinks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Relays;
using Renvenor.Entrapass.SmartService.Client.Business.Options.Generic;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries.Generic;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services
{
    public class RelayService : ServiceBase, IRelayService
    {
        public RelayService(ISmartService smartService) : base(smartService)
        {
        }

        /// <summary>
        /// Every relay, or with options those of its owner and below.
        /// </summary>
        public async Task<IEnumerable<RelayFieldModel>> GetListAsync(RelayExtraFieldType extraFields = RelayExtraFieldType.Standard, RelayOptions relayOptions = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The cast gives both branches of the conditional a common type. Without options the
            // list is not scoped to an owner; with options it is sent as an owner-by query
            // carrying the same extra fields.
            ICommandQuery<ArrayOfSmartLinkDataRowDto> query = relayOptions == null
                ? (ICommandQuery<ArrayOfSmartLinkDataRowDto>)new GetListCommandQuery(new ListOptions(ComponentType.Relay) { ExtraFields = extraFields.ToStringArray() })
                : new GetListOwnerByCommandQuery(ToListOwnerOptions(relayOptions, extraFields));
            return Map<IEnumerable<RelayFieldModel>>(await CommandHandler.ExecuteGetAsync(query, cancellationToken).ConfigureAwait(false));
        }

        /// <summary>
        /// Packs the separate arguments into RelayOptions and defers to the overload below;
        /// PhysicalAddress is left at its default.
        /// </summary>
        public Task<IEnumerable<RelayFieldModel>> GetListOwnerAsync(int ownerId, bool includeUndefined = false, RelayExtraFieldType extraFields = RelayExtraFieldType.Standard, bool associateGroup = false, CancellationToken cancellationToken = default(CancellationToken))
            => GetListOwnerAsync(extraFields, new RelayOptions { OwnerId = ownerId, IncludeUndefined = includeUndefined, AssociateGroup = associateGroup }, cancellationToken);

        /// <summary>
        /// A null options object is replaced by a fresh RelayOptions, so the helper never receives
        /// null. This overload sends the owner query, while GetListAsync with options sends the
        /// owner-by query.
        /// </summary>
        public async Task<IEnumerable<RelayFieldModel>> GetListOwnerAsync(RelayExtraFieldType extraFields = RelayExtraFieldType.Standard, RelayOptions relayOptions = null, CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<RelayFieldModel>>(await CommandHandler.ExecuteGetAsync(new GetListOwnerCommandQuery(ToListOwnerOptions(relayOptions ?? new RelayOptions(), extraFields)), cancellationToken).ConfigureAwait(false));

        public async Task<IEnumerable<HierarchyModel>> GetHierarchyAsync(int relayId, CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<HierarchyModel>>(await CommandHandler.ExecuteGetAsync(new GetHierarchyCommandQuery(relayId, null), cancellationToken).ConfigureAwait(false));

        public async Task<RelayFeaturesModel> GetFeaturesAsync(int relayId, CancellationToken cancellationToken = default(CancellationToken))
            => Map<RelayFeaturesModel>(await CommandHandler.ExecuteGetAsync(new GetRelayFeaturesCommandQuery(relayId), cancellationToken).ConfigureAwait(false));

        public async Task<RelayModel> GetAsync(int relayId, CancellationToken cancellationToken = default(CancellationToken))
            => Map<RelayModel>(await CommandHandler.ExecuteGetAsync(new GetRelayByIdCommandQuery(relayId), cancellationToken).ConfigureAwait(false));

        /// <summary>
        /// The list row of one relay; null when there is none.
        /// </summary>
        public async Task<RelayFieldModel> GetAsync(int relayId, RelayExtraFieldType extraFields, CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<RelayFieldModel>>(await CommandHandler.ExecuteGetAsync(new GetListCommandQuery(new ListOptions(ComponentType.Relay) { FieldId = relayId, ExtraFields = extraFields.ToStringArray() }), cancellationToken).ConfigureAwait(false)).FirstOrDefault();

        /// <summary>
        /// The id travels as text beside the mapped DTO; relay must not be null because its Id is
        /// read first.
        /// </summary>
        public async Task<bool> UpdateAsync(RelayModel relay, CancellationToken cancellationToken = default(CancellationToken))
            => await CommandHandler.ExecuteUpdateAsync(new UpdateRelayCommandQuery(relay.Id.ToStringInvariant(), Map<RelayDto>(relay)), cancellationToken).ConfigureAwait(false);

        /// <summary>
        /// Hands back the handler's task directly, with no async state machine.
        /// </summary>
        public Task<bool> DeleteAsync(int relayId, CancellationToken cancellationToken = default(CancellationToken))
            => CommandHandler.ExecuteDeleteAsync(new DeleteRelayCommandQuery(relayId), cancellationToken);

        public async Task<bool> ActivateAsync(int relayId, CancellationToken cancellationToken = default(CancellationToken))
            => await CommandHandler.ExecuteUpdateAsync(new ActivateRelayCommandQuery(relayId.ToStringInvariant()), cancellationToken).ConfigureAwait(false);

        /// <summary>
        /// The duration is sent as whole seconds because the "0" format rounds TotalSeconds: 90.4
        /// seconds becomes "90", 2 minutes becomes "120" and a zero span becomes "0".
        /// </summary>
        public async Task<bool> ActivateAsync(int relayId, TimeSpan duration, CancellationToken cancellationToken = default(CancellationToken))
            => await CommandHandler.ExecuteUpdateAsync(new TemporarilyActivateRelayCommandQuery(relayId.ToStringInvariant(), duration.TotalSeconds.ToString("0", CultureInfo.InvariantCulture)), cancellationToken).ConfigureAwait(false);

        public async Task<bool> DeactivateAsync(int relayId, CancellationToken cancellationToken = default(CancellationToken))
            => await CommandHandler.ExecuteUpdateAsync(new DeactivateRelayCommandQuery(relayId.ToStringInvariant()), cancellationToken).ConfigureAwait(false);

        public async Task<bool> BackToScheduleAsync(int relayId, CancellationToken cancellationToken = default(CancellationToken))
            => await CommandHandler.ExecuteUpdateAsync(new RelayBackToScheduleCommandQuery(relayId.ToStringInvariant()), cancellationToken).ConfigureAwait(false);

        /// <summary>
        /// Callers ensure options is not null. Its owner id sets the scope, and the extra field
        /// flags become the string array the query expects.
        /// </summary>
        private static ListOwnerOptions ToListOwnerOptions(RelayOptions options, RelayExtraFieldType extraFields)
        {
            return new ListOwnerOptions(ComponentType.Relay, options.OwnerId)
            {
                IncludeUndefined = options.IncludeUndefined,
                AssociateGroup = options.AssociateGroup,
                PhysicalAddress = options.PhysicalAddress,
                ExtraFields = extraFields.ToStringArray()
            };
        }
    }
}
