/*
 * Opens the connection details window in Add mode with a new connection whose id is 0. The
 * connection is seeded either with the gateway it belongs to or with a cluster id. Both overloads
 * allow several such windows and return the dialog result as async data.
 */
using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Services;
using Renvenor.Entrapass.ViewModels.Enums;
using Renvenor.Entrapass.ViewModels.HardwareSetup.Connection;
using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.ViewModels.Commands.Connections
{
    internal class AddNewConnectionCommand : IAsyncModelCommand<GatewayViewModel, WindowResultArgs>
    {
        /// <summary>
        /// This overload is used from a gateway view. The new site is prefilled with the gateway's
        /// ID and the dialog is owned by the gateway view's window.
        /// </summary>
        public IAsyncData<WindowResultArgs> Apply(GatewayViewModel model)
        {
            return ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>().ShowDialogWindow
                   <ConnectionWindowViewModel>(
                       WindowType.ConnectionDetails,
                       new ConnectionWindowViewModel
                       {
                           CurrentConnection = new ConnectionViewModel(id: 0)
                           {
                               Connection = new SiteInfo(
                                   new SiteDTO()
                                   {
                                       GatewayID = model.GatewayInfo.ID
                                   })
                           },
                           WindowMode = ChildWindowMode.Add,
                           HelpKey = "AddConnectionWindow"
                       },
                       owner: model.Owner,
                       supportMultiWindows: true);
        }
        /// <summary>
        /// This overload has no gateway model. The caller supplies the owner window and a cluster
        /// id, and only ClusterId is set on the new site; GatewayID keeps its default.
        /// </summary>
        public IAsyncData<WindowResultArgs> Apply(System.Windows.Window owner, string clusterID)
        {
            return ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>().ShowDialogWindow
                   <ConnectionWindowViewModel>(
                       WindowType.ConnectionDetails,
                       new ConnectionWindowViewModel
                       {
                           CurrentConnection = new ConnectionViewModel(id: 0)
                           {
                               Connection = new SiteInfo(
                                   new SiteDTO()
                                   {
                                       ClusterId = clusterID
                                   })
                           },
                           WindowMode = ChildWindowMode.Add,
                           HelpKey = "AddConnectionWindow"
                       },
                       owner: owner,
                       supportMultiWindows: true);
        }
    }
}
