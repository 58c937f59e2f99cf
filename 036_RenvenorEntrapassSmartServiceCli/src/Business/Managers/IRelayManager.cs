/*
 * Declares the asynchronous contract for relays: lists, whole or for one controller, independent
 * or unassigned, a hierarchy tree, single reads, update and delete, activation commands and
 * hierarchy links. Like inputs it has no add call. Every member returns a Task and takes a
 * CancellationToken last, and extraFields picks which optional fields each RelayFieldModel
 * carries.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Managers
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
    using Renvenor.Entrapass.SmartService.Client.Business.Models.ObjectLinks;
    using Renvenor.Entrapass.SmartService.Client.Business.Models.Relays;

    public interface IRelayManager
    {
        Task<IEnumerable<RelayFieldModel>> GetListAsync(RelayExtraFieldType extraFields, CancellationToken cancellationToken);
        
        Task<IEnumerable<RelayFieldModel>> GetListAsync(int controllerId, RelayExtraFieldType extraFields, CancellationToken cancellationToken);

        Task<IEnumerable<RelayFieldModel>> GetIndependentListAsync(RelayExtraFieldType extraFields, CancellationToken cancellationToken);

        Task<IEnumerable<RelayFieldModel>> GetIndependentListAsync(int controllerId, RelayExtraFieldType extraFields, CancellationToken cancellationToken);

        /// <summary>
        /// Overload that also receives a sequence of DoorFieldModel, mirroring the matching input
        /// overload, so door data the caller already holds can be passed in.
        /// </summary>
        Task<IEnumerable<RelayFieldModel>> GetIndependentListAsync(int controllerId, RelayExtraFieldType extraFields, IEnumerable<DoorFieldModel> doors, CancellationToken cancellationToken);

        Task<IEnumerable<RelayFieldModel>> GetUnassignedAsync(RelayExtraFieldType extraFields, CancellationToken cancellationToken);

        Task<IEnumerable<RelayFieldModel>> GetUnassignedAsync(int controllerId, RelayExtraFieldType extraFields, CancellationToken cancellationToken);

        /// <summary>
        /// Returns RelayHierarchyTreeModel objects instead of the flat RelayFieldModel list of the
        /// unassigned overloads.
        /// </summary>
        Task<IEnumerable<RelayHierarchyTreeModel>> GetUnassignedHierarchyTreeAsync(RelayExtraFieldType extraFields, CancellationToken cancellationToken);

        Task<RelayModel> GetAsync(int relayId, CancellationToken cancellationToken);

        Task<bool> UpdateAsync(RelayModel relay, CancellationToken cancellationToken);

        Task<bool> DeleteAsync(int relayId, CancellationToken cancellationToken);

        Task<bool> ActivateAsync(int relayId, CancellationToken cancellationToken);

        /// <summary>
        /// Activation overload with a TimeSpan duration; the one-argument form above has no
        /// duration.
        /// </summary>
        Task<bool> ActivateAsync(int relayId, TimeSpan duration, CancellationToken cancellationToken);

        /// <summary>
        /// Deactivation takes only the relay id and has no duration overload.
        /// </summary>
        Task<bool> DeactivateAsync(int relayId, CancellationToken cancellationToken);

        Task<IEnumerable<HierarchyModel>> GetHierarchyAsync(int relayId, CancellationToken cancellationToken);
    }
}
