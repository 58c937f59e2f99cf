/*
 * Lists sites by reusing the generic component-list query with the component type fixed to "SITE",
 * running it against the configured endpoint.
 */
using System;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Client.Services.Queries.Generic;
using Indeed;
using Renvenor.Entrapass.Configuration;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services
{
    public class ConnectionService : IConnectionService
    {
        private string apiEndpoint { get { return ServerConfig.Get(ServerConfigKeys.EndPointServiceAddress); } }
        #region IConnectionService Members

        public IAsyncData<IRestResponse> GetListOfSites(Guid sdKey, string parentId, string fields)
        {
            // Arguments are positional: fields goes third and parentId seventh. The other slots
            // get fixed "0" and empty-string literals that callers cannot vary.
            var query = new GetGenericComponentListRestQuery(sdKey,"SITE",fields,"0","0","0",parentId,"","","0","0");
            return query.Execute(apiEndpoint);
        }

        #endregion
    }
}
