/*
 * Exposes ITaskService.GetListAsync as a blocking GetList that forwards the extra-field selection,
 * which defaults to Standard, and the cancellation token through AsyncHelper.RunSync.
 */
namespace Renvenor.Entrapass.SmartService.Client
{
    using System.Collections.Generic;
    using System.Threading;
    using Renvenor.Entrapass.SmartService.Client.Business.Models.Task;
    using Renvenor.Entrapass.SmartService.Client.Business.Services;

    public static class TaskServiceExtensions
    {
        public static IEnumerable<TaskFieldModel> GetList(this ITaskService service, TaskExtraFieldType extraFields = TaskExtraFieldType.Standard, CancellationToken cancellationToken = default)
        {
            return AsyncHelper.RunSync(() => service.GetListAsync(extraFields, cancellationToken));
        }
    }
}
