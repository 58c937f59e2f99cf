/*
 * Adds convenience overloads to IDoorManager so callers can read, update, delete, lock and unlock
 * doors, and query their access records, outputs, hierarchy and door lists, without supplying
 * every argument. Each overload fills in what is left out and forwards to another overload or to
 * the manager's own member. A missing token becomes CancellationToken.None, missing extra fields
 * become DoorExtraFieldType.Standard, and a door, controller or output model is reduced to its Id.
 * Each synchronous variant wraps the matching asynchronous overload in a lambda, hands it to
 * AsyncHelper.RunSync and returns its result. Nothing is stored between calls.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.SmartService.Client.Business.Models.ObjectLinks;

namespace Renvenor.Entrapass.SmartService.Client.Business.Managers
{
    /// <summary>
    /// The class is static, so its methods are extension methods. C# prefers an applicable instance
    /// member of IDoorManager over an extension with the same signature. So the calls here that
    /// pass a token bind to the manager's own members wherever it declares them. Adding an
    /// interface member whose signature matches one of these overloads would change which method
    /// such a call reaches.
    /// </summary>
    public static class DoorManagerExtensions
    {
        /// <summary>
        /// Passes CancellationToken.None, so the returned task cannot be cancelled by the caller.
        /// Callers who need cancellation call the manager's id-and-token member directly.
        /// </summary>
        public static Task<DoorModel> GetAsync(this IDoorManager manager, int doorId)
        {
            return manager.GetAsync(doorId, CancellationToken.None);
        }

        /// <summary>
        /// Synchronous form. The call sits inside a lambda, so no task exists until
        /// AsyncHelper.RunSync invokes it, and whatever RunSync yields is returned as the
        /// DoorModel.
        /// </summary>
        public static DoorModel Get(this IDoorManager manager, int doorId)
        {
            return AsyncHelper.RunSync(() => manager.GetAsync(doorId));
        }


        /// <summary>
        /// Only door.Id is read from the model. A null door throws NullReferenceException here,
        /// before the manager is reached. Other fields of the model are ignored, so any model
        /// carrying the right Id targets the same door.
        /// </summary>
        public static Task<DoorModel> GetAsync(this IDoorManager manager, IDoorModel door, CancellationToken cancellationToken)
        {
            return manager.GetAsync(door.Id, cancellationToken);
        }

        /// <summary>
        /// Chains through the model-and-token overload above, so the Id is extracted in one place.
        /// The path is GetAsync(door), then GetAsync(door, None), then manager.GetAsync(door.Id,
        /// None).
        /// </summary>
        public static Task<DoorModel> GetAsync(this IDoorManager manager, IDoorModel door)
        {
            return manager.GetAsync(door, CancellationToken.None);
        }

        /// <summary>
        /// Returns the DoorModel produced by the manager, not the door argument, so the caller gets
        /// a separate object from the one passed in.
        /// </summary>
        public static DoorModel Get(this IDoorManager manager, IDoorModel door)
        {
            return AsyncHelper.RunSync(() => manager.GetAsync(door));
        }

        /// <summary>
        /// Unlike the other door operations, update takes the whole DoorModel rather than an id,
        /// and no IDoorModel overload exists, so the concrete model must be passed.
        /// </summary>
        public static Task<bool> UpdateAsync(this IDoorManager manager, DoorModel door)
        {
            return manager.UpdateAsync(door, CancellationToken.None);
        }

        public static bool Update(this IDoorManager manager, DoorModel door)
        {
            // The bool from the manager comes back unchanged; what true or false means is decided
            // by the manager, not here.
            return AsyncHelper.RunSync(() => manager.UpdateAsync(door));
        }

        /// <summary>
        /// The id is not checked here; zero, negative or unknown ids go to the manager as given.
        /// </summary>
        public static Task<bool> DeleteAsync(this IDoorManager manager, int doorId)
        {
            return manager.DeleteAsync(doorId, CancellationToken.None);
        }

        public static bool Delete(this IDoorManager manager, int doorId)
        {
            return AsyncHelper.RunSync(() => manager.DeleteAsync(doorId));
        }


        /// <summary>
        /// Same Id-only pattern as GetAsync: only door.Id is used, so a null door fails with
        /// NullReferenceException before any delete is attempted.
        /// </summary>
        public static Task<bool> DeleteAsync(this IDoorManager manager, IDoorModel door, CancellationToken cancellationToken)
        {
            return manager.DeleteAsync(door.Id, cancellationToken);
        }

        public static Task<bool> DeleteAsync(this IDoorManager manager, IDoorModel door)
        {
            // Chains to the model-and-token overload above rather than calling the manager
            // directly, keeping the Id read in a single method.
            return manager.DeleteAsync(door, CancellationToken.None);
        }

        public static bool Delete(this IDoorManager manager, IDoorModel door)
        {
            return AsyncHelper.RunSync(() => manager.DeleteAsync(door));
        }

        /// <summary>
        /// Unlock by door id with no cancellation possible; the bool result is the manager's.
        /// </summary>
        public static Task<bool> UnlockAsync(this IDoorManager manager, int doorId)
        {
            return manager.UnlockAsync(doorId, CancellationToken.None);
        }

        public static bool Unlock(this IDoorManager manager, int doorId)
        {
            return AsyncHelper.RunSync(() => manager.UnlockAsync(doorId));
        }

        public static Task<bool> UnlockAsync(this IDoorManager manager, IDoorModel door, CancellationToken cancellationToken)
        {
            // The model is reduced to door.Id; lock state or other properties on the model play no
            // part in the call.
            return manager.UnlockAsync(door.Id, cancellationToken);
        }

        public static Task<bool> UnlockAsync(this IDoorManager manager, IDoorModel door)
        {
            return manager.UnlockAsync(door, CancellationToken.None);
        }

        public static bool Unlock(this IDoorManager manager, IDoorModel door)
        {
            return AsyncHelper.RunSync(() => manager.UnlockAsync(door));
        }

        /// <summary>
        /// Lock mirrors Unlock overload for overload: an id form, a model-with-token form, a model
        /// form and a synchronous version of the id and model forms.
        /// </summary>
        public static Task<bool> LockAsync(this IDoorManager manager, int doorId)
        {
            return manager.LockAsync(doorId, CancellationToken.None);
        }

        public static bool Lock(this IDoorManager manager, int doorId)
        {
            return AsyncHelper.RunSync(() => manager.LockAsync(doorId));
        }

        public static Task<bool> LockAsync(this IDoorManager manager, IDoorModel door, CancellationToken cancellationToken)
        {
            return manager.LockAsync(door.Id, cancellationToken);
        }

        public static Task<bool> LockAsync(this IDoorManager manager, IDoorModel door)
        {
            return manager.LockAsync(door, CancellationToken.None);
        }

        public static bool Lock(this IDoorManager manager, IDoorModel door)
        {
            // Goes through the model overload, so a null door throws inside the lambda that
            // AsyncHelper.RunSync runs rather than at this line.
            return AsyncHelper.RunSync(() => manager.LockAsync(door));
        }


        /// <summary>
        /// The DoorAccessType is passed through untouched in every access overload; only the door
        /// and the token vary. The sequence is returned exactly as the manager produces it and is
        /// not copied or materialised here.
        /// </summary>
        public static Task<IEnumerable<DoorLastAccessModel>> GetLastAccessAsync(this IDoorManager manager, int doorId, DoorAccessType doorAccessType)
        {
            return manager.GetLastAccessAsync(doorId, doorAccessType, CancellationToken.None);
        }

        public static IEnumerable<DoorLastAccessModel> GetLastAccess(this IDoorManager manager, int doorId, DoorAccessType doorAccessType)
        {
            return AsyncHelper.RunSync(() => manager.GetLastAccessAsync(doorId, doorAccessType));
        }

        /// <summary>
        /// Model form with the caller's token: door.Id and doorAccessType go to the manager in the
        /// same order as the id form.
        /// </summary>
        public static Task<IEnumerable<DoorLastAccessModel>> GetLastAccessAsync(this IDoorManager manager, IDoorModel door, DoorAccessType doorAccessType, CancellationToken cancellationToken)
        {
            return manager.GetLastAccessAsync(door.Id, doorAccessType, cancellationToken);
        }

        public static Task<IEnumerable<DoorLastAccessModel>> GetLastAccessAsync(this IDoorManager manager, IDoorModel door, DoorAccessType doorAccessType)
        {
            return manager.GetLastAccessAsync(door, doorAccessType, CancellationToken.None);
        }

        public static IEnumerable<DoorLastAccessModel> GetLastAccess(this IDoorManager manager, IDoorModel door, DoorAccessType doorAccessType)
        {
            return AsyncHelper.RunSync(() => manager.GetLastAccessAsync(door, doorAccessType));
        }

        /// <summary>
        /// GetLastestAccess is a separate manager call that returns a single DoorLastAccessModel.
        /// It does not pick an element from GetLastAccess, so the two may reach the manager
        /// differently.
        /// </summary>
        public static Task<DoorLastAccessModel> GetLastestAccessAsync(this IDoorManager manager, int doorId, DoorAccessType doorAccessType)
        {
            return manager.GetLastestAccessAsync(doorId, doorAccessType, CancellationToken.None);
        }

        public static DoorLastAccessModel GetLastestAccess(this IDoorManager manager, int doorId, DoorAccessType doorAccessType)
        {
            return AsyncHelper.RunSync(() => manager.GetLastestAccessAsync(doorId, doorAccessType));
        }

        public static Task<DoorLastAccessModel> GetLastestAccessAsync(this IDoorManager manager, IDoorModel door, DoorAccessType doorAccessType, CancellationToken cancellationToken)
        {
            // As elsewhere, only door.Id is taken from the model, together with the unchanged
            // access type and token.
            return manager.GetLastestAccessAsync(door.Id, doorAccessType, cancellationToken);
        }

        public static Task<DoorLastAccessModel> GetLastestAccessAsync(this IDoorManager manager, IDoorModel door, DoorAccessType doorAccessType)
        {
            return manager.GetLastestAccessAsync(door, doorAccessType, CancellationToken.None);
        }

        public static DoorLastAccessModel GetLastestAccess(this IDoorManager manager, IDoorModel door, DoorAccessType doorAccessType)
        {
            return AsyncHelper.RunSync(() => manager.GetLastestAccessAsync(door, doorAccessType));
        }

        /// <summary>
        /// The duration is forwarded unchanged. No check for a zero or negative TimeSpan is made
        /// here, so any such value reaches the manager as given.
        /// </summary>
        public static Task<bool> UnlockTemporaryAsync(this IDoorManager manager, int doorId, System.TimeSpan duration)
        {
            return manager.UnlockTemporaryAsync(doorId, duration, CancellationToken.None);
        }

        public static bool UnlockTemporary(this IDoorManager manager, int doorId, System.TimeSpan duration)
        {
            return AsyncHelper.RunSync(() => manager.UnlockTemporaryAsync(doorId, duration));
        }

        /// <summary>
        /// Model form: door.Id, duration and the caller's token go to the manager in that order.
        /// </summary>
        public static Task<bool> UnlockTemporaryAsync(this IDoorManager manager, IDoorModel door, System.TimeSpan duration, CancellationToken cancellationToken)
        {
            return manager.UnlockTemporaryAsync(door.Id, duration, cancellationToken);
        }

        public static Task<bool> UnlockTemporaryAsync(this IDoorManager manager, IDoorModel door, System.TimeSpan duration)
        {
            return manager.UnlockTemporaryAsync(door, duration, CancellationToken.None);
        }

        public static bool UnlockTemporary(this IDoorManager manager, IDoorModel door, System.TimeSpan duration)
        {
            // The synchronous path is UnlockTemporary(door, duration), then the model overload,
            // then the model-and-token overload, then the manager, so the token is always None
            // here.
            return AsyncHelper.RunSync(() => manager.UnlockTemporaryAsync(door, duration));
        }

        /// <summary>
        /// Lists the outputs of a door. The DoorOutputModel values returned fit the DoorOutputModel
        /// overloads of ActiveOutput and DeactiveOutpus below, whose Id is the only field they
        /// read.
        /// </summary>
        public static Task<IEnumerable<DoorOutputModel>> GetOutputListAsync(this IDoorManager manager, int doorId)
        {
            return manager.GetOutputListAsync(doorId, CancellationToken.None);
        }

        public static IEnumerable<DoorOutputModel> GetOutputList(this IDoorManager manager, int doorId)
        {
            return AsyncHelper.RunSync(() => manager.GetOutputListAsync(doorId));
        }

        public static Task<IEnumerable<DoorOutputModel>> GetOutputListAsync(this IDoorManager manager, IDoorModel door, CancellationToken cancellationToken)
        {
            return manager.GetOutputListAsync(door.Id, cancellationToken);
        }

        public static Task<IEnumerable<DoorOutputModel>> GetOutputListAsync(this IDoorManager manager, IDoorModel door)
        {
            return manager.GetOutputListAsync(door, CancellationToken.None);
        }

        public static IEnumerable<DoorOutputModel> GetOutputList(this IDoorManager manager, IDoorModel door)
        {
            return AsyncHelper.RunSync(() => manager.GetOutputListAsync(door));
        }

        /// <summary>
        /// The int here is an output id, not a door id; it goes straight to the manager's
        /// ActiveOutputAsync with CancellationToken.None.
        /// </summary>
        public static Task<bool> ActiveOutputAsync(this IDoorManager manager, int outputId)
        {
            return manager.ActiveOutputAsync(outputId, CancellationToken.None);
        }

        public static bool ActiveOutput(this IDoorManager manager, int outputId)
        {
            return AsyncHelper.RunSync(() => manager.ActiveOutputAsync(outputId));
        }

        /// <summary>
        /// Takes the concrete DoorOutputModel rather than an interface; only output.Id is read, and
        /// a null output throws NullReferenceException.
        /// </summary>
        public static Task<bool> ActiveOutputAsync(this IDoorManager manager, DoorOutputModel output, CancellationToken cancellationToken)
        {
            return manager.ActiveOutputAsync(output.Id, cancellationToken);
        }

        public static Task<bool> ActiveOutputAsync(this IDoorManager manager, DoorOutputModel output)
        {
            return manager.ActiveOutputAsync(output, CancellationToken.None);
        }

        public static bool ActiveOutput(this IDoorManager manager, DoorOutputModel output)
        {
            return AsyncHelper.RunSync(() => manager.ActiveOutputAsync(output));
        }

        /// <summary>
        /// These extensions are named DeactiveOutpusAsync and DeactiveOutpus, while the manager
        /// member they forward to is DeactiveOutputAsync. Callers use the Outpus spelling for these
        /// overloads, and the Output spelling for the manager's id-and-token member.
        /// </summary>
        public static Task<bool> DeactiveOutpusAsync(this IDoorManager manager, int outputId)
        {
            return manager.DeactiveOutputAsync(outputId, CancellationToken.None);
        }

        public static bool DeactiveOutpus(this IDoorManager manager, int outputId)
        {
            // Calls the Outpus-named async extension above, which in turn reaches
            // DeactiveOutputAsync with CancellationToken.None.
            return AsyncHelper.RunSync(() => manager.DeactiveOutpusAsync(outputId));
        }

        public static Task<bool> DeactiveOutpusAsync(this IDoorManager manager, DoorOutputModel output, CancellationToken cancellationToken)
        {
            // The caller's token is kept here; output.Id goes to DeactiveOutputAsync, the same
            // manager member the id form uses.
            return manager.DeactiveOutputAsync(output.Id, cancellationToken);
        }

        public static Task<bool> DeactiveOutpusAsync(this IDoorManager manager, DoorOutputModel output)
        {
            // Chains to the model-and-token overload just above, so the Id read stays in one
            // method.
            return manager.DeactiveOutpusAsync(output, CancellationToken.None);
        }

        public static bool DeactiveOutpus(this IDoorManager manager, DoorOutputModel output)
        {
            return AsyncHelper.RunSync(() => manager.DeactiveOutpusAsync(output));
        }

        /// <summary>
        /// Hierarchy lookup by door id, with no cancellation.
        /// </summary>
        public static Task<IEnumerable<HierarchyModel>> GetHierarchyAsync(this IDoorManager manager, int doorId)
        {
            return manager.GetHierarchyAsync(doorId, CancellationToken.None);
        }

        /// <summary>
        /// The int is forwarded to the GetHierarchyAsync(int) overload above, where it is passed on
        /// as the door id.
        /// </summary>
        public static IEnumerable<HierarchyModel> GetHierarchy(this IDoorManager manager, int controllerId)
        {
            return AsyncHelper.RunSync(() => manager.GetHierarchyAsync(controllerId));
        }

        public static Task<IEnumerable<HierarchyModel>> GetHierarchyAsync(this IDoorManager manager, IDoorModel door, CancellationToken cancellationToken)
        {
            // Model form: only door.Id reaches the manager, along with the caller's token.
            return manager.GetHierarchyAsync(door.Id, cancellationToken);
        }

        public static Task<IEnumerable<HierarchyModel>> GetHierarchyAsync(this IDoorManager manager, IDoorModel door)
        {
            return manager.GetHierarchyAsync(door, CancellationToken.None);
        }

        /// <summary>
        /// The argument is an IDoorModel; its Id reaches the manager through the model overloads
        /// above with CancellationToken.None.
        /// </summary>
        public static IEnumerable<HierarchyModel> GetHierarchy(this IDoorManager manager, IDoorModel controller)
        {
            return AsyncHelper.RunSync(() => manager.GetHierarchyAsync(controller));
        }



        /// <summary>
        /// Lists doors as DoorFieldModel values rather than DoorModel; extraFields goes to the
        /// manager unchanged along with CancellationToken.None.
        /// </summary>
        public static Task<IEnumerable<DoorFieldModel>> GetListAsync(this IDoorManager manager, DoorExtraFieldType extraFields)
        {
            return manager.GetListAsync(extraFields, CancellationToken.None);
        }

        public static IEnumerable<DoorFieldModel> GetList(this IDoorManager manager, DoorExtraFieldType extraFields)
        {
            return AsyncHelper.RunSync(() => manager.GetListAsync(extraFields));
        }


        /// <summary>
        /// Leaving out extra fields means DoorExtraFieldType.Standard; this overload keeps the
        /// caller's token.
        /// </summary>
        public static Task<IEnumerable<DoorFieldModel>> GetListAsync(this IDoorManager manager, CancellationToken cancellationToken)
        {
            return manager.GetListAsync(DoorExtraFieldType.Standard, cancellationToken);
        }

        /// <summary>
        /// The no-argument form goes to the DoorExtraFieldType overload above, which adds
        /// CancellationToken.None. The net call is manager.GetListAsync(Standard, None).
        /// </summary>
        public static Task<IEnumerable<DoorFieldModel>> GetListAsync(this IDoorManager manager)
        {
            return manager.GetListAsync(DoorExtraFieldType.Standard);
        }

        public static IEnumerable<DoorFieldModel> GetList(this IDoorManager manager)
        {
            return AsyncHelper.RunSync(() => manager.GetListAsync());
        }



        /// <summary>
        /// Controller-scoped list: the controller id is the first argument of the manager's
        /// three-argument GetListAsync, followed by the extra fields and CancellationToken.None.
        /// </summary>
        public static Task<IEnumerable<DoorFieldModel>> GetListAsync(this IDoorManager manager, int controllerId, DoorExtraFieldType extraFields)
        {
            return manager.GetListAsync(controllerId, extraFields, CancellationToken.None);
        }

        public static IEnumerable<DoorFieldModel> GetList(this IDoorManager manager, int controllerId, DoorExtraFieldType extraFields)
        {
            return AsyncHelper.RunSync(() => manager.GetListAsync(controllerId, extraFields));
        }


        /// <summary>
        /// A literal 0 with a token binds here as a controller id, not to the
        /// DoorExtraFieldType-and-token overload. int is an identity match for 0, which beats 0's
        /// implicit conversion to the enum.
        /// </summary>
        public static Task<IEnumerable<DoorFieldModel>> GetListAsync(this IDoorManager manager, int controllerId, CancellationToken cancellationToken)
        {
            return manager.GetListAsync(controllerId, DoorExtraFieldType.Standard, cancellationToken);
        }

        public static Task<IEnumerable<DoorFieldModel>> GetListAsync(this IDoorManager manager, int controllerId)
        {
            // Adds Standard, then the int-and-extraFields overload above adds
            // CancellationToken.None.
            return manager.GetListAsync(controllerId, DoorExtraFieldType.Standard);
        }

        public static IEnumerable<DoorFieldModel> GetList(this IDoorManager manager, int controllerId)
        {
            return AsyncHelper.RunSync(() => manager.GetListAsync(controllerId));
        }



        /// <summary>
        /// Goes straight to the manager with controller.Id instead of through the int overload; a
        /// null controller throws NullReferenceException.
        /// </summary>
        public static Task<IEnumerable<DoorFieldModel>> GetListAsync(this IDoorManager manager, IControllerModel controller, DoorExtraFieldType extraFields)
        {
            return manager.GetListAsync(controller.Id, extraFields, CancellationToken.None);
        }

        public static IEnumerable<DoorFieldModel> GetList(this IDoorManager manager, IControllerModel controller, DoorExtraFieldType extraFields)
        {
            return AsyncHelper.RunSync(() => manager.GetListAsync(controller, extraFields));
        }


        /// <summary>
        /// The model form with the caller's token uses Standard extra fields and passes
        /// controller.Id.
        /// </summary>
        public static Task<IEnumerable<DoorFieldModel>> GetListAsync(this IDoorManager manager, IControllerModel controller, CancellationToken cancellationToken)
        {
            return manager.GetListAsync(controller.Id, DoorExtraFieldType.Standard, cancellationToken);
        }

        public static Task<IEnumerable<DoorFieldModel>> GetListAsync(this IDoorManager manager, IControllerModel controller)
        {
            // The chain runs (controller), then (controller, Standard), then
            // manager.GetListAsync(controller.Id, Standard, None).
            return manager.GetListAsync(controller, DoorExtraFieldType.Standard);
        }

        public static IEnumerable<DoorFieldModel> GetList(this IDoorManager manager, IControllerModel controller)
        {
            return AsyncHelper.RunSync(() => manager.GetListAsync(controller));
        }



        /// <summary>
        /// Assigned doors for a controller. These mirror the controller forms of GetList, and the
        /// includeExitDoors variants further down reach a four-argument manager member instead of
        /// this three-argument one.
        /// </summary>
        public static Task<IEnumerable<DoorFieldModel>> GetAssignedAsync(this IDoorManager manager, int controllerId, DoorExtraFieldType extraFields)
        {
            return manager.GetAssignedAsync(controllerId, extraFields, CancellationToken.None);
        }

        public static IEnumerable<DoorFieldModel> GetAssigned(this IDoorManager manager, int controllerId, DoorExtraFieldType extraFields)
        {
            return AsyncHelper.RunSync(() => manager.GetAssignedAsync(controllerId, extraFields));
        }


        public static Task<IEnumerable<DoorFieldModel>> GetAssignedAsync(this IDoorManager manager, int controllerId, CancellationToken cancellationToken)
        {
            // Supplies Standard but keeps the caller's token.
            return manager.GetAssignedAsync(controllerId, DoorExtraFieldType.Standard, cancellationToken);
        }

        public static Task<IEnumerable<DoorFieldModel>> GetAssignedAsync(this IDoorManager manager, int controllerId)
        {
            // Calls the manager directly with Standard and None rather than chaining through other
            // extensions; the resulting call is the same.
            return manager.GetAssignedAsync(controllerId, DoorExtraFieldType.Standard, CancellationToken.None);
        }

        public static IEnumerable<DoorFieldModel> GetAssigned(this IDoorManager manager, int controllerId)
        {
            return AsyncHelper.RunSync(() => manager.GetAssignedAsync(controllerId));
        }



        /// <summary>
        /// The model form with extraFields and a token reads only controller.Id; a null controller
        /// throws before the manager is called.
        /// </summary>
        public static Task<IEnumerable<DoorFieldModel>> GetAssignedAsync(this IDoorManager manager, IControllerModel controller, DoorExtraFieldType extraFields, CancellationToken cancellationToken)
        {
            return manager.GetAssignedAsync(controller.Id, extraFields, cancellationToken);
        }

        public static Task<IEnumerable<DoorFieldModel>> GetAssignedAsync(this IDoorManager manager, IControllerModel controller, DoorExtraFieldType extraFields)
        {
            return manager.GetAssignedAsync(controller, extraFields, CancellationToken.None);
        }

        public static IEnumerable<DoorFieldModel> GetAssigned(this IDoorManager manager, IControllerModel controller, DoorExtraFieldType extraFields)
        {
            return AsyncHelper.RunSync(() => manager.GetAssignedAsync(controller, extraFields));
        }


        public static Task<IEnumerable<DoorFieldModel>> GetAssignedAsync(this IDoorManager manager, IControllerModel controller, CancellationToken cancellationToken)
        {
            return manager.GetAssignedAsync(controller.Id, DoorExtraFieldType.Standard, cancellationToken);
        }

        public static Task<IEnumerable<DoorFieldModel>> GetAssignedAsync(this IDoorManager manager, IControllerModel controller)
        {
            // The chain runs (controller), then (controller, None), then
            // manager.GetAssignedAsync(controller.Id, Standard, None).
            return manager.GetAssignedAsync(controller, CancellationToken.None);
        }

        public static IEnumerable<DoorFieldModel> GetAssigned(this IDoorManager manager, IControllerModel controller)
        {
            return AsyncHelper.RunSync(() => manager.GetAssignedAsync(controller));
        }


        /// <summary>
        /// The includeExitDoors flag passes unchanged to a four-argument manager member. The
        /// overloads without it use the three-argument member instead and supply no value for the
        /// flag, so their handling of exit doors is whatever that member does.
        /// </summary>
        public static Task<IEnumerable<DoorFieldModel>> GetAssignedAsync(this IDoorManager manager, int controllerId, DoorExtraFieldType extraFields, bool includeExitDoors)
        {
            return manager.GetAssignedAsync(controllerId, extraFields, includeExitDoors, CancellationToken.None);
        }

        public static IEnumerable<DoorFieldModel> GetAssigned(this IDoorManager manager, int controllerId, DoorExtraFieldType extraFields, bool includeExitDoors)
        {
            return AsyncHelper.RunSync(() => manager.GetAssignedAsync(controllerId, extraFields, includeExitDoors));
        }


        /// <summary>
        /// The bool sits before the token. A call such as GetAssignedAsync(id, true) cannot bind to
        /// a DoorExtraFieldType overload, because bool has no conversion to the enum.
        /// </summary>
        public static Task<IEnumerable<DoorFieldModel>> GetAssignedAsync(this IDoorManager manager, int controllerId, bool includeExitDoors, CancellationToken cancellationToken)
        {
            return manager.GetAssignedAsync(controllerId, DoorExtraFieldType.Standard, includeExitDoors, cancellationToken);
        }

        public static Task<IEnumerable<DoorFieldModel>> GetAssignedAsync(this IDoorManager manager, int controllerId, bool includeExitDoors)
        {
            // Supplies Standard and None directly to the four-argument manager member, keeping the
            // caller's flag.
            return manager.GetAssignedAsync(controllerId, DoorExtraFieldType.Standard, includeExitDoors, CancellationToken.None);
        }

        public static IEnumerable<DoorFieldModel> GetAssigned(this IDoorManager manager, int controllerId, bool includeExitDoors)
        {
            return AsyncHelper.RunSync(() => manager.GetAssignedAsync(controllerId, includeExitDoors));
        }



        public static Task<IEnumerable<DoorFieldModel>> GetAssignedAsync(this IDoorManager manager, IControllerModel controller, DoorExtraFieldType extraFields, bool includeExitDoors, CancellationToken cancellationToken)
        {
            // Full model form: controller.Id, extraFields, the flag and the token reach the
            // manager in that order.
            return manager.GetAssignedAsync(controller.Id, extraFields, includeExitDoors, cancellationToken);
        }

        public static Task<IEnumerable<DoorFieldModel>> GetAssignedAsync(this IDoorManager manager, IControllerModel controller, DoorExtraFieldType extraFields, bool includeExitDoors)
        {
            return manager.GetAssignedAsync(controller, extraFields, includeExitDoors, CancellationToken.None);
        }

        public static IEnumerable<DoorFieldModel> GetAssigned(this IDoorManager manager, IControllerModel controller, DoorExtraFieldType extraFields, bool includeExitDoors)
        {
            return AsyncHelper.RunSync(() => manager.GetAssignedAsync(controller, extraFields, includeExitDoors));
        }


        public static Task<IEnumerable<DoorFieldModel>> GetAssignedAsync(this IDoorManager manager, IControllerModel controller, bool includeExitDoors, CancellationToken cancellationToken)
        {
            return manager.GetAssignedAsync(controller.Id, DoorExtraFieldType.Standard, includeExitDoors, cancellationToken);
        }

        public static Task<IEnumerable<DoorFieldModel>> GetAssignedAsync(this IDoorManager manager, IControllerModel controller, bool includeExitDoors)
        {
            // The chain runs (controller, flag), then (controller, flag, None), then
            // manager.GetAssignedAsync(controller.Id, Standard, flag, None).
            return manager.GetAssignedAsync(controller, includeExitDoors, CancellationToken.None);
        }

        public static IEnumerable<DoorFieldModel> GetAssigned(this IDoorManager manager, IControllerModel controller, bool includeExitDoors)
        {
            return AsyncHelper.RunSync(() => manager.GetAssignedAsync(controller, includeExitDoors));
        }




        /// <summary>
        /// Unassigned doors mirror the GetAssigned overloads one for one, with the same defaults:
        /// Standard extra fields, CancellationToken.None, and the three-argument manager member
        /// when no flag is given.
        /// </summary>
        public static Task<IEnumerable<DoorFieldModel>> GetUnassignedAsync(this IDoorManager manager, int controllerId, DoorExtraFieldType extraFields)
        {
            return manager.GetUnassignedAsync(controllerId, extraFields, CancellationToken.None);
        }

        public static IEnumerable<DoorFieldModel> GetUnassigned(this IDoorManager manager, int controllerId, DoorExtraFieldType extraFields)
        {
            return AsyncHelper.RunSync(() => manager.GetUnassignedAsync(controllerId, extraFields));
        }


        public static Task<IEnumerable<DoorFieldModel>> GetUnassignedAsync(this IDoorManager manager, int controllerId, CancellationToken cancellationToken)
        {
            return manager.GetUnassignedAsync(controllerId, DoorExtraFieldType.Standard, cancellationToken);
        }

        public static Task<IEnumerable<DoorFieldModel>> GetUnassignedAsync(this IDoorManager manager, int controllerId)
        {
            // Calls the manager directly with Standard and None, matching the equivalent assigned
            // overload.
            return manager.GetUnassignedAsync(controllerId, DoorExtraFieldType.Standard, CancellationToken.None);
        }

        public static IEnumerable<DoorFieldModel> GetUnassigned(this IDoorManager manager, int controllerId)
        {
            return AsyncHelper.RunSync(() => manager.GetUnassignedAsync(controllerId));
        }



        public static Task<IEnumerable<DoorFieldModel>> GetUnassignedAsync(this IDoorManager manager, IControllerModel controller, DoorExtraFieldType extraFields, CancellationToken cancellationToken)
        {
            // Model form with the caller's token: only controller.Id is read, and a null
            // controller throws NullReferenceException.
            return manager.GetUnassignedAsync(controller.Id, extraFields, cancellationToken);
        }

        public static Task<IEnumerable<DoorFieldModel>> GetUnassignedAsync(this IDoorManager manager, IControllerModel controller, DoorExtraFieldType extraFields)
        {
            return manager.GetUnassignedAsync(controller, extraFields, CancellationToken.None);
        }

        public static IEnumerable<DoorFieldModel> GetUnassigned(this IDoorManager manager, IControllerModel controller, DoorExtraFieldType extraFields)
        {
            return AsyncHelper.RunSync(() => manager.GetUnassignedAsync(controller, extraFields));
        }


        public static Task<IEnumerable<DoorFieldModel>> GetUnassignedAsync(this IDoorManager manager, IControllerModel controller, CancellationToken cancellationToken)
        {
            return manager.GetUnassignedAsync(controller.Id, DoorExtraFieldType.Standard, cancellationToken);
        }

        public static Task<IEnumerable<DoorFieldModel>> GetUnassignedAsync(this IDoorManager manager, IControllerModel controller)
        {
            // The chain runs (controller), then (controller, None), then
            // manager.GetUnassignedAsync(controller.Id, Standard, None).
            return manager.GetUnassignedAsync(controller, CancellationToken.None);
        }

        public static IEnumerable<DoorFieldModel> GetUnassigned(this IDoorManager manager, IControllerModel controller)
        {
            return AsyncHelper.RunSync(() => manager.GetUnassignedAsync(controller));
        }



        /// <summary>
        /// The flag variant uses the four-argument manager member with CancellationToken.None; the
        /// flag itself is not changed.
        /// </summary>
        public static Task<IEnumerable<DoorFieldModel>> GetUnassignedAsync(this IDoorManager manager, int controllerId, DoorExtraFieldType extraFields, bool includeExitDoors)
        {
            return manager.GetUnassignedAsync(controllerId, extraFields, includeExitDoors, CancellationToken.None);
        }

        public static IEnumerable<DoorFieldModel> GetUnassigned(this IDoorManager manager, int controllerId, DoorExtraFieldType extraFields, bool includeExitDoors)
        {
            return AsyncHelper.RunSync(() => manager.GetUnassignedAsync(controllerId, extraFields, includeExitDoors));
        }


        public static Task<IEnumerable<DoorFieldModel>> GetUnassignedAsync(this IDoorManager manager, int controllerId, bool includeExitDoors, CancellationToken cancellationToken)
        {
            // Keeps the caller's token and flag and adds Standard extra fields.
            return manager.GetUnassignedAsync(controllerId, DoorExtraFieldType.Standard, includeExitDoors, cancellationToken);
        }

        public static Task<IEnumerable<DoorFieldModel>> GetUnassignedAsync(this IDoorManager manager, int controllerId, bool includeExitDoors)
        {
            return manager.GetUnassignedAsync(controllerId, DoorExtraFieldType.Standard, includeExitDoors, CancellationToken.None);
        }

        public static IEnumerable<DoorFieldModel> GetUnassigned(this IDoorManager manager, int controllerId, bool includeExitDoors)
        {
            return AsyncHelper.RunSync(() => manager.GetUnassignedAsync(controllerId, includeExitDoors));
        }



        public static Task<IEnumerable<DoorFieldModel>> GetUnassignedAsync(this IDoorManager manager, IControllerModel controller, DoorExtraFieldType extraFields, bool includeExitDoors, CancellationToken cancellationToken)
        {
            // Full model form: controller.Id, extraFields, the flag and the token go to the
            // manager unchanged.
            return manager.GetUnassignedAsync(controller.Id, extraFields, includeExitDoors, cancellationToken);
        }

        public static Task<IEnumerable<DoorFieldModel>> GetUnassignedAsync(this IDoorManager manager, IControllerModel controller, DoorExtraFieldType extraFields, bool includeExitDoors)
        {
            return manager.GetUnassignedAsync(controller, extraFields, includeExitDoors, CancellationToken.None);
        }

        public static IEnumerable<DoorFieldModel> GetUnassigned(this IDoorManager manager, IControllerModel controller, DoorExtraFieldType extraFields, bool includeExitDoors)
        {
            return AsyncHelper.RunSync(() => manager.GetUnassignedAsync(controller, extraFields, includeExitDoors));
        }


        public static Task<IEnumerable<DoorFieldModel>> GetUnassignedAsync(this IDoorManager manager, IControllerModel controller, bool includeExitDoors, CancellationToken cancellationToken)
        {
            return manager.GetUnassignedAsync(controller.Id, DoorExtraFieldType.Standard, includeExitDoors, cancellationToken);
        }

        public static Task<IEnumerable<DoorFieldModel>> GetUnassignedAsync(this IDoorManager manager, IControllerModel controller, bool includeExitDoors)
        {
            // The chain runs (controller, flag), then (controller, flag, None), then
            // manager.GetUnassignedAsync(controller.Id, Standard, flag, None).
            return manager.GetUnassignedAsync(controller, includeExitDoors, CancellationToken.None);
        }

        public static IEnumerable<DoorFieldModel> GetUnassigned(this IDoorManager manager, IControllerModel controller, bool includeExitDoors)
        {
            // Synchronous end of that chain: AsyncHelper.RunSync returns the sequence the manager
            // produced, uncopied.
            return AsyncHelper.RunSync(() => manager.GetUnassignedAsync(controller, includeExitDoors));
        }
    }
}
