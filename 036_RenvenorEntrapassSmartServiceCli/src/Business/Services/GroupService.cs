/*
 * Lists floor groups in three ways through the inherited CommandHandler and maps each reply into
 * FloorGroupFieldModel items. The three ways are the whole list, the list for an owner built from
 * ListOwnerOptions, and the owner's groups from a dedicated query.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Groups;
using Renvenor.Entrapass.SmartService.Client.Business.Options.Generic;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries.Generic;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services
{
    public class GroupService : ServiceBase, IGroupService
    {
        public GroupService(ISmartService smartService) : base(smartService)
        {
        }

        /// <summary>
        /// The extra-field enum becomes the options' ExtraFields through ToStringArray. Standard is
        /// used when the caller passes nothing.
        /// </summary>
        public async Task<IEnumerable<FloorGroupFieldModel>> GetFloorGroupListAsync(FloorGroupExtraFieldType extraFields = FloorGroupExtraFieldType.Standard, CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<FloorGroupFieldModel>>(await CommandHandler.ExecuteGetAsync(new GetListCommandQuery(new ListOptions(ComponentType.FloorGroup) { ExtraFields = extraFields.ToStringArray() }), cancellationToken).ConfigureAwait(false));

        /// <summary>
        /// includeUndefined defaults to false, so undefined entries come back only when a caller
        /// asks for them. The owner id goes into the ListOwnerOptions constructor.
        /// </summary>
        public async Task<IEnumerable<FloorGroupFieldModel>> GetFloorGroupListOwnerAsync(int ownerId, bool includeUndefined = false, FloorGroupExtraFieldType extraFields = FloorGroupExtraFieldType.Standard, CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<FloorGroupFieldModel>>(await CommandHandler.ExecuteGetAsync(new GetListOwnerCommandQuery(new ListOwnerOptions(ComponentType.FloorGroup, ownerId) { IncludeUndefined = includeUndefined, ExtraFields = extraFields.ToStringArray() }), cancellationToken).ConfigureAwait(false));

        /// <summary>
        /// Unlike the owner list above, this query takes only the owner id, so no extra fields or
        /// undefined entries can be requested.
        /// </summary>
        public async Task<IEnumerable<FloorGroupFieldModel>> GetFloorGroupOwnerAsync(int ownerId, CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<FloorGroupFieldModel>>(await CommandHandler.ExecuteGetAsync(new GetFloorGroupsByOwnerCommandQuery(ownerId), cancellationToken).ConfigureAwait(false));
    }
}
