/*
 * Wraps the barcode list request: a new query built from the sdKey is executed against the
 * configured endpoint, and its asynchronous response is returned unread.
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
using Renvenor.Entrapass.Client.Services.Queries.BarcodeList;

namespace Renvenor.Entrapass.Client.Services
{
    public class BarcodeService : IBarcodeService
    {
        /// <summary>
        /// Looked up in server configuration on every access rather than stored, so each request
        /// uses the address current at call time.
        /// </summary>
        private string apiEndpoint
        {
            get
            {
                return ServerConfig.Get(ServerConfigKeys.EndPointServiceAddress);
            }
        }


        public IAsyncData<IRestResponse> GetBarcodeList(Guid sdKey)
        {
            var query = new GetBarcodeListRestQuery(sdKey);
            return query.Execute(apiEndpoint);
        }
    }
}
