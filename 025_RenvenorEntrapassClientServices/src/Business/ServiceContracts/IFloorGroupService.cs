/*
 * Contract to list floor groups, either for one site or all.
 */
using System;
using Indeed;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.ServiceContracts
{
    public interface IFloorGroupService
    {
        IAsyncData<IRestResponse> GetListOfFloorGroupsBySite(Guid sdKey, string siteId);

        IAsyncData<IRestResponse> GetListOfFloorGroups(Guid sdKey);
    }
}
