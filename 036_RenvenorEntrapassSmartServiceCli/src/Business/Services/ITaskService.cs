using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Task;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services
{
    /// <summary>
    /// Used to manage task related calls made to the SmartService.
    /// </summary>
    public interface ITaskService
    {
        /// <summary>
        /// Retrieves a list of <see cref="TaskFieldModel"/>
        /// </summary>
        Task<IEnumerable<TaskFieldModel>> GetListAsync(TaskExtraFieldType extraFields = TaskExtraFieldType.Standard, CancellationToken cancellationToken = default(CancellationToken));
    }
}
