/*
 * Fetches component state data from the remote service through three read queries, each run
 * against the endpoint taken from server configuration when called. Only GetComponentsStatesByIds
 * guards its input; the other two forward their ids unchecked.
 */
using System;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Client.Services.Queries.ComponentsStates;
using Renvenor.Entrapass.Client.Services.Queries.Components;
using Indeed;
using Renvenor.Entrapass.Configuration;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services
{
    public class ComponentsStatesService : IComponentsStatesService
    {
        private string apiEndpoint { get { return ServerConfig.Get(ServerConfigKeys.EndPointServiceAddress); } }

        #region IComponentsStatesService Members

        /// <summary>
        /// usePutMethod defaults to false and is only passed through to the query.
        /// </summary>
        public IAsyncData<IRestResponse> GetComponentsStatesByIds(Guid sdKey, string componentsStatesIds, bool usePutMethod=false)
        {
            // A null id list short-circuits to AsyncData.Empty without contacting the endpoint. An
            // empty string is not null, so it still goes to the query.
            if (componentsStatesIds == null)
                return AsyncData.Empty<IRestResponse>();

            var restQuery = new GetComponentsStatesByIdsRestQuery(sdKey, componentsStatesIds, usePutMethod);
            return restQuery.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> GetComponentFullStatus(Guid sdKey, string componentId)
        {
            var restQuery = new GetComponentFullStatusRestQuery(sdKey, componentId);
            return restQuery.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> GetComponentsStatesByStatusId(Guid sdKey, string statusId)
        {
            var restQuery = new GetComponentsStatesByStatusIdRestQuery(sdKey, statusId);
            return restQuery.Execute(apiEndpoint);
        }
        #endregion
    }
}
