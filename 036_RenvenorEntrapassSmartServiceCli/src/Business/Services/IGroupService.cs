/*
 * Async contract for floor groups, each result a FloorGroupFieldModel sequence: all groups, the
 * groups listed for one owner id, or one owner's groups.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Groups;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services
{
    public interface IGroupService
    {
        Task<IEnumerable<FloorGroupFieldModel>> GetFloorGroupListAsync(FloorGroupExtraFieldType extraFields = FloorGroupExtraFieldType.Standard, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// includeUndefined defaults to false and extraFields to FloorGroupExtraFieldType.Standard,
        /// so a call that passes only ownerId uses both defaults.
        /// </summary>
        Task<IEnumerable<FloorGroupFieldModel>> GetFloorGroupListOwnerAsync(int ownerId, bool includeUndefined = false, FloorGroupExtraFieldType extraFields = FloorGroupExtraFieldType.Standard, CancellationToken cancellationToken = default(CancellationToken));

        Task<IEnumerable<FloorGroupFieldModel>> GetFloorGroupOwnerAsync(int ownerId, CancellationToken cancellationToken = default(CancellationToken));
    }
}
