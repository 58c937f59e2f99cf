/*
 * Gives IAccessLevelService blocking counterparts of four of its asynchronous reads: a filtered
 * list, a template list, a list by owner and a single access level. Each method wraps the matching
 * async call in a lambda and returns whatever AsyncHelper.RunSync yields, so callers get plain
 * results instead of tasks.
 */
using Renvenor.Entrapass.SmartService.Client.Business.Services;
using Renvenor.Entrapass.SmartService.Client.Business.Models.AccessLevels;
using System.Collections.Generic; 

namespace Renvenor.Entrapass.SmartService.Client
{
  public static class AccessLevelServiceExtensions
  {
    /// <summary>
    /// Get Access Level list
    /// </summary>
    public static IEnumerable<AccessLevelFieldModel> GetList(this IAccessLevelService service, AccessLevelExtraFieldType extraFields = AccessLevelExtraFieldType.Standard, AccessLevelOptions options = null)
    {
      // Both defaults pass straight through, so GetList() requests Standard extra fields with null
      // options.
      return AsyncHelper.RunSync(() => service.GetListAsync(extraFields, options));
    }

    /// <summary>
    /// Get list of Access Level templates
    /// </summary>
    public static IEnumerable<AccessLevelTemplateModel> GetTemplateList(this IAccessLevelService service, int dataRootId)
    {
      return AsyncHelper.RunSync(() => service.GetTemplateListAsync(dataRootId));
    }

    /// <summary>
    /// Get Access Level list
    /// </summary>
    public static IEnumerable<AccessLevelFieldModel> GetListByOwner(this IAccessLevelService service, int ownerId)
    {
      return AsyncHelper.RunSync(() => service.GetListByOwnerAsync(ownerId));
    }

    /// <summary>
    /// Get Access Level
    /// </summary>
    public static AccessLevelModel Get(this IAccessLevelService service, int accessLevelId)
    {
      // The id goes to GetAsync unchanged and nothing here checks it.
      return AsyncHelper.RunSync(() => service.GetAsync(accessLevelId));
    }
  }
}
