/*
 * Part of DoorService: lists door groups, reads the single doors of an owner and adds a door
 * group. The lists ask the generic list queries for ComponentType.Group and map the rows to
 * DoorFieldModel, so a group comes back in the same model as a door.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.SmartService.Client.Business.Options.Generic;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries.Generic;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services
{
    /// <summary>
    /// Door groups (the generic lists of component Group, listed as doors) and the single doors of a
    /// connection.
    /// </summary>
    public partial class DoorService
    {
        /// <summary>
        /// includeUndefined and the extra fields pass to the owner list options as given.
        /// </summary>
        public async Task<IEnumerable<DoorFieldModel>> GetDoorGroupListOwnerAsync(int ownerId, bool includeUndefined = false, DoorExtraFieldType extraFields = DoorExtraFieldType.Standard, CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<DoorFieldModel>>(await CommandHandler.ExecuteGetAsync(new GetListOwnerCommandQuery(new ListOwnerOptions(ComponentType.Group, ownerId) { IncludeUndefined = includeUndefined, ExtraFields = extraFields.ToStringArray() }), cancellationToken).ConfigureAwait(false));

        /// <summary>
        /// Lists by site with the "owner by" query, with no extra fields or includeUndefined set on
        /// its options.
        /// </summary>
        public async Task<IEnumerable<DoorFieldModel>> GetDoorGroupListBySiteAsync(int siteId, CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<DoorFieldModel>>(await CommandHandler.ExecuteGetAsync(new GetListOwnerByCommandQuery(new ListOwnerOptions(ComponentType.Group, siteId)), cancellationToken).ConfigureAwait(false));

        /// <summary>
        /// The owner id goes as an int, with the fixed text "0" as the query's second argument.
        /// </summary>
        public async Task<IEnumerable<DoorFieldModel>> GetSingleDoorsByOwnerAsync(int ownerId, CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<DoorFieldModel>>(await CommandHandler.ExecuteGetAsync(new GetSingleDoorsByOwnerCommandQuery(ownerId, "0"), cancellationToken).ConfigureAwait(false));

        public async Task<bool> AddDoorGroupAsync(DoorGroupModel doorGroup, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The DTO is filled field by field, and the door group items are reduced to their Item
            // values; a null item list stays null. The id from the add call is not kept, and true
            // is returned whenever the call completes.
            await CommandHandler.ExecuteAddAsync(new AddDoorGroupCommandQuery(new DoorGroupModelDto
            {
                PrimaryName = doorGroup.PrimaryName,
                SecondaryName = doorGroup.SecondaryName,
                GatewaySiteId = doorGroup.GatewaySiteId,
                AllValid = doorGroup.AllValid,
                DoorGroupItems = doorGroup.DoorGroupItems?.Select(item => item.Item).ToList()
            }), cancellationToken).ConfigureAwait(false);
            return true;
        }
    }
}
