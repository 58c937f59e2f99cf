/*
 * Implements IInputService by turning each call into a command query object, running it through
 * the CommandHandler inherited from ServiceBase, and mapping the returned DTOs into business
 * models with Map. Reads go through ExecuteGetAsync. Updates and the supervision commands go
 * through ExecuteUpdateAsync and return its bool, and delete goes through ExecuteDeleteAsync. Ids,
 * and the temporary duration, are sent to the update-style queries as strings.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Inputs;
using Renvenor.Entrapass.SmartService.Client.Business.Models.ObjectLinks;
using Renvenor.Entrapass.SmartService.Client.Business.Options.Generic;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries.Generic;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services
{
    public class InputService : ServiceBase, IInputService
    {
        /// <summary>
        /// The service holds no fields of its own; everything it needs comes through the
        /// ISmartService handed to ServiceBase.
        /// </summary>
        public InputService(ISmartService smartService) : base(smartService)
        {
        }

        /// <summary>
        /// Every input, or those of one controller.
        /// </summary>
        public async Task<IEnumerable<InputFieldModel>> GetListAsync(int? controllerId = null, InputExtraFieldType extraFields = InputExtraFieldType.Standard, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The cast on the first branch gives both branches of the conditional the common type
            // ICommandQuery; without it the two query classes have no type the compiler can pick.
            // For example, controllerId 7 builds a GetListOwnerByCommandQuery for owner 7, and
            // null builds an unfiltered GetListCommandQuery; both ask for the same extra fields.
            ICommandQuery<ArrayOfSmartLinkDataRowDto> query = controllerId == null
                ? (ICommandQuery<ArrayOfSmartLinkDataRowDto>)new GetListCommandQuery(new ListOptions(ComponentType.Input) { ExtraFields = extraFields.ToStringArray() })
                : new GetListOwnerByCommandQuery(new ListOwnerOptions(ComponentType.Input, controllerId.Value) { ExtraFields = extraFields.ToStringArray() });
            // ConfigureAwait(false) lets the rest of the method run off the caller's
            // synchronization context, as at every await in this class.
            return Map<IEnumerable<InputFieldModel>>(await CommandHandler.ExecuteGetAsync(query, cancellationToken).ConfigureAwait(false));
        }

        public async Task<IEnumerable<InputFieldModel>> GetListOwnerAsync(int ownerId, bool includeUndefined = false, InputExtraFieldType extraFields = InputExtraFieldType.Standard, bool associateGroup = false, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Uses ListOwnerOptions with GetListOwnerCommandQuery, a different query class from
            // the GetListOwnerByCommandQuery that GetListAsync uses for a controller.
            var options = new ListOwnerOptions(ComponentType.Input, ownerId) { IncludeUndefined = includeUndefined, AssociateGroup = associateGroup, ExtraFields = extraFields.ToStringArray() };
            return Map<IEnumerable<InputFieldModel>>(await CommandHandler.ExecuteGetAsync(new GetListOwnerCommandQuery(options), cancellationToken).ConfigureAwait(false));
        }

        /// <summary>
        /// The second argument of GetHierarchyCommandQuery is always null here.
        /// </summary>
        public async Task<IEnumerable<HierarchyModel>> GetHierarchyAsync(int inputId, CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<HierarchyModel>>(await CommandHandler.ExecuteGetAsync(new GetHierarchyCommandQuery(inputId, null), cancellationToken).ConfigureAwait(false));

        public async Task<InputFeaturesModel> GetFeaturesAsync(int inputId, CancellationToken cancellationToken = default(CancellationToken))
            => Map<InputFeaturesModel>(await CommandHandler.ExecuteGetAsync(new GetInputFeaturesCommandQuery(inputId), cancellationToken).ConfigureAwait(false));

        public async Task<InputModel> GetAsync(int inputId, CancellationToken cancellationToken = default(CancellationToken))
            => Map<InputModel>(await CommandHandler.ExecuteGetAsync(new GetInputByIdCommandQuery(inputId), cancellationToken).ConfigureAwait(false));

        /// <summary>
        /// The list row of one input; null when there is none.
        /// </summary>
        public async Task<InputFieldModel> GetAsync(int inputId, InputExtraFieldType extraFields, CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<InputFieldModel>>(await CommandHandler.ExecuteGetAsync(new GetListCommandQuery(new ListOptions(ComponentType.Input) { FieldId = inputId, ExtraFields = extraFields.ToStringArray() }), cancellationToken).ConfigureAwait(false)).FirstOrDefault();

        /// <summary>
        /// The id travels twice: as a string naming the target, and inside the InputDto mapped from
        /// the same model. A null input fails at input.Id before any query is built.
        /// </summary>
        public async Task<bool> UpdateAsync(InputModel input, CancellationToken cancellationToken = default(CancellationToken))
            => await CommandHandler.ExecuteUpdateAsync(new UpdateInputCommandQuery(input.Id.ToStringInvariant(), Map<InputDto>(input)), cancellationToken).ConfigureAwait(false);

        /// <summary>
        /// Returns the handler's task directly instead of awaiting it, so there is no async state
        /// machine here.
        /// </summary>
        public Task<bool> DeleteAsync(int inputId, CancellationToken cancellationToken = default(CancellationToken))
            => CommandHandler.ExecuteDeleteAsync(new DeleteInputCommandQuery(inputId), cancellationToken);

        public async Task<bool> ToNormalAsync(int inputId, CancellationToken cancellationToken = default(CancellationToken))
            => await CommandHandler.ExecuteUpdateAsync(new InputNormalCommandQuery(inputId.ToStringInvariant()), cancellationToken).ConfigureAwait(false);

        public async Task<bool> ToContinuousAsync(int inputId, CancellationToken cancellationToken = default(CancellationToken))
            => await CommandHandler.ExecuteUpdateAsync(new InputContinuousSupervisionCommandQuery(inputId.ToStringInvariant()), cancellationToken).ConfigureAwait(false);

        /// <summary>
        /// The duration goes out as whole seconds: format "0" rounds TotalSeconds, so 90.6 seconds
        /// is sent as "91" and two minutes as "120".
        /// </summary>
        public async Task<bool> ToNoSupervisionTemporarilyAsync(int inputId, TimeSpan duration, CancellationToken cancellationToken = default(CancellationToken))
            => await CommandHandler.ExecuteUpdateAsync(new InputNoSupervisionTemporarilyCommandQuery(inputId.ToStringInvariant(), duration.TotalSeconds.ToString("0", CultureInfo.InvariantCulture)), cancellationToken).ConfigureAwait(false);

        public async Task<bool> ToNoSupervisionAsync(int inputId, CancellationToken cancellationToken = default(CancellationToken))
            => await CommandHandler.ExecuteUpdateAsync(new InputNoSupervisionCommandQuery(inputId.ToStringInvariant()), cancellationToken).ConfigureAwait(false);
    }
}
