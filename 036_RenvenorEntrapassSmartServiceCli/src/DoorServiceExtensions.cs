/*
 * Adds blocking and model-taking shortcuts over the asynchronous door operations of IDoorService.
 * These cover listing doors by controller, owner or site, reading details, hierarchy, outputs,
 * schedules and last access, and door commands such as lock, unlock, arm, output and reader
 * control. Each synchronous method builds a lambda that starts the matching async call and hands
 * it to AsyncHelper.RunSync, returning the plain result type instead of a Task. Async overloads
 * that take a model read its Id and forward it to the id-based service call. Many synchronous
 * model overloads go through those async overloads, so a null model fails at that Id read.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.SmartService.Client.Business.Models.ObjectLinks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Schedules;
using Renvenor.Entrapass.SmartService.Client.Business.Services;

namespace Renvenor.Entrapass.SmartService.Client
{
  public static class DoorServiceExtensions
  {
    #region Overloads

    /// <summary>
    /// This is the overload chosen when only the service is given, since every other GetList
    /// overload needs options, a controller id or a controller; extraFields then stays Standard.
    /// </summary>
    public static IEnumerable<DoorFieldModel> GetList(
      this IDoorService service, 
      DoorExtraFieldType extraFields = DoorExtraFieldType.Standard, 
      System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken)
      ) 
    {
      // The lambda captures extraFields and the token; RunSync is given the function that starts
      // the call, and its result is returned directly as the door list.
      return AsyncHelper.RunSync(() => service.GetListAsync(extraFields, cancellationToken));
    }


    /// <summary>
    /// The options object is forwarded unchanged, null included, to the options-based GetListAsync
    /// of the service.
    /// </summary>
    public static IEnumerable<DoorFieldModel> GetList(
      this IDoorService service, 
      DoorOptions options, 
      DoorExtraFieldType extraFields = DoorExtraFieldType.Standard, 
      System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken)
      ) 
    {
      return AsyncHelper.RunSync(() => service.GetListAsync(options, extraFields, cancellationToken));
    }


    public static IEnumerable<DoorFieldModel> GetList(
      this IDoorService service, 
      int controllerId, 
      DoorExtraFieldType extraFields = DoorExtraFieldType.Standard, 
      System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken)
      ) 
    {
      // An int argument selects this overload; the id is passed to the service without checks, so
      // zero or negative ids are left for the service to handle.
      return AsyncHelper.RunSync(() => service.GetListAsync(controllerId, extraFields, cancellationToken));
    }


    public static Task<IEnumerable<DoorFieldModel>> GetListAsync(
      this IDoorService service,
      IControllerModel controller, 
      DoorExtraFieldType extraFields = DoorExtraFieldType.Standard, 
      System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken)
      ) 
    {
      // controller.Id is read before any service call, so a null controller raises
      // NullReferenceException here and nothing reaches the service.
      return service.GetListAsync(controller.Id, extraFields, cancellationToken);
    }


    public static IEnumerable<DoorFieldModel> GetList(
      this IDoorService service,
      IControllerModel controller, 
      DoorExtraFieldType extraFields = DoorExtraFieldType.Standard, 
      System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken)
      ) 
    {
      // Passing the controller object rather than its Id means the Id read happens inside the call
      // handed to RunSync, through the IControllerModel-taking GetListAsync.
      return AsyncHelper.RunSync(() => service.GetListAsync(controller, extraFields, cancellationToken));
    }


    public static IEnumerable<DoorFieldModel> GetListOwner(
      this IDoorService service, 
      int ownerId,
      bool includeUndefined = false, 
      DoorExtraFieldType extraFields = DoorExtraFieldType.Standard, 
      System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken)
      ) 
    {
      // includeUndefined defaults to false and is forwarded with ownerId exactly as given.
      return AsyncHelper.RunSync(() => service.GetListOwnerAsync(ownerId, includeUndefined, extraFields, cancellationToken));
    }

    public static IEnumerable<DoorFieldModel> GetListOwner(
      this IDoorService service,
      DoorExtraFieldType extraFields = DoorExtraFieldType.Standard, 
      DoorOptions doorOptions = null,
      System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken)
      ) 
    {
      // A bare GetListOwner() call with no owner id resolves to this overload; doorOptions stays
      // null and is passed to the service as null, not replaced by an empty options object.
      return AsyncHelper.RunSync(() => service.GetListOwnerAsync(extraFields, doorOptions, cancellationToken));
    }


    public static IEnumerable<DoorFieldModel> GetListBySite(
      this IDoorService service, 
      int siteId, 
      DoorExtraFieldType extraFields = DoorExtraFieldType.Standard, 
      System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken)
      ) 
    {
      // The site id is forwarded as is, together with the chosen extra field set and the token.
      return AsyncHelper.RunSync(() => service.GetListBySiteAsync(siteId, extraFields, cancellationToken));
    }


    public static DoorModel Get(this IDoorService service, 
      int doorId,
      System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken)
      ) 
    {
      // Unwraps the single DoorModel that GetAsync produces for the given id.
      return AsyncHelper.RunSync(() => service.GetAsync(doorId, cancellationToken));
    }


    public static Task<DoorModel> GetAsync(this IDoorService service, 
      IDoorModel door,
      System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken)
      ) 
    {
      // Only door.Id is used from the model, so any IDoorModel works, but a null door throws
      // before the service is called.
      return service.GetAsync(door.Id, cancellationToken);
    }


    public static DoorModel Get(this IDoorService service, 
      IDoorModel door,
      System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken)
      ) 
    {
      // Goes through the IDoorModel-taking GetAsync, so the Id read happens inside the lambda run
      // by RunSync.
      return AsyncHelper.RunSync(() => service.GetAsync(door, cancellationToken));
    }

    
    public static Task<IEnumerable<DoorFieldModel>> GetAssignedAsync(
      this IDoorService service,
      IControllerModel controller, 
      DoorExtraFieldType extraFields = DoorExtraFieldType.Standard, 
      bool? includeExitDoors = null, 
      System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken)
      ) 
    {
      // includeExitDoors stays null unless the caller sets it, and null is forwarded as is rather
      // than being turned into false.
      return service.GetAssignedAsync(controller.Id, extraFields, includeExitDoors, cancellationToken);
    }


    public static IEnumerable<DoorFieldModel> GetAssigned(this IDoorService service, 
      int controllerId,
      DoorExtraFieldType extraFields = DoorExtraFieldType.Standard, 
      bool? includeExitDoors = null, 
      System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken)
      ) 
    {
      // Same arguments as the async service call, including the nullable includeExitDoors,
      // returned as the unwrapped door list.
      return AsyncHelper.RunSync(() => service.GetAssignedAsync(controllerId, extraFields, includeExitDoors, cancellationToken));
    }


    public static IEnumerable<DoorFieldModel> GetAssigned(
      this IDoorService service,
      IControllerModel controller, 
      DoorExtraFieldType extraFields = DoorExtraFieldType.Standard, 
      bool? includeExitDoors = null, 
      System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken)
      ) 
    {
      // The controller reaches the service through the model-taking GetAssignedAsync, which
      // supplies controller.Id.
      return AsyncHelper.RunSync(() => service.GetAssignedAsync(controller, extraFields, includeExitDoors, cancellationToken));
    }


    public static Task<IEnumerable<DoorFieldModel>> GetUnassignedAsync(
      this IDoorService service,
      IControllerModel controller, 
      DoorExtraFieldType extraFields = DoorExtraFieldType.Standard, 
      bool? includeExitDoors = null, 
      System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken)
      ) 
    {
      // Reads controller.Id here, so a null controller fails before the unassigned list is
      // requested.
      return service.GetUnassignedAsync(controller.Id, extraFields, includeExitDoors, cancellationToken);
    }


    public static IEnumerable<DoorFieldModel> GetUnassigned(
      this IDoorService service,
      IControllerModel controller, 
      DoorExtraFieldType extraFields = DoorExtraFieldType.Standard, 
      bool? includeExitDoors = null, 
      System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken)
      ) {
      // Routes through the IControllerModel-taking GetUnassignedAsync, keeping the Id read in one
      // place.
      return AsyncHelper.RunSync(() => service.GetUnassignedAsync(controller, extraFields, includeExitDoors, cancellationToken));
    }


    /// <summary>
    /// controllerId is nullable and defaults to null, so GetUnassigned() with no controller
    /// forwards null to the service; passing an IControllerModel picks the overload above instead.
    /// </summary>
    public static IEnumerable<DoorFieldModel> GetUnassigned(
      this IDoorService service,
      int? controllerId = null, 
      DoorExtraFieldType extraFields = DoorExtraFieldType.Standard, 
      bool? includeExitDoors = null, 
      System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken)
      ) 
    {
      return AsyncHelper.RunSync(() => service.GetUnassignedAsync(controllerId, extraFields, includeExitDoors, cancellationToken));
    }


    /// <summary>
    /// No token is taken or passed here, so callers have no way to cancel a call made through this
    /// wrapper.
    /// </summary>
    public static IEnumerable<HierarchyModel> GetHierarchy(this IDoorService service, int controllerId) => 
      AsyncHelper.RunSync(() => service.GetHierarchyAsync(controllerId));


    public static Task<IEnumerable<HierarchyModel>> GetHierarchyAsync(this IDoorService service, 
      IDoorModel door,
      System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken)
      ) 
    {
      // The door Id is the only value sent; the token is forwarded unchanged.
      return service.GetHierarchyAsync(door.Id, cancellationToken);
    }


    /// <summary>
    /// The argument is a door model; its Id reaches the service through the IDoorModel-taking
    /// GetHierarchyAsync, so a null argument fails on that Id read.
    /// </summary>
    public static IEnumerable<HierarchyModel> GetHierarchy(this IDoorService service, 
      IDoorModel controller
      ) 
    {
      return AsyncHelper.RunSync(() => service.GetHierarchyAsync(controller));
    }


    /// <summary>
    /// Takes a raw door id and no token, returning the single features model unwrapped.
    /// </summary>
    public static DoorFeaturesModel GetFeatures(this IDoorService service, int doorId) => 
      AsyncHelper.RunSync(() => service.GetFeaturesAsync(doorId));


    public static Task<IEnumerable<DoorLastAccessModel>> GetLastAccessAsync(this IDoorService service, 
      int doorId, 
      DoorTypes doorAccessType,
      System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken)
      ) 
    {
      // All three arguments are forwarded unchanged; doorAccessType is passed through without
      // interpretation here.
      return service.GetLastAccessAsync(doorId, doorAccessType, cancellationToken);
    }


    public static Task<IEnumerable<DoorLastAccessModel>> GetLastAccessAsync(
      this IDoorService service,
      IDoorModel door, 
      DoorTypes doorAccessType,
      System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken)
      ) 
    {
      // Same as the id-based form except that the id comes from door.Id, which throws for a null
      // door.
      return service.GetLastAccessAsync(door.Id, doorAccessType, cancellationToken);
    }


    public static IEnumerable<DoorLastAccessModel> GetLastAccess(
      this IDoorService service,
      IDoorModel door, 
      DoorTypes doorAccessType) 
    {
      // No token is offered; the door goes through the IDoorModel overload above, which reads
      // door.Id.
      return AsyncHelper.RunSync(() => service.GetLastAccessAsync(door, doorAccessType));
    }


    /// <summary>
    /// Returns one DoorLastAccessModel rather than a list, from the service's
    /// GetLastestAccessAsync.
    /// </summary>
    public static DoorLastAccessModel GetLastestAccess(this IDoorService service, int doorId, DoorTypes doorAccessType) => 
      AsyncHelper.RunSync(() => service.GetLastestAccessAsync(doorId, doorAccessType));


    /// <summary>
    /// Door id in, unwrapped output list out, with no token.
    /// </summary>
    public static IEnumerable<DoorOutputModel> GetOutputList(this IDoorService service, int doorId) => 
      AsyncHelper.RunSync(() => service.GetOutputListAsync(doorId));


    public static Task<IEnumerable<DoorOutputModel>> GetOutputListAsync(
      this IDoorService service,
      IDoorModel door,
      System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken)
      ) 
    {
      // door.Id is read here, so a null door fails before the service is asked for outputs.
      return service.GetOutputListAsync(door.Id, cancellationToken);
    }


    public static IEnumerable<DoorOutputModel> GetOutputList(this IDoorService service, 
      IDoorModel door) 
    {
      // Delegates to the model-taking GetOutputListAsync above, so the Id read happens inside
      // RunSync's call.
      return AsyncHelper.RunSync(() => service.GetOutputListAsync(door));
    }


    /// <summary>
    /// allowExtended has no default and must always be supplied; includeUndefined defaults to
    /// false.
    /// </summary>
    public static IEnumerable<ScheduleFieldModel> GetScheduleList(
      this IDoorService service, 
      int doorId,
      bool allowExtended, 
      bool includeUndefined = false, 
      System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken)
      ) 
    {
      // The token captured by the lambda is the only cancellation path for this blocking call.
      return AsyncHelper.RunSync(() => service.GetScheduleListAsync(doorId, allowExtended, includeUndefined, cancellationToken));
    }


    /// <summary>
    /// Returns the door's access level model for the given id, with no token.
    /// </summary>
    public static DoorAccessLevelModel GetAccessLevel(this IDoorService service, int doorId) => 
      AsyncHelper.RunSync(() => service.GetAccessLevelAsync(doorId));


    /// <summary>
    /// The whole DoorModel is handed to UpdateAsync, not just an Id, and the service's bool result
    /// is returned as is.
    /// </summary>
    public static bool Update(this IDoorService service, DoorModel door) => 
      AsyncHelper.RunSync(() => service.UpdateAsync(door));


    /// <summary>
    /// Returns the bool result of DeleteAsync for the id.
    /// </summary>
    public static bool Delete(this IDoorService service, int doorId) => 
      AsyncHelper.RunSync(() => service.DeleteAsync(doorId));


    public static Task<bool> DeleteAsync(this IDoorService service, 
      IDoorModel door,
      System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken)
      ) 
    {
      // Uses door.Id, so deleting through a null model throws before any service call.
      return service.DeleteAsync(door.Id, cancellationToken);
    }


    public static bool Delete(this IDoorService service, 
      IDoorModel door) => 
      AsyncHelper.RunSync(() => service.DeleteAsync(door));


    /// <summary>
    /// The id-based unlock, returning the service's bool result.
    /// </summary>
    public static bool Unlock(this IDoorService service, int doorId) => 
      AsyncHelper.RunSync(() => service.UnlockAsync(doorId));


    public static Task<bool> UnlockAsync(this IDoorService service, 
      IDoorModel door,
      System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken)
      ) 
    {
      // door.Id is read here, so a null door throws before the unlock request.
      return service.UnlockAsync(door.Id, cancellationToken);
    }


    public static bool Unlock(this IDoorService service, 
      IDoorModel door) => 
      AsyncHelper.RunSync(() => service.UnlockAsync(door));


    /// <summary>
    /// The id-based lock, returning the service's bool result.
    /// </summary>
    public static bool Lock(this IDoorService service, int doorId) => 
      AsyncHelper.RunSync(() => service.LockAsync(doorId));


    public static Task<bool> LockAsync(this IDoorService service, 
      IDoorModel door,
      System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken)
      ) 
    {
      // door.Id is read here, so a null door throws before the lock request.
      return service.LockAsync(door.Id, cancellationToken);
    }


    public static Task<bool> ArmAsync(this IDoorService service, 
      IDoorModel door,
      System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken)
      ) 
    {
      // Passes null as the middle argument of ArmAsync; callers who need another value must call
      // the service's ArmAsync directly.
      return service.ArmAsync(door.Id, null, cancellationToken);
    }


    public static Task<bool> DisarmAsync(this IDoorService service, 
      IDoorModel door,
      System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken)
      ) 
    {
      // Mirrors ArmAsync above, also sending null as the middle argument.
      return service.DisarmAsync(door.Id, null, cancellationToken);
    }


    public static bool Lock(this IDoorService service, 
      IDoorModel door) => 
      AsyncHelper.RunSync(() => service.LockAsync(door));


    public static bool UnlockTemporary(
      this IDoorService service, int doorId, TimeSpan duration) => 
      AsyncHelper.RunSync(() => service.UnlockTemporaryAsync(doorId, duration));


    public static Task<bool> UnlockTemporaryAsync(
      this IDoorService service,
      IDoorModel door, 
      TimeSpan duration,
      System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken)
      ) 
    {
      // Uses door.Id with the duration and token unchanged.
      return service.UnlockTemporaryAsync(door.Id, duration, cancellationToken);
    }


    public static bool UnlockTemporary(this IDoorService service, 
      IDoorModel door, TimeSpan duration) => 
      AsyncHelper.RunSync(() => service.UnlockTemporaryAsync(door, duration));

      
    public static bool ActiveOutput(this IDoorService service, int outputId) => 
      AsyncHelper.RunSync(() => service.ActiveOutputAsync(outputId));


    public static Task<bool> ActiveOutputAsync(
      this IDoorService service,
      DoorOutputModel output,
      System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken)
      ) 
    {
      // Only output.Id is read from the DoorOutputModel, so a null output throws here.
      return service.ActiveOutputAsync(output.Id, cancellationToken);
    }


    public static bool ActiveOutput(this IDoorService service, 
      DoorOutputModel output) => 
      AsyncHelper.RunSync(() => service.ActiveOutputAsync(output));


    public static bool EnableReader(
      this IDoorService service, int doorId, bool force = false) => 
      AsyncHelper.RunSync(() => service.EnableReaderAsync(doorId, force));


    public static Task<bool> DeactiveOutpusAsync(
      this IDoorService service, int outputId, 
      System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken)
      ) 
    {
      // Despite its own name, this forwards to the DeactiveOutputAsync of the service with the
      // output id and token.
      return service.DeactiveOutputAsync(outputId, cancellationToken);
    }


    public static bool DeactiveOutpus(
      this IDoorService service, int outputId) => 
      AsyncHelper.RunSync(() => service.DeactiveOutpusAsync(outputId));


    public static Task<bool> DeactiveOutpusAsync(
      this IDoorService service,
      DoorOutputModel output, 
      System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken)
      ) 
    {
      // Reads output.Id, so a null output throws before the service call.
      return service.DeactiveOutputAsync(output.Id, cancellationToken);
    }


public static bool DeactiveOutpus(this IDoorService service, 
      DoorOutputModel output) => 
      AsyncHelper.RunSync(() => service.DeactiveOutpusAsync(output));


    public static bool DisableReader(
      this IDoorService service, int doorId, bool force = false) => 
      AsyncHelper.RunSync(() => service.DisableReaderAsync(doorId, force));


    /// <summary>
    /// Door id in, bool out, with no token.
    /// </summary>
    public static bool OneTimeAccess(this IDoorService service, int doorId) => 
      AsyncHelper.RunSync(() => service.OneTimeAccessAsync(doorId));


    /// <summary>
    /// Returns the bool from DoorBackToScheduleAsync for the id.
    /// </summary>
    public static bool DoorBackToSchedule(this IDoorService service, int doorId) => 
      AsyncHelper.RunSync(() => service.DoorBackToScheduleAsync(doorId));


    /// <summary>
    /// Returns the bool from DoorContactBackToScheduleAsync for the id.
    /// </summary>
    public static bool DoorContactBackToSchedule(this IDoorService service, int doorId) => 
      AsyncHelper.RunSync(() => service.DoorContactBackToScheduleAsync(doorId));


    /// <summary>
    /// Returns the bool from DoorContactDisableAsync for the id.
    /// </summary>
    public static bool DoorContactDisable(this IDoorService service, int doorId) => 
      AsyncHelper.RunSync(() => service.DoorContactDisableAsync(doorId));


    public static bool ModifySchedule(
      this IDoorService service,
      int doorId, int scheduleId,
      System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken)
      ) 
    {
      // One of the few blocking command wrappers that accepts a token; it is captured by the
      // lambda and reaches ModifyScheduleAsync with both ids.
      return AsyncHelper.RunSync(() => service.ModifyScheduleAsync(doorId, scheduleId, cancellationToken));
    }

    #endregion Overloads
  }
}
