/*
 * Retrieves the system logo for an sdKey by executing a new query against the endpoint from server
 * configuration and returning the asynchronous response as is.
 */
using System;

using Indeed;

using System.Reactive.Linq;
using System.Windows;
using System.Windows.Threading;

using Funq;

using Renvenor.Entrapass.Client.Services;

using Renvenor.Entrapass.Configuration;

using Renvenor.Entrapass.Framework.Rest;

using Renvenor.Entrapass.Business.ServiceContracts;

using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Client.Services.Queries.Systems;

namespace Renvenor.Entrapass.Client.Services
{
    public class SystemService : ISystemService
    {
        /// <summary>
        /// Looked up on every access, so a configuration change applies to the next logo request.
        /// </summary>
        private string apiEndpoint
        {
            get
            {
                return ServerConfig.Get(ServerConfigKeys.EndPointServiceAddress);
            }
        }


        public IAsyncData<IRestResponse> GetSystemLogo(Guid sdKey)
        {
            var query = new GetSystemLogoRestQuery(sdKey);
            return query.Execute(apiEndpoint);
        }
    }
}
