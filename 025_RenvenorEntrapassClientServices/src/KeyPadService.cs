/*
 * Issues the two key pad queries, the key pad list and the key pad DLL, against the Entrapass REST
 * API. Each is built as a new query object and executed on the configured endpoint.
 */
using System;
using Indeed;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.Configuration;
using Renvenor.Entrapass.Client.Services.Queries.KeyPad;

// Entrapass Background Service Webclient implementation for the IKeyPadService

namespace Renvenor.Entrapass.Client.Services 
{
    public class KeyPadService : IKeyPadService
    {
        // get the URI of the Entrapass Rest API endpoint
        private string apiEndpoint {
            // Read from ServerConfig on every access and never cached.
            get { return ServerConfig.Get(ServerConfigKeys.EndPointServiceAddress); }
        }
        // Queries
        public IAsyncData<IRestResponse> GetKeyPadList(Guid sdKey)
        {
            GetKeyPadListRestQuery query = new GetKeyPadListRestQuery(sdKey);
            return query.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> GetKeyPadDll(Guid sdKey)
        {
            // Like GetKeyPadList, this takes only sdKey, and the result is returned unread.
            GetKeyPadDllRestQuery query = new GetKeyPadDllRestQuery(sdKey);
            return query.Execute(apiEndpoint);
        }
    }
}
