/*
 * Gives the relay service blocking and relay-object forms of its task-returning calls. Each
 * synchronous method builds a lambda around the matching async call and returns whatever
 * AsyncHelper.RunSync yields for it. Overloads taking an IRelayModel read only its Id and forward
 * to the id-based service call. Their token-less variants pass a default token to the token-taking
 * variant, and the synchronous variant wraps that. Nothing is stored between calls, so the methods
 * can be called in any order.
 */
namespace Renvenor.Entrapass.SmartService.Client
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using Business.Models.ObjectLinks;
    using Business.Models.Relays;
    using Business.Services;

    public static class RelayServiceExtensions
    {
        /// <summary>
        /// Every argument has a default, so GetList() on a service asks for the Standard extra
        /// fields with default relay options and no cancellation.
        /// </summary>
        public static IEnumerable<RelayFieldModel> GetList(this IRelayService service,
            RelayExtraFieldType extraFields = RelayExtraFieldType.Standard,
            RelayOptions relayOptions = default(RelayOptions),
            CancellationToken cancellationToken = default(CancellationToken))
        {
            return AsyncHelper.RunSync(() => service.GetListAsync(extraFields, relayOptions, cancellationToken));
        }

        /// <summary>
        /// Because ownerId has no default, a call whose first argument is an int lands here.
        /// GetListOwner() with no arguments, or with only extra fields, resolves to the overload
        /// below.
        /// </summary>
        public static IEnumerable<RelayFieldModel> GetListOwner(this IRelayService service,
            int ownerId,
            bool includeUndefined = false,
            RelayExtraFieldType extraFields = RelayExtraFieldType.Standard,
            bool associateGroup = false,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            // The lambda only captures the arguments, so GetListOwnerAsync is not called until
            // RunSync invokes it.
            return AsyncHelper.RunSync(() => service.GetListOwnerAsync(ownerId,
                                                                       includeUndefined,
                                                                       extraFields,
                                                                       associateGroup,
                                                                       cancellationToken));
        }

        public static IEnumerable<RelayFieldModel> GetListOwner(this IRelayService service,
            RelayExtraFieldType extraFields = RelayExtraFieldType.Standard,
            RelayOptions relayOptions = default(RelayOptions),
            CancellationToken cancellationToken = default(CancellationToken))
        {
            return AsyncHelper.RunSync(() => service.GetListOwnerAsync(extraFields,
                                                                       relayOptions,
                                                                       cancellationToken));
        }

        public static IEnumerable<HierarchyModel> GetHierarchy(this IRelayService service, int relayId)
        {
            return AsyncHelper.RunSync(() => service.GetHierarchyAsync(relayId));
        }

        public static Task<IEnumerable<HierarchyModel>> GetHierarchyAsync(this IRelayService service, IRelayModel relay, CancellationToken cancellationToken = default(CancellationToken))
        {
            // relay.Id is read before any task exists, so a null relay throws
            // NullReferenceException straight from this call rather than coming back as a faulted
            // task.
            return service.GetHierarchyAsync(relay.Id, cancellationToken);
        }

        public static Task<IEnumerable<HierarchyModel>> GetHierarchyAsync(this IRelayService service, IRelayModel relay)
        {
            // The token must stay explicit. With only the relay, overload resolution prefers this
            // method over the one whose token is optional, so the call would recurse into itself.
            return service.GetHierarchyAsync(relay, default(CancellationToken));
        }

        /// <summary>
        /// Sends a request to EntraPass, to get Hierarchy of a Relay.
        /// </summary>
        ///
        /// <param name="service"> Relay service</param>
        /// <param name="relay"> Relay</param>
        ///
        /// <returns> Hierarchy Model of the given Relay</returns>
        public static IEnumerable<HierarchyModel> GetHierarchy(this IRelayService service, IRelayModel relay)
        {
            // Here relay.Id is read inside the forwarded call, so a null relay fails only when
            // RunSync runs the lambda.
            return AsyncHelper.RunSync(() => service.GetHierarchyAsync(relay));
        }

        /// <summary>
        /// Sends a request to EntraPass, to get Features of a Relay.
        /// </summary>
        ///
        /// <param name="service"> Relay service</param>
        /// <param name="relayId"> Relay id</param>
        ///
        /// <returns> Features Model of the given Relay</returns>
        public static RelayFeaturesModel GetFeatures(this IRelayService service, int relayId)
        {
            return AsyncHelper.RunSync(() => service.GetFeaturesAsync(relayId));
        }

        /// <param name="service"> Relay service</param>
        /// <param name="relayId"> Relay id</param>
        ///
        /// <returns> Relay Model of the given relay</returns>
        public static RelayModel Get(this IRelayService service, int relayId)
        {
            return AsyncHelper.RunSync(() => service.GetAsync(relayId));
        }

        /// <summary>
        /// Reached only when the extra field type is passed explicitly, for example Get(5,
        /// RelayExtraFieldType.Standard). The Standard default never takes effect in a two-argument
        /// call.
        /// </summary>
        public static RelayFieldModel Get(this IRelayService service, int relayId, RelayExtraFieldType relayExtraFieldType = RelayExtraFieldType.Standard)
        {
            return AsyncHelper.RunSync(() => service.GetAsync(relayId, relayExtraFieldType));
        }

        public static Task<RelayModel> GetAsync(this IRelayService service, IRelayModel relay, CancellationToken cancellationToken = default(CancellationToken))
        {
            return service.GetAsync(relay.Id, cancellationToken);
        }

        public static Task<RelayModel> GetAsync(this IRelayService service, IRelayModel relay)
        {
            // The same explicit-token rule applies: dropping default(CancellationToken) would make
            // this overload call itself.
            return service.GetAsync(relay, default(CancellationToken));
        }

        public static RelayModel Get(this IRelayService service, IRelayModel relay)
        {
            return AsyncHelper.RunSync(() => service.GetAsync(relay));
        }

        public static bool Update(this IRelayService service, RelayModel relay)
        {
            return AsyncHelper.RunSync(() => service.UpdateAsync(relay));
        }

        /// <summary>
        /// Activates a Relay.
        /// </summary>
        ///
        /// <param name="service"> Relay service.</param>
        /// <param name="relayId"> Relay id.</param>
        ///
        /// <returns> True if the relay was activated.</returns>
        public static bool Activate(this IRelayService service, int relayId)
        {
            return AsyncHelper.RunSync(() => service.ActivateAsync(relayId));
        }

        public static Task<bool> ActivateAsync(this IRelayService service, IRelayModel relay, CancellationToken cancellationToken = default(CancellationToken))
        {
            return service.ActivateAsync(relay.Id, cancellationToken);
        }

        public static Task<bool> ActivateAsync(this IRelayService service, IRelayModel relay)
        {
            return service.ActivateAsync(relay, default(CancellationToken));
        }

        /// <summary>
        /// Activates a Relay.
        /// </summary>
        ///
        /// <param name="service"> Relay service.</param>
        /// <param name="relay"> Relay.</param>
        ///
        /// <returns> True if the relay was activated.</returns>
        public static bool Activate(this IRelayService service, IRelayModel relay)
        {
            return AsyncHelper.RunSync(() => service.ActivateAsync(relay));
        }

        /// <summary>
        /// Timed counterpart of Activate(int). The TimeSpan is passed to the service exactly as
        /// given.
        /// </summary>
        public static bool Activate(this IRelayService service, int relayId, TimeSpan duration)
        {
            return AsyncHelper.RunSync(() => service.ActivateAsync(relayId, duration));
        }

        public static Task<bool> ActivateAsync(this IRelayService service, IRelayModel relay, TimeSpan duration, CancellationToken cancellationToken = default(CancellationToken))
        {
            return service.ActivateAsync(relay.Id, duration, cancellationToken);
        }

        public static Task<bool> ActivateAsync(this IRelayService service, IRelayModel relay, TimeSpan duration)
        {
            // Passing default(CancellationToken) explicitly keeps resolution on the timed,
            // token-taking overload. Omitting it would make this method call itself.
            return service.ActivateAsync(relay, duration, default(CancellationToken));
        }

        public static bool Activate(this IRelayService service, IRelayModel relay, TimeSpan duration)
        {
            return AsyncHelper.RunSync(() => service.ActivateAsync(relay, duration));
        }

        public static bool Delete(this IRelayService service, int relayId)
        {
            return AsyncHelper.RunSync(() => service.DeleteAsync(relayId));
        }

        public static bool Delete(this IRelayService service, IRelayModel relay)
        {
            // Unlike the other relay-object forms, this reads relay.Id inside the lambda and calls
            // the id-based DeleteAsync directly. A null relay therefore fails when RunSync runs
            // the lambda.
            return AsyncHelper.RunSync(() => service.DeleteAsync(relay.Id));
        }

        public static bool Deactivate(this IRelayService service, int relayId)
        {
            return AsyncHelper.RunSync(() => service.DeactivateAsync(relayId));
        }

        public static Task<bool> DeactivateAsync(this IRelayService service, IRelayModel relay, CancellationToken cancellationToken = default(CancellationToken))
        {
            return service.DeactivateAsync(relay.Id, cancellationToken);
        }

        public static Task<bool> DeactivateAsync(this IRelayService service, IRelayModel relay)
        {
            return service.DeactivateAsync(relay, default(CancellationToken));
        }

        public static bool Deactivate(this IRelayService service, IRelayModel relay)
        {
            return AsyncHelper.RunSync(() => service.DeactivateAsync(relay));
        }

        public static bool BackToSchedule(this IRelayService service, int relayId)
        {
            // Only an id-based form of BackToSchedule exists here, so callers holding an
            // IRelayModel pass its Id themselves.
            return AsyncHelper.RunSync(() => service.BackToScheduleAsync(relayId));
        }
    }
}
