/*
 * Contract for reading component states by ids, by status id, or as one component's full status.
 */
using System;
using Indeed;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.ServiceContracts
{
    public interface IComponentsStatesService
    {
        /// <summary>
        /// The ids are passed as one string, and callers that omit usePutMethod pass false.
        /// </summary>
        IAsyncData<IRestResponse> GetComponentsStatesByIds(Guid sdKey, string componentsStatesIds, bool usePutMethod=false);

        IAsyncData<IRestResponse> GetComponentFullStatus(Guid sdKey, string componentId);

        IAsyncData<IRestResponse> GetComponentsStatesByStatusId(Guid sdKey, string statusId);
    }
}
