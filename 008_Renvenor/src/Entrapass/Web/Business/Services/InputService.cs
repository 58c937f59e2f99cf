/*
 * Forwards input requests from the web layer to the Input member of the service context. Reads,
 * updates and deletes map one-to-one onto client calls, and the supervision methods apply one
 * command to a list of input ids. Each method awaits the client and returns its result unchanged,
 * so errors and cancellation come straight from the client.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Inputs;

namespace Renvenor.Entrapass.Web.Business.Services
{
    /// <summary>
    /// Service to access inputs
    /// </summary>
    public class InputService
    {
        /// <summary>
        /// Shared client context; every method goes through its Input member.
        /// </summary>
        private readonly ISmartServiceContext context;

        public InputService(ISmartServiceContext context)
        {
            this.context = context;
        }

        public async Task<InputModel> GetAsync(int inputId, CancellationToken cancellationToken)
        {
            return await context.Input.GetAsync(inputId, cancellationToken);
        }

        /// <summary>
        /// Same id lookup as the overload above, but extraFields is passed on and a field model
        /// comes back. In the inner call the token moves to last place.
        /// </summary>
        public async Task<InputFieldModel> GetAsync(int inputId, CancellationToken cancellationToken, InputExtraFieldType extraFields)
        {
            return await context.Input.GetAsync(inputId, extraFields, cancellationToken);
        }

        public async Task<IEnumerable<InputFieldModel>> GetListOwnerAsync(int ownerId, bool includeUndefined, InputExtraFieldType extraFields, bool associateGroup, CancellationToken cancellationToken)
        {
            return await context.Input.GetListOwnerAsync(ownerId, includeUndefined, extraFields, associateGroup, cancellationToken);
        }

        public async Task<bool> Update(InputModel input, CancellationToken cancellationToken)
        {
            return await context.Input.UpdateAsync(input, cancellationToken);
        }

        public async Task<bool> DeleteAsync(int inputId, CancellationToken cancellationToken)
        {
            return await context.Input.DeleteAsync(inputId, cancellationToken);
        }

        /// <summary>
        /// The supervision commands go to each input in turn.
        /// </summary>
        public async Task NormalSupervisionAsync(IEnumerable<int> inputs, CancellationToken cancellationToken)
        {
            // Inputs are sent one after another, each awaited before the next. An exception stops
            // the loop, so earlier inputs keep the new mode and later ones are never sent. An
            // empty list sends nothing.
            foreach (int inputId in inputs)
            {
                await context.Input.ToNormalAsync(inputId, cancellationToken);
            }
        }

        public async Task ContinuousSupervisionAsync(IEnumerable<int> inputs, CancellationToken cancellationToken)
        {
            foreach (int inputId in inputs)
            {
                await context.Input.ToContinuousAsync(inputId, cancellationToken);
            }
        }

        public async Task NoSupervisionAsync(IEnumerable<int> inputs, CancellationToken cancellationToken)
        {
            foreach (int inputId in inputs)
            {
                await context.Input.ToNoSupervisionAsync(inputId, cancellationToken);
            }
        }

        /// <summary>
        /// The same duration applies to every input in the list.
        /// </summary>
        public async Task NoSupervisionTemporaryAsync(IEnumerable<int> inputs, TimeSpan duration, CancellationToken cancellationToken)
        {
            foreach (int inputId in inputs)
            {
                await context.Input.ToNoSupervisionTemporarilyAsync(inputId, duration, cancellationToken);
            }
        }
    }
}
