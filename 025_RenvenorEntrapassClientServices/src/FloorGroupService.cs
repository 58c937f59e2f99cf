/*
 * Lists floor groups through a single query class, either for a site the caller names or, using a
 * fixed id, without one. The endpoint is read from ServerConfig on each call.
 */
using System;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Client.Services.Queries.FloorGroups;
using Renvenor.Entrapass.Configuration;
using Indeed;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services
{
    public class FloorGroupService : IFloorGroupService
    {
        private string apiEndpoint
        {
            get
            {
                return ServerConfig.Get(ServerConfigKeys.EndPointServiceAddress);
            }
        }

        public IAsyncData<IRestResponse> GetListOfFloorGroupsBySite(Guid sdKey, string siteId)
        {
            var l = new GetListOfFloorGroupsBySiteRestQuery(sdKey, siteId);
            return l.Execute(this.apiEndpoint);
        }

        /// <summary>
        /// Reuses the by-site query with the literal site id "0". The query and the server decide
        /// what that id selects; nothing here interprets it.
        /// </summary>
        public IAsyncData<IRestResponse> GetListOfFloorGroups(Guid sdKey)
        {
            var l = new GetListOfFloorGroupsBySiteRestQuery(sdKey, "0");
            return l.Execute(this.apiEndpoint);
        }
    }
}
