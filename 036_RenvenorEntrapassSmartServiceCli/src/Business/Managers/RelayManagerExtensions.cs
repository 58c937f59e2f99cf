/*
 * Adds convenience overloads to IRelayManager that fill in the arguments its methods require. Each
 * async overload supplies CancellationToken.None, or RelayExtraFieldType.Standard when listing.
 * Each overload that takes an IRelayModel reads only its Id before forwarding. The synchronous
 * overloads hand the matching async overload to AsyncHelper.RunSync and return its result as a
 * plain value rather than a Task. Every chain ends at an IRelayManager method that takes an
 * explicit token, and that method does the actual work.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.ObjectLinks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Relays;


namespace Renvenor.Entrapass.SmartService.Client.Business.Managers
{
    /// <summary>
    /// A null manager is not checked here; it fails only when a chain reaches an interface method
    /// on it.
    /// </summary>
    public static class RelayManagerExtensions
    {
        #region Get List

        /// <summary>
        /// Keeps the caller's field selection but gives up cancellation by passing
        /// CancellationToken.None.
        /// </summary>
        public static Task<IEnumerable<RelayFieldModel>> GetListAsync(this IRelayManager manager, RelayExtraFieldType extraFields)
        {
            return manager.GetListAsync(extraFields, CancellationToken.None);
        }


        /// <summary>
        /// Uses RelayExtraFieldType.Standard, so a caller who only wants cancellation still gets
        /// the default field set.
        /// </summary>
        public static Task<IEnumerable<RelayFieldModel>> GetListAsync(this IRelayManager manager, CancellationToken cancellationToken)
        {
            return manager.GetListAsync(RelayExtraFieldType.Standard, cancellationToken);
        }

        public static Task<IEnumerable<RelayFieldModel>> GetListAsync(this IRelayManager manager)
        {
            // Chains through the extraFields overload above, so the final interface call receives
            // Standard and CancellationToken.None.
            return manager.GetListAsync(RelayExtraFieldType.Standard);
        }

        public static IEnumerable<RelayFieldModel> GetList(this IRelayManager manager, RelayExtraFieldType extraFields)
        {
            // Runs the extraFields overload through AsyncHelper.RunSync; the caller has no token
            // and cannot cancel the listing.
            return AsyncHelper.RunSync(() => manager.GetListAsync(extraFields));
        }


        public static IEnumerable<RelayFieldModel> GetList(this IRelayManager manager)
        {
            // The method group binds to the parameterless GetListAsync extension, the only
            // overload that fits a delegate with no arguments, so this path also lists with
            // Standard fields.
            return AsyncHelper.RunSync(manager.GetListAsync);
        }

        #endregion

        #region Get

        public static Task<RelayModel> GetAsync(this IRelayManager manager, int relayId)
        {
            // The id is forwarded unchanged; no range check happens here, so a zero or negative id
            // reaches the interface as given.
            return manager.GetAsync(relayId, CancellationToken.None);
        }

        public static RelayModel Get(this IRelayManager manager, int relayId)
        {
            // Wraps GetAsync(relayId) above, so the lookup runs with CancellationToken.None.
            return AsyncHelper.RunSync(() => manager.GetAsync(relayId));
        }

        public static Task<RelayModel> GetAsync(this IRelayManager manager, IRelayModel relay, CancellationToken cancellationToken)
        {
            // Only relay.Id is used and the model's other properties are ignored; a null relay
            // throws NullReferenceException here, before the interface is called.
            return manager.GetAsync(relay.Id, cancellationToken);
        }

        public static Task<RelayModel> GetAsync(this IRelayManager manager, IRelayModel relay)
        {
            // Goes through the IRelayModel overload above, where relay.Id is read.
            return manager.GetAsync(relay, CancellationToken.None);
        }

        public static RelayModel Get(this IRelayManager manager, IRelayModel relay)
        {
            return AsyncHelper.RunSync(() => manager.GetAsync(relay));
        }

        #endregion

        #region Update

        /// <summary>
        /// Updates accept only a concrete RelayModel, unlike Get, Delete and Activate, which also
        /// take an IRelayModel; the bool comes straight from the interface.
        /// </summary>
        public static Task<bool> UpdateAsync(this IRelayManager manager, RelayModel relay)
        {
            return manager.UpdateAsync(relay, CancellationToken.None);
        }

        public static bool Update(this IRelayManager manager, RelayModel relay)
        {
            // Same update with CancellationToken.None, returned as a plain bool through
            // AsyncHelper.RunSync.
            return AsyncHelper.RunSync(() => manager.UpdateAsync(relay));
        }

        #endregion

        #region Delete

        public static Task<bool> DeleteAsync(this IRelayManager manager, int relayId)
        {
            // The id is forwarded as given, with no cancellation.
            return manager.DeleteAsync(relayId, CancellationToken.None);
        }

        public static bool Delete(this IRelayManager manager, int relayId)
        {
            return AsyncHelper.RunSync(() => manager.DeleteAsync(relayId));
        }

        public static Task<bool> DeleteAsync(this IRelayManager manager, IRelayModel relay, CancellationToken cancellationToken)
        {
            // Reads relay.Id and forwards the caller's token; a null relay throws before the
            // delete call is made.
            return manager.DeleteAsync(relay.Id, cancellationToken);
        }

        public static Task<bool> DeleteAsync(this IRelayManager manager, IRelayModel relay)
        {
            // Calls the interface directly with relay.Id instead of chaining through the token
            // overload above; the effect is the same.
            return manager.DeleteAsync(relay.Id, CancellationToken.None);
        }

        public static bool Delete(this IRelayManager manager, IRelayModel relay)
        {
            // Likewise goes straight to DeleteAsync(int) with relay.Id, skipping the IRelayModel
            // overloads.
            return AsyncHelper.RunSync(() => manager.DeleteAsync(relay.Id));
        }

        #endregion
        
        #region Activate     

        public static Task<bool> ActivateAsync(this IRelayManager manager, int relayId)
        {
            // Untimed activation: maps to the two-argument interface call, unlike the overloads
            // below that also pass a TimeSpan.
            return manager.ActivateAsync(relayId, CancellationToken.None);
        }
        
        public static bool Activate(this IRelayManager manager, int relayId)
        {
            return AsyncHelper.RunSync(() => manager.ActivateAsync(relayId));
        }

        public static Task<bool> ActivateAsync(this IRelayManager manager, IRelayModel relay, CancellationToken cancellationToken)
        {
            // Forwards relay.Id and the caller's token; a null relay throws here.
            return manager.ActivateAsync(relay.Id, cancellationToken);
        }

        public static Task<bool> ActivateAsync(this IRelayManager manager, IRelayModel relay)
        {
            return manager.ActivateAsync(relay, CancellationToken.None);
        }

        public static bool Activate(this IRelayManager manager, IRelayModel relay)
        {
            return AsyncHelper.RunSync(() => manager.ActivateAsync(relay));
        }

        #endregion

        #region Activate For Time Interval

        public static Task<bool> ActivateAsync(this IRelayManager manager, int relayId, System.TimeSpan duration)
        {
            // duration is passed through untouched; zero or negative spans are not rejected here.
            // For example, TimeSpan.FromSeconds(5) reaches the interface as that same 5-second
            // span.
            return manager.ActivateAsync(relayId, duration, CancellationToken.None);
        }

        public static bool Activate(this IRelayManager manager, int relayId, System.TimeSpan duration)
        {
            return AsyncHelper.RunSync(() => manager.ActivateAsync(relayId, duration));
        }

        public static Task<bool> ActivateAsync(this IRelayManager manager, IRelayModel relay, System.TimeSpan duration, CancellationToken cancellationToken)
        {
            // duration keeps its place between the id and the token in the interface call.
            return manager.ActivateAsync(relay.Id, duration, cancellationToken);
        }

        public static Task<bool> ActivateAsync(this IRelayManager manager, IRelayModel relay, System.TimeSpan duration)
        {
            return manager.ActivateAsync(relay, duration, CancellationToken.None);
        }

        public static bool Activate(this IRelayManager manager, IRelayModel relay, System.TimeSpan duration)
        {
            // Chain: ActivateAsync(relay, duration) to ActivateAsync(relay, duration, None) to the
            // interface with relay.Id, duration and None.
            return AsyncHelper.RunSync(() => manager.ActivateAsync(relay, duration));
        }

        #endregion

        #region Deactivate

        public static Task<bool> DeactivateAsync(this IRelayManager manager, int relayId)
        {
            // Deactivation takes no duration, so there is only one untimed family of overloads.
            return manager.DeactivateAsync(relayId, CancellationToken.None);
        }

        public static bool Deactivate(this IRelayManager manager, int relayId)
        {
            return AsyncHelper.RunSync(() => manager.DeactivateAsync(relayId));
        }

        public static Task<bool> DeactivateAsync(this IRelayManager manager, IRelayModel relay, CancellationToken cancellationToken)
        {
            // Forwards relay.Id and the caller's token; a null relay throws here.
            return manager.DeactivateAsync(relay.Id, cancellationToken);
        }

        public static Task<bool> DeactivateAsync(this IRelayManager manager, IRelayModel relay)
        {
            return manager.DeactivateAsync(relay, CancellationToken.None);
        }

        public static bool Deactivate(this IRelayManager manager, IRelayModel relay)
        {
            return AsyncHelper.RunSync(() => manager.DeactivateAsync(relay));
        }

        #endregion

        #region Get Hierarchy

        public static Task<IEnumerable<HierarchyModel>> GetHierarchyAsync(this IRelayManager manager, int relayId)
        {
            // Returns the relay's hierarchy entries with CancellationToken.None; it follows the
            // same overload pattern as Get, but the result is a sequence.
            return manager.GetHierarchyAsync(relayId, CancellationToken.None);
        }

        public static IEnumerable<HierarchyModel> GetHierarchy(this IRelayManager manager, int relayId)
        {
            return AsyncHelper.RunSync(() => manager.GetHierarchyAsync(relayId));
        }

        public static Task<IEnumerable<HierarchyModel>> GetHierarchyAsync(this IRelayManager manager, IRelayModel relay, CancellationToken cancellationToken)
        {
            // Only relay.Id is passed on; a null relay throws before the interface call.
            return manager.GetHierarchyAsync(relay.Id, cancellationToken);
        }

        public static Task<IEnumerable<HierarchyModel>> GetHierarchyAsync(this IRelayManager manager, IRelayModel relay)
        {
            return manager.GetHierarchyAsync(relay, CancellationToken.None);
        }

        public static IEnumerable<HierarchyModel> GetHierarchy(this IRelayManager manager, IRelayModel relay)
        {
            return AsyncHelper.RunSync(() => manager.GetHierarchyAsync(relay));
        }

        #endregion
    }
}
