using System;

using Indeed;

using System.Reactive.Linq;
using System.Windows;
using System.Windows.Threading;

using Funq;

using Renvenor.Sollevio.Client.Services;

using Renvenor.Sollevio.Configuration;

using Renvenor.Sollevio.Framework.Rest;

using Renvenor.Sollevio.Business.ServiceContracts;

using Renvenor.Sollevio.Entities;
using Renvenor.Sollevio.Client.Services.Queries.System;

namespace Renvenor.Sollevio.Client.Services
{
    /// <summary>
    /// Fetches the system logo through the configured service address, passing the key with the
    /// request.
    /// </summary>
    public class SystemService : ISystemService
    {
        /// <summary>
        /// Read from ServerConfig on every call, so it follows any change to the configured
        /// address.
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
