/*
 * Forwards panel queries from the web layer to the Panel member of an injected smart service
 * context, passing the caller's cancellation token through unchanged. Each method returns the
 * client's task directly without awaiting it, so results and faults reach the caller as the client
 * produces them.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Panels;

namespace Renvenor.Entrapass.Web.Business.Services
{
    public class PanelService
    {
        /// <summary>
        /// The only state; every method reads its Panel member.
        /// </summary>
        private readonly ISmartServiceContext context;

        public PanelService(ISmartServiceContext context)
        {
            this.context = context;
        }

        public Task<PanelComponentFieldModel> GetPanelComponentAsync(int id, PanelComponentExtraFieldType extraField, CancellationToken cancellationToken)
        {
            return this.context.Panel.GetPanelComponentAsync(id, extraField, cancellationToken);
        }

        public Task<IEnumerable<PanelComponentFieldModel>> GetPanelComponentListAsync(PanelComponentExtraFieldType extraField, CancellationToken cancellationToken)
        {
            // Passes null for the client's second argument, which callers of this service cannot
            // set.
            return this.context.Panel.GetPanelComponentListAsync(extraField, null, cancellationToken);
        }

        public Task<IEnumerable<PartitionFieldModel>> GetPartitionListAsync(PanelComponentExtraFieldType extraField, CancellationToken cancellationToken)
        {
            return this.context.Panel.GetPartitionListAsync(extraField, cancellationToken);
        }

        public Task<IEnumerable<VirtualKeypadFieldModel>> GetVirtualKeypadListAsync(PanelComponentExtraFieldType extraField, CancellationToken cancellationToken)
        {
            return this.context.Panel.GetVirtualKeypadListAsync(extraField, cancellationToken);
        }

        public Task<IEnumerable<ZoneFieldModel>> GetZoneListAsync(PanelComponentExtraFieldType extraField, CancellationToken cancellationToken)
        {
            return this.context.Panel.GetZoneListAsync(extraField, cancellationToken);
        }

        /// <summary>
        /// Returns the client's bool result for the given component id and action value unchanged.
        /// </summary>
        public Task<bool> GetActionComponentAsync(int panelComponentId, int actionValue, CancellationToken cancellationToken)
        {
            return this.context.Panel.GetActionComponentAsync(panelComponentId, actionValue, cancellationToken);
        }

        /// <summary>
        /// The parentId is passed on as the owner whose operations are listed.
        /// </summary>
        public Task<IEnumerable<OperationInfoModel>> GetOperationsPanelComponentByOwnerAsync(int parentId, CancellationToken cancellationToken)
        {
            return this.context.Panel.GetOperationsPanelComponentByOwnerAsync(parentId, cancellationToken);
        }

        /// <summary>
        /// The token comes first so that extraField can default to None; the client takes the two
        /// arguments in the opposite order.
        /// </summary>
        public Task<IEnumerable<PanelFieldModel>> GetListAsync(CancellationToken cancellationToken, PanelExtraFieldType extraField = PanelExtraFieldType.None)
        {
            return this.context.Panel.GetListAsync(extraField, cancellationToken);
        }

        /// <summary>
        /// Maps to the client's GetPanelComponentListOwnerAsync, filtering components by the given
        /// parent gateway id.
        /// </summary>
        public Task<IEnumerable<PanelComponentFieldModel>> GetListOwnerAsync(int parentGatewayId, CancellationToken cancellationToken)
        {
            return this.context.Panel.GetPanelComponentListOwnerAsync(parentGatewayId, cancellationToken);
        }

    }
}
