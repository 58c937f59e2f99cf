/*
 * Lists task components from the SmartService: a generic list query for the Task component type
 * carries the requested extra fields as strings, and the answer is mapped into task field models.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Task;
using Renvenor.Entrapass.SmartService.Client.Business.Options.Generic;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries.Generic;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services
{
    public class TaskService : ServiceBase, ITaskService
    {
        public TaskService(ISmartService smartService) : base(smartService)
        {
        }

        /// <summary>
        /// The extra-field flags become strings through ToStringArray; with the default Standard
        /// the list asks for the standard fields only.
        /// </summary>
        public async Task<IEnumerable<TaskFieldModel>> GetListAsync(TaskExtraFieldType extraFields = TaskExtraFieldType.Standard, CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<TaskFieldModel>>(await CommandHandler.ExecuteGetAsync(new GetListCommandQuery(new ListOptions(ComponentType.Task) { ExtraFields = extraFields.ToStringArray() }), cancellationToken).ConfigureAwait(false));
    }
}
