/*
 * Gives the hierarchy control its data calls. It fetches the controller list for a connection,
 * gated by the operator's device controller rights, and passes component-state requests for
 * connections or controllers straight to the application's state service.
 */
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers;
using System.Threading.Tasks;
using System.Threading;
using System.Collections.Generic;
using Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Connections;

namespace Renvenor.Entrapass.Web.UI.Controls.Hierarchy
{
    public class HierarchyControlViewModel : ViewModelBase
    {
        /// <summary>
        /// Only operators whose DeviceControllerRight includes the Advance flag get the service
        /// call. Everyone else gets an already completed task whose result is null rather than an
        /// empty list, so callers must check for null.
        /// </summary>
        public Task<IEnumerable<ControllerFieldModel>> GetControllerListOwnerAsync(int connectionId, CancellationToken cancellationToken)
        {
            if (ApplicationContext.Current.SmartService.Operator.DeviceControllerRight.HasFlag(AccessExtendedRights.Advance))
                return ApplicationContext.ControllerService.GetListOwnerAsync(connectionId, cancellationToken);

            return Task.FromResult<IEnumerable<ControllerFieldModel>>(null);
        }

        public Task<ComponentStateModel<ConnectionFieldModel, ConnectionStateItemModel>> GetComponentStateListAsync(IEnumerable<ConnectionFieldModel> connections, CancellationToken cancellationToken)
        {
            return ApplicationContext.ComponentStateService.GetComponentStatesAsync(connections, cancellationToken);
        }

        /// <summary>
        /// The overload is chosen by the argument's element type. Both overloads pass the
        /// cancellation token to the service unchanged.
        /// </summary>
        public Task<ComponentStateModel<ControllerFieldModel, ControllerStateItemModel>> GetComponentStateListAsync(IEnumerable<ControllerFieldModel> controllers, CancellationToken cancellationToken)
        {
            return ApplicationContext.ComponentStateService.GetComponentStatesAsync(controllers, cancellationToken);
        }
    }
}
