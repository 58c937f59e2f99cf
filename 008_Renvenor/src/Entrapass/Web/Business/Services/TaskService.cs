/*
 * Passes task list requests to the SmartService context's task client, forwarding the chosen extra
 * fields and the cancellation token unchanged and returning its task without awaiting it.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Task;

namespace Renvenor.Entrapass.Web.Business.Services
{
    public class TaskService
    {
        private readonly ISmartServiceContext context;
        public TaskService(ISmartServiceContext context)
        {
            this.context = context;
        }
        public Task<IEnumerable<TaskFieldModel>> GetListAsync(TaskExtraFieldType extraFieldType, CancellationToken cancellationToken)
        {
            return this.context.Task.GetListAsync(extraFieldType, cancellationToken);
        }
    }
}
