/*
 * Gives IActionSchedulerService blocking counterparts of its asynchronous calls: a door list by
 * owner, plus listing, reading, adding, updating and deleting action schedulers. Every method
 * wraps the async call in a lambda and returns the result of AsyncHelper.RunSync, so the service
 * method is invoked only when RunSync calls that lambda.
 */
using System.Collections.Generic;
using Renvenor.Entrapass.SmartService.Client.Business.Models.ActionScheduler;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.SmartService.Client.Business.Services;

namespace Renvenor.Entrapass.SmartService.Client
{
  public static class ActionSchedulerServiceExtensions
  {
    /// <summary>
    /// Get Door's list
    /// </summary>
    public static IEnumerable<DoorFieldModel> GetDoorListOwner(this IActionSchedulerService service, int ownerId, bool includeUndefined = false, DoorExtraFieldType extraFieldType = DoorExtraFieldType.Standard)
    {
      // With the defaults, GetDoorListOwner(5) asks for owner 5's doors with includeUndefined
      // false and Standard extra fields.
      return AsyncHelper.RunSync(() => service.GetDoorListOwnerAsync(ownerId, includeUndefined, extraFieldType));
    }

    /// <summary>
    /// Get Action Scheduler list
    /// </summary>
    public static IEnumerable<ActionSchedulerFieldModel> GetList(this IActionSchedulerService service)
    {
      return AsyncHelper.RunSync(() => service.GetListAsync());
    }

    /// <summary>
    /// Get Action Scheduler
    /// </summary>
    public static ActionSchedulerModel Get(this IActionSchedulerService service, int actionSchedulerId)
    {
      return AsyncHelper.RunSync(() => service.GetAsync(actionSchedulerId));
    }

    /// <summary>
    /// Add new Action Scheduler
    /// </summary>
    public static ActionSchedulerModel Add(this IActionSchedulerService service, ActionSchedulerModel model)
    {
      // Add returns a model, while Update and Delete return a bool, each passed back from the
      // service unchanged.
      return AsyncHelper.RunSync(() => service.AddAsync(model));
    }

    /// <summary>
    /// Update Action Scheduler
    /// </summary>
    public static bool Update(this IActionSchedulerService service, ActionSchedulerModel model)
    {
      return AsyncHelper.RunSync(() => service.UpdateAsync(model));
    }

    /// <summary>
    /// Delete Action Scheduler
    /// </summary>
    public static bool Delete(this IActionSchedulerService service, int actionSchedulerId)
    {
      // Nothing here catches exceptions, so a failure reaches the caller in whatever form RunSync
      // surfaces it.
      return AsyncHelper.RunSync(() => service.DeleteAsync(actionSchedulerId));
    }
  }
}
