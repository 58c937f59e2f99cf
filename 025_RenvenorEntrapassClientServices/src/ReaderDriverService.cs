using System;
using Indeed;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.Configuration;
using Renvenor.Entrapass.Client.Services.Queries.ReaderDriver;

// Entrapass Background Service Webclient implementation for the IReaderDriverService

namespace Renvenor.Entrapass.Client.Services 
{
    /// <summary>
    /// Single query service for reader drivers.
    /// </summary>
    public class ReaderDriverService : IReaderDriverService
    {
        // get the URI of the Entrapass Rest API endpoint
        private string apiEndpoint
        {
            get { return ServerConfig.Get(ServerConfigKeys.EndPointServiceAddress); }
        }

        /// <summary>
        /// controllerTypeId is forwarded as given to select which controller type's drivers are
        /// returned.
        /// </summary>
        public IAsyncData<IRestResponse> GetReaderDrivers(Guid sdKey, string controllerTypeId)
        {
            GetReaderDriverRestQuery query = new GetReaderDriverRestQuery(sdKey, controllerTypeId);
            return query.Execute(apiEndpoint);
        }
    }
}
