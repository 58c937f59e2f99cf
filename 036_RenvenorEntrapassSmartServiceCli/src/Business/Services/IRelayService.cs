/*
 * Declares the relay operations: lists, one relay's record, hierarchy and features, edits, and the
 * activate, deactivate and back-to-schedule commands, each async with an optional cancellation
 * token.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.ObjectLinks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Relays;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services
{
    /// <summary>
    /// Relays: lists, the relay record and features, and the relay commands.
    /// </summary>
    public interface IRelayService
    {
        /// <summary>
        /// Both filters are optional: with neither given it asks for Standard extra fields and
        /// passes null options.
        /// </summary>
        Task<IEnumerable<RelayFieldModel>> GetListAsync(RelayExtraFieldType extraFields = RelayExtraFieldType.Standard, RelayOptions relayOptions = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// There are two GetListOwnerAsync overloads: this one names an owner id and takes the
        /// undefined and group flags, while the next takes RelayOptions and no owner id.
        /// </summary>
        Task<IEnumerable<RelayFieldModel>> GetListOwnerAsync(int ownerId, bool includeUndefined = false, RelayExtraFieldType extraFields = RelayExtraFieldType.Standard, bool associateGroup = false, CancellationToken cancellationToken = default(CancellationToken));

        Task<IEnumerable<RelayFieldModel>> GetListOwnerAsync(RelayExtraFieldType extraFields = RelayExtraFieldType.Standard, RelayOptions relayOptions = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<IEnumerable<HierarchyModel>> GetHierarchyAsync(int relayId, CancellationToken cancellationToken = default(CancellationToken));

        Task<RelayFeaturesModel> GetFeaturesAsync(int relayId, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// The plain GetAsync returns a RelayModel record, while the extraFields overload returns a
        /// RelayFieldModel list row.
        /// </summary>
        Task<RelayModel> GetAsync(int relayId, CancellationToken cancellationToken = default(CancellationToken));

        Task<RelayFieldModel> GetAsync(int relayId, RelayExtraFieldType extraFields, CancellationToken cancellationToken = default(CancellationToken));

        Task<bool> UpdateAsync(RelayModel relay, CancellationToken cancellationToken = default(CancellationToken));

        Task<bool> DeleteAsync(int relayId, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// This overload takes no duration; the one below adds a TimeSpan.
        /// </summary>
        Task<bool> ActivateAsync(int relayId, CancellationToken cancellationToken = default(CancellationToken));

        Task<bool> ActivateAsync(int relayId, TimeSpan duration, CancellationToken cancellationToken = default(CancellationToken));

        Task<bool> DeactivateAsync(int relayId, CancellationToken cancellationToken = default(CancellationToken));

        Task<bool> BackToScheduleAsync(int relayId, CancellationToken cancellationToken = default(CancellationToken));
    }
}
