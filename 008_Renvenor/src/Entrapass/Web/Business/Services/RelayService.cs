/*
 * Forwards relay requests from the web layer to the Relay member of the service context.
 * Single-relay reads, update and delete return the client's result unchanged. The four command
 * methods apply one relay command to each id in a list. Temporary activation calls the same
 * ActivateAsync as plain activation, told apart by the extra duration argument.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Relays;

namespace Renvenor.Entrapass.Web.Business.Services
{
    /// <summary>
    /// Service to access relays
    /// </summary>
    public class RelayService
    {
        /// <summary>
        /// Shared client context; every method reaches relays through its Relay member.
        /// </summary>
        private readonly ISmartServiceContext context;

        public RelayService(ISmartServiceContext context)
        {
            this.context = context;
        }

        /// <summary>
        /// Plain lookup by id, unlike GetAsync below, which asks for extraFields and returns a
        /// field model.
        /// </summary>
        public async Task<RelayModel> GetByIdAsync(int relayId, CancellationToken cancellationToken)
        {
            return await context.Relay.GetAsync(relayId, cancellationToken);
        }

        public async Task<RelayFieldModel> GetAsync(int relayId, CancellationToken cancellationToken, RelayExtraFieldType extraFields)
        {
            return await context.Relay.GetAsync(relayId, extraFields, cancellationToken);
        }

        public async Task<IEnumerable<RelayFieldModel>> GetListOwnerAsync(int ownerId, bool includeUndefined, RelayExtraFieldType extraFields, bool associateGroup, CancellationToken cancellationToken)
        {
            return await context.Relay.GetListOwnerAsync(ownerId, includeUndefined, extraFields, associateGroup, cancellationToken);
        }

        public async Task<bool> Update(RelayModel relay, CancellationToken cancellationToken)
        {
            return await context.Relay.UpdateAsync(relay, cancellationToken);
        }

        public async Task<bool> DeleteAsync(int relayId, CancellationToken cancellationToken)
        {
            return await context.Relay.DeleteAsync(relayId, cancellationToken);
        }

        /// <summary>
        /// The relay commands go to each relay in turn.
        /// </summary>
        public async Task ActivateRelayAsync(IEnumerable<int> relays, CancellationToken cancellationToken)
        {
            // Relays are commanded in sequence, each awaited before the next. An exception stops
            // the loop, leaving earlier relays switched and later ones untouched. An empty list
            // does nothing.
            foreach (int relayId in relays)
            {
                await context.Relay.ActivateAsync(relayId, cancellationToken);
            }
        }

        public async Task ActivateRelayTemporaryAsync(IEnumerable<int> relays, TimeSpan duration, CancellationToken cancellationToken)
        {
            foreach (int relayId in relays)
            {
                // Every relay in the list gets the same duration.
                await context.Relay.ActivateAsync(relayId, duration, cancellationToken);
            }
        }

        public async Task DeactivateRelayAsync(IEnumerable<int> relays, CancellationToken cancellationToken)
        {
            foreach (int relayId in relays)
            {
                await context.Relay.DeactivateAsync(relayId, cancellationToken);
            }
        }

        public async Task RelayBackToScheduleAsync(IEnumerable<int> relays, CancellationToken cancellationToken)
        {
            foreach (int relayId in relays)
            {
                // Returns each relay to its schedule in turn, and stops on a failure like the
                // other commands.
                await context.Relay.BackToScheduleAsync(relayId, cancellationToken);
            }
        }
    }
}
