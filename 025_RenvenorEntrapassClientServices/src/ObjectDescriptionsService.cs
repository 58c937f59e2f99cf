/*
 * Fetches object descriptions from the server by id. Each call builds one query and executes it on
 * the endpoint read from ServerConfig.
 */
using System;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Configuration;
using Indeed;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.Client.Services.Queries.ObjectDescriptions;

namespace Renvenor.Entrapass.Client.Services
{
    public class ObjectDescriptionsService : IObjectDescriptionsService
    {
        private string apiEndpoint
        {
            get
            {
                return ServerConfig.Get(ServerConfigKeys.EndPointServiceAddress);
            }
        }
        public IAsyncData<IRestResponse> GetObjectDescriptionsById(Guid sdKey, string objectDescriptionId)
        {
            var l = new GetObjectDescriptionsByIdRestQuery(sdKey, objectDescriptionId);
            return l.Execute(this.apiEndpoint);
        }

        /// <summary>
        /// Despite its name, this is an ordinary service call: it builds a GetDescriptionRestQuery
        /// for objectId and executes it, just like the method above.
        /// </summary>
        public IAsyncData<IRestResponse> GetDescriptionRestQuery(Guid sdKey, string objectId)
        {
            var l = new GetDescriptionRestQuery(sdKey, objectId);
            return l.Execute(this.apiEndpoint);
        }
    }
}
