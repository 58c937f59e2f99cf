/*
 * Declares the asynchronous contract for inputs: lists, whole or for one controller, independent
 * or unassigned, a hierarchy tree, single reads, hierarchy links, update and delete. Unlike the
 * door and relay contracts it has no add call. Every member returns a Task and takes a
 * CancellationToken last, and extraFields picks which optional fields each InputFieldModel
 * carries.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Managers
{
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
    using Renvenor.Entrapass.SmartService.Client.Business.Models.Inputs;
    using Renvenor.Entrapass.SmartService.Client.Business.Models.ObjectLinks;

    public interface IInputManager
    {
        Task<IEnumerable<InputFieldModel>> GetListAsync(InputExtraFieldType extraFields, CancellationToken cancellationToken);
        
        Task<IEnumerable<InputFieldModel>> GetListAsync(int controllerId, InputExtraFieldType extraFields, CancellationToken cancellationToken);

        Task<IEnumerable<InputFieldModel>> GetIndependentListAsync(InputExtraFieldType extraFields, CancellationToken cancellationToken);

        Task<IEnumerable<InputFieldModel>> GetIndependentListAsync(int controllerId, InputExtraFieldType extraFields, CancellationToken cancellationToken);

        /// <summary>
        /// Overload that also receives a sequence of DoorFieldModel, so the caller can pass door
        /// data it already holds along with the controllerId.
        /// </summary>
        Task<IEnumerable<InputFieldModel>> GetIndependentListAsync(int controllerId, InputExtraFieldType extraFields, IEnumerable<DoorFieldModel> doors, CancellationToken cancellationToken);

        Task<IEnumerable<InputFieldModel>> GetUnassignedAsync(InputExtraFieldType extraFields, CancellationToken cancellationToken);

        Task<IEnumerable<InputFieldModel>> GetUnassignedAsync(int controllerId, InputExtraFieldType extraFields, CancellationToken cancellationToken);

        /// <summary>
        /// Returns InputHierarchyTreeModel objects instead of the flat InputFieldModel list of the
        /// unassigned overloads.
        /// </summary>
        Task<IEnumerable<InputHierarchyTreeModel>> GetUnassignedHierarchyTreeAsync(InputExtraFieldType extraFields, CancellationToken cancellationToken);

        Task<InputModel> GetAsync(int inputId, CancellationToken cancellationToken);

        Task<IEnumerable<HierarchyModel>> GetHierarchyAsync(int inputId, CancellationToken cancellationToken);

        Task<bool> UpdateAsync(InputModel input, CancellationToken cancellationToken);

        Task<bool> DeleteAsync(int inputId, CancellationToken cancellationToken);
    }
}
