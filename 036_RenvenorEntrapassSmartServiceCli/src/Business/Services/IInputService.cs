/*
 * Declares the input operations: listing inputs, reading and changing one input, and switching its
 * supervision mode, each call async with an optional cancellation token.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Inputs;
using Renvenor.Entrapass.SmartService.Client.Business.Models.ObjectLinks;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services
{
    /// <summary>
    /// Inputs: lists, the input record and features, and the supervision commands.
    /// </summary>
    public interface IInputService
    {
        /// <summary>
        /// A null controllerId, the default, asks for all inputs rather than one controller's.
        /// </summary>
        Task<IEnumerable<InputFieldModel>> GetListAsync(int? controllerId = null, InputExtraFieldType extraFields = InputExtraFieldType.Standard, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// includeUndefined and associateGroup both default to false.
        /// </summary>
        Task<IEnumerable<InputFieldModel>> GetListOwnerAsync(int ownerId, bool includeUndefined = false, InputExtraFieldType extraFields = InputExtraFieldType.Standard, bool associateGroup = false, CancellationToken cancellationToken = default(CancellationToken));

        Task<IEnumerable<HierarchyModel>> GetHierarchyAsync(int inputId, CancellationToken cancellationToken = default(CancellationToken));

        Task<InputFeaturesModel> GetFeaturesAsync(int inputId, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// The two GetAsync overloads return different shapes: the plain one an InputModel record,
        /// the one with extraFields an InputFieldModel list row.
        /// </summary>
        Task<InputModel> GetAsync(int inputId, CancellationToken cancellationToken = default(CancellationToken));

        Task<InputFieldModel> GetAsync(int inputId, InputExtraFieldType extraFields, CancellationToken cancellationToken = default(CancellationToken));

        Task<bool> UpdateAsync(InputModel input, CancellationToken cancellationToken = default(CancellationToken));

        Task<bool> DeleteAsync(int inputId, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Each of these four commands names an input by id and reports the outcome as a bool.
        /// </summary>
        Task<bool> ToNormalAsync(int inputId, CancellationToken cancellationToken = default(CancellationToken));

        Task<bool> ToContinuousAsync(int inputId, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// This is the only supervision command with a time limit; the others switch modes with no
        /// duration.
        /// </summary>
        Task<bool> ToNoSupervisionTemporarilyAsync(int inputId, TimeSpan duration, CancellationToken cancellationToken = default(CancellationToken));

        Task<bool> ToNoSupervisionAsync(int inputId, CancellationToken cancellationToken = default(CancellationToken));
    }
}
