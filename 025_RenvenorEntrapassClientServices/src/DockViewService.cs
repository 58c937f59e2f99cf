/*
 * Sends dock view updates, additions and lookups as REST commands and queries, each built from the
 * session key and executed against the address configured under MockEndPointServiceAddress.
 */
using Indeed;
using System;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Client.Services.Commands.DockViews;
using Renvenor.Entrapass.Client.Services.Queries.DockViews;
using Renvenor.Entrapass.Configuration;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services
{
    /// <summary>
    /// Implements IDockViewService using MockServices over 
    /// RESTful WebServices.
    /// </summary>
    public class DockViewService : IDockViewService
    {
        /// <summary>
        /// Reads the mock endpoint key through the ServerConfigs indexer instead of
        /// ServerConfig.Get, so these requests go to a different address than the other services
        /// here; re-evaluated on each call.
        /// </summary>
        private string apiEndpoint => ServerConfig.ServerConfigs[ServerConfigKeys.MockEndPointServiceAddress];

        public IAsyncData<IRestResponse> UpdateDockview(Guid sdKey, DockViewInfo v)
        {
            var command = new UpdateDockViewRestCommand(sdKey, v);
            return command.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> AddDockview(Guid sdKey, DockViewInfo v)
        {
            var command = new AddDockViewRestCommand(sdKey, v);
            return command.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> GetDockview(Guid sdKey, string dockViewId)
        {
            return new GetDockViewRestQuery(sdKey, dockViewId).Execute(apiEndpoint);
        }
    }
}
